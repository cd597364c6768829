/*
 * Fetches a message's raw MIME from the provider, loads it into a Rebex MailMessage and passes it
 * through SmimeHelper.Process. It throws if no bytes arrive or if an encrypted message could not
 * be decrypted, and otherwise re-serialises the message to bytes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik
{
    public static class DecryptedMimeHelper
    {
        public static async Task<byte[]> GetDecryptedMimeAsync(IEmailProvider provider, string folderPath, string messageUniqueId, CancellationToken ct = default)
        {
            if (provider is null) throw new ArgumentNullException(nameof(provider));
            
            var mimeBytes = await provider.GetMessageMimeAsync(folderPath, messageUniqueId, ct);
            if (mimeBytes is null || mimeBytes.Length == 0)
            {
                throw new InvalidOperationException($"MIME missing for folder='{folderPath}' uid='{messageUniqueId}'");
            }

            var mm = new Rebex.Mail.MailMessage();
            mm.Load(mimeBytes);

            var smime = SmimeHelper.Process(mm);
            // Unencrypted messages pass through; only an encrypted message that failed to decrypt
            // aborts here.
            if (smime.WasEncrypted && !smime.WasDecrypted)
            {
                throw new InvalidOperationException(string.Format(SharedGlobalStrings.DecryptCopyEntschluesselungFehlgeschlagen, smime.ErrorMessage ?? SharedGlobalStrings.Smime_KeinPrivaterSchluesselFallback));
            }

            // The returned bytes come from mm after SmimeHelper.Process, not from the fetched
            // mimeBytes.
            var mime = mm.ToMimeMessage();
            using var ms = new System.IO.MemoryStream();
            mime.Save(ms);
            return ms.ToArray();
        }
    }
}
