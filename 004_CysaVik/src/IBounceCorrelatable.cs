/*
 * Exposes the sent message id, bounce diagnostic, status and error shared by bounce correlation.
 */
namespace CysaVik;

public interface IBounceCorrelatable
{
    string? SentMessageId { get; set; }
    string? BounceDiagnostic { get; set; }
    TaskProcessStatus ProcessStatus { get; set; }
    string? ErrorMessage { get; set; }
}
