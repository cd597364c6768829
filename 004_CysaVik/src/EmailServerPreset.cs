/*
 * Holds one email provider's connection settings: the domains it covers, plus host, port and
 * security mode for IMAP, POP3 and SMTP, with SSL defaults on ports 993, 995 and 465. Values are
 * init-only, fixed once constructed.
 */
using System;

namespace CysaVik;

public sealed class EmailServerPreset
{
    public string ProviderName { get; init; } = string.Empty;
    /// <summary>
    /// Defaults to an empty array rather than null, so callers can enumerate it without a null
    /// check.
    /// </summary>
    public string[] Domains { get; init; } = Array.Empty<string>();
    public string ImapServer { get; init; } = string.Empty;
    public int ImapPort { get; init; } = 993;
    public SecurityMode ImapSecurity { get; init; } = SecurityMode.SSL;
    public string Pop3Server { get; init; } = string.Empty;
    public int Pop3Port { get; init; } = 995;
    public SecurityMode Pop3Security { get; init; } = SecurityMode.SSL;
    public string SmtpServer { get; init; } = string.Empty;
    public int SmtpPort { get; init; } = 465;
    public SecurityMode SmtpSecurity { get; init; } = SecurityMode.SSL;
    /// <summary>
    /// Has no initializer, so it keeps its type's default value unless set.
    /// </summary>
    public EmailServerPresetHint Hint { get; init; }
}
