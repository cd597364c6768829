#pragma warning disable 1591

/// <summary>
/// Start, stop and pause, each able to report to a log filter target.
/// </summary>
public interface IProcessControl
{
	void Start();

	void Start(ILogFilterTarget target);

	void Stop(ILogFilterTarget target);

	void Pause(ILogFilterTarget target);
}
