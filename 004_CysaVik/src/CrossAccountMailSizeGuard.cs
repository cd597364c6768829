using System.Linq;

namespace CysaVik
{
    /// <summary>
    /// Schutz gegen Cross-Account-Transfers, die zu gross für den Versand wären.
    ///
    /// Approach: Konservative Schätzung aus Attachment-Größen
    /// + Textkörper-Länge × 2.
    /// </summary>
    public static class CrossAccountMailSizeGuard
    {
        /// <summary>
        /// 100 MB — Hartlimit, oberhalb dessen der Transfer abgewiesen wird.
        /// </summary>
        public const int LimitMb = 100;

        /// <summary>
        /// Each body character is counted as 2 bytes, matching UTF-16 length. For example, a
        /// 10,000-character HTML body plus a 1 MB attachment gives 20,000 + 1,048,576 bytes. Null
        /// parts count as 0.
        /// </summary>
        public static long EstimateSizeBytes(EmailMessage email)
        {
            if (email == null) return 0;
            long bodyBytes = (long)(email.HtmlBody?.Length ?? 0) * 2
                           + (long)(email.TextBody?.Length ?? 0) * 2;
            long attachmentBytes = email.Attachments?.Sum(a => a.Size) ?? 0;
            return bodyBytes + attachmentBytes;
        }

        public static bool IsTooLarge(EmailMessage email, out long sizeMb)
        {
            long bytes = EstimateSizeBytes(email);
            // Integer division truncates, so 100.9 MB reports sizeMb = 100 but still counts as too
            // large. The comparison uses bytes, not sizeMb.
            sizeMb = bytes / 1024 / 1024;
            return bytes > LimitMb * 1024L * 1024L;
        }
    }
}
