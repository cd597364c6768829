#pragma warning disable 1591

/// <summary>
/// Flag that can be reset and turned on or off.
/// </summary>
public interface IResettableFlag
{
	void Reset();

	void SetEnabled(bool enabled);
}
