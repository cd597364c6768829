/*
 * Replaces attachments of an email message that have extracted files on disk with small link
 * attachments, each holding the path of its extracted file. The email is changed in memory first.
 * When a provider, folder path and message id are all given, the provider is then asked to make
 * the same replacement on the stored message. Each replacement request records its outcome in its
 * Replaced flag, ProcessStatus and ErrorMessage, so callers read results from the list they passed
 * in rather than from the returned string.
 */
using System.Linq;
namespace CysaVik
{
    public class AttachmentReplacementManager
    {
        public const string cAttachmentLinkExtension = ".attlnk";

        /// <summary>
        /// Returns the provider's result string. It returns an empty string when no request is
        /// usable, when the server update is not attempted, or when an exception occurs; exceptions
        /// are logged and not rethrown.
        /// </summary>
        public static async Task<string> ReplaceExtractedAttachments(EmailMessage email, List<TaskDataReplaceAttachments> replacements, IEmailProvider provider,
                                                                     string folderPath = null, string messageUniqueId = null)
        {
            if (replacements == null || !replacements.Any())
                return string.Empty;

            List<TaskDataReplaceAttachments> cellReplacements = new List<TaskDataReplaceAttachments>();
            foreach (TaskDataReplaceAttachments replacement in replacements)
            {
                // Requests already replaced are dropped so the same attachment is not linked
                // twice.
                if (replacement.Replaced)
                    continue;
                // A request whose extracted file is missing is marked failed and left out.
                if (!File.Exists(replacement.FullPath))
                {
                    replacement.SetAsFailed($"{SharedGlobalStrings.DateiExistiertNicht}{replacement.FullPath}{SharedGlobalStrings.Bitte1}");
                    continue;
                }
                cellReplacements.Add(replacement);
            }

            if (cellReplacements.Count == 0)
                return string.Empty;

            // Original file names of the replaced attachments and the link attachments that take their place.
            List<string> replacedNames = new List<string>();
            List<EmailAttachment> replacedAttachments = new List<EmailAttachment>();

            bool hasChanges = false;
            string result = string.Empty;
            try
            {
                // The loop walks backwards because RemoveAt(i) shifts only later items, and the
                // link appended at the end is never revisited.
                for (int i = email.Attachments.Count - 1; i >= 0; i--)
                {
                    EmailAttachment attachment = email.Attachments[i];
                    // Inline parts and existing link files are left untouched.
                    if (attachment.IsInline || attachment.FileName.EndsWith(cAttachmentLinkExtension, StringComparison.OrdinalIgnoreCase))
                        continue;

                    // The name match is case-sensitive. Several requests for one name are all
                    // marked replaced but all point to the first request's path. If two
                    // attachments share a name, only the highest-indexed one is replaced.
                    List<TaskDataReplaceAttachments> matching = cellReplacements.Where(x => x.OriginalAttachmentName == attachment.FileName && !x.Replaced).ToList();
                    if (!matching.Any())
                        continue;

                    string filePath = matching.First().FullPath;

                    // For example, "report.pdf" becomes "report.pdf.attlnk".
                    EmailAttachment replacedAttachment = new EmailAttachment()
                    {
                        FileName = $"{attachment.FileName}{cAttachmentLinkExtension}",
                        Content = BuildLinkFileContent(filePath),
                    };
                    // These two parallel lists stay index-aligned for the provider call.
                    replacedNames.Add(attachment.FileName);
                    replacedAttachments.Add(replacedAttachment);
                    email.Attachments.RemoveAt(i);
                    email.Attachments.Add(replacedAttachment);
                    matching.ForEach(x => x.Replaced = true);
                    hasChanges = true;
                }

                if (hasChanges && provider != null && !string.IsNullOrEmpty(folderPath) && !string.IsNullOrEmpty(messageUniqueId))
                    result = await provider.ReplaceAttachmentsAsync(folderPath, messageUniqueId, replacedNames, replacedAttachments);
                // This also marks Success on requests that were already Replaced before this call.
                replacements.Where(x => x.Replaced).ToList().ForEach(x => x.ProcessStatus = TaskProcessStatus.Success);
                // Only requests still at None become Skipped, so statuses set earlier are kept.
                cellReplacements.Where(x => !x.Replaced && x.ProcessStatus == TaskProcessStatus.None).ToList().ForEach(x =>
                {
                    x.ProcessStatus = TaskProcessStatus.Skipped;
                    x.ErrorMessage = SharedGlobalStrings.SkipReasonAnhangNichtInNachricht;
                });
            }
            catch (Exception ex)
            {
                // Every Replaced request is reset to Error, including ones replaced before this
                // call, although the in-memory email keeps its swapped attachments.
                replacements.Where(x => x.Replaced).ToList().ForEach(x =>
                {
                    x.Replaced = false;
                    x.ProcessStatus = TaskProcessStatus.Error;
                    x.ErrorMessage = (ex.InnerException ?? ex).Message;
                });
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            return result;
        }

        /// <summary>
        /// Builds the Content byte array for a ".attlnk" attachment: a UTF-8 BOM
        /// followed by the target file path.
        /// </summary>
        public static byte[] BuildLinkFileContent(string targetPath)
        {
            // For UTF-8 the preamble is 3 bytes, so a 4-character ASCII path gives 7 bytes, and a
            // null path gives only the preamble.
            byte[] bom = System.Text.Encoding.UTF8.GetPreamble();
            byte[] body = System.Text.Encoding.UTF8.GetBytes(targetPath ?? string.Empty);
            byte[] data = new byte[bom.Length + body.Length];
            System.Buffer.BlockCopy(bom, 0, data, 0, bom.Length);
            System.Buffer.BlockCopy(body, 0, data, bom.Length, body.Length);
            return data;
        }
    }
}
