namespace CysaVik;

/// <summary>
/// Kennzeichnet einen Fehler, durch den ein Konto dauerhaft nicht erreichbar ist.
/// </summary>
public class AccountTerminalUnreachableException : Exception
{
    /// <summary>
    /// The error code and account identifier are kept only as read-only values.
    /// </summary>
    private readonly string _errorCode;
    private readonly string _accountIdentifier;

    public AccountTerminalUnreachableException(string accountIdentifier, string errorCode, Exception? innerException = null)
        : base(accountIdentifier + ": " + errorCode, innerException)
    {
        _accountIdentifier = accountIdentifier;
        _errorCode = errorCode;
    }

    /// <summary>Fehlercode, der zur Einstufung geführt hat.</summary>
    public string ErrorCode => _errorCode;

    /// <summary>Konto (Name/Adresse), für das der Fehler entstanden ist.</summary>
    public string AccountIdentifier => _accountIdentifier;
}
