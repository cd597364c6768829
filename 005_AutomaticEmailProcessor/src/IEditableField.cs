using System;

#pragma warning disable 1591

/// <summary>
/// Editable field with a replaceable change handler, a label and an enabled state.
/// </summary>
public interface IEditableField
{
	EventHandler GetChangedHandler();

	void SetChangedHandler(EventHandler handler);

	void SetLabel(string label);

	void SetEnabled(bool enabled);
}
