#pragma warning disable 1591

/// <summary>
/// Reads text from a source that can be turned on or off.
/// </summary>
public interface ITextReader
{
	string ReadText();

	void SetEnabled(bool enabled);
}
