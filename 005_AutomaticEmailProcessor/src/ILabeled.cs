/// <summary>
/// Contract for objects that report a label string and can be enabled or disabled.
/// </summary>
public interface ILabeled
{
    string GetLabel();
    void SetEnabled(bool enabled);
}
