/*
 * Pairs ConnectAsync and DisconnectAsync around SendAsync; IsConnected reports the session state,
 * and each sender is also disposable.
 */
namespace CysaVik;

/// <summary>
/// Provider-agnostic contract for SMTP submission.
/// </summary>
public interface IEmailSender : IDisposable
{
    Task ConnectAsync(EmailAccountSettings account, CancellationToken ct = default);
    Task SendAsync(EmailMessage message, CancellationToken ct = default);
    Task DisconnectAsync(CancellationToken ct = default);
    bool IsConnected { get; }
}
