/*
 * Holds the data for one message shown to the user: severity, title, text, source and creation
 * time.
 */
namespace CysaVik;

public class UINotification
{
    public enum Severity
    {
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// Error is the default severity when the parameterless constructor is used.
    /// </summary>
    private Severity _kind = Severity.Error;

    private string _title = string.Empty;

    private string _message = string.Empty;

    private string _source = string.Empty;

    /// <summary>
    /// Set to local time at creation, not UTC. Callers may overwrite it.
    /// </summary>
    private DateTime _timestamp = DateTime.Now;

    public Severity Kind
    {
        get
        {
            return _kind;
        }
        set
        {
            _kind = value;
        }
    }

    public string Title
    {
        get
        {
            return _title;
        }
        set
        {
            _title = value;
        }
    }

    public string Message
    {
        get
        {
            return _message;
        }
        set
        {
            _message = value;
        }
    }

    public string Source
    {
        get
        {
            return _source;
        }
        set
        {
            _source = value;
        }
    }

    public DateTime Timestamp
    {
        get
        {
            return _timestamp;
        }
        set
        {
            _timestamp = value;
        }
    }

    public UINotification()
    {
    }

    /// <summary>
    /// Null arguments become empty strings here, but the property setters still accept null later.
    /// </summary>
    public UINotification(Severity kind, string message, string title = "", string source = "")
    {
        Kind = kind;
        Message = message ?? string.Empty;
        Title = title ?? string.Empty;
        Source = source ?? string.Empty;
    }
}
