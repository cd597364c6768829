/// <summary>
/// Contract for objects that can be refreshed and enabled or disabled.
/// </summary>
public interface IToggleable
{
    void Refresh();
    void SetEnabled(bool enabled);
}
