/*
 * Decrypts or unsigns an Outlook Redemption message by routing it through a temporary MSG file.
 * The message is saved to that file and loaded with Rebex. If it is encrypted and decryptable, it
 * is decrypted and any signature is removed; if it is only signed, the signature is removed. The
 * file is then rewritten and reopened through the original message's session as a new RDOMail. The
 * temporary path is returned to the caller, and this code does not delete the file.
 */
using Rebex.Mail;
using System;
using System.IO;

namespace CysaVik
{
    public class DecryptionHelper
    {
        public DecryptionHelper()
        {
        }

        public static bool TryGetDecryptedMessage(Redemption.RDOMail encryptedEmail, out Redemption.RDOMail decryptedEmail, out string pathToDecryptedEmailRDO, out string errorMsg)
        {
            return _TryGetDecryptedMessage(encryptedEmail, out decryptedEmail, out pathToDecryptedEmailRDO, out errorMsg);
        }

        private static bool _TryGetDecryptedMessage(Redemption.RDOMail encryptedEmail, out Redemption.RDOMail decryptedEmail, out string pathToDecryptedEmailRDO, out string errorMsg)
        {
            // The out parameters are assigned before the try block, so every return path,
            // including a caught exception, hands back a null message and the file path.
            errorMsg = string.Empty;

            decryptedEmail = null;

            bool success = false;

            // GetTempFileName creates an empty file; the suffix makes a second, separate path, so
            // the created file is removed.
            string tempFileName = Path.GetTempFileName();
            pathToDecryptedEmailRDO = tempFileName + "AtlasEmailProcessorDecryption.msg";
            File.Delete(tempFileName);

            try
            {
                encryptedEmail.SaveAs(pathToDecryptedEmailRDO, Redemption.rdoSaveAsType.olMSGUnicode);

                // The Rebex licence key is set from a value decrypted at run time, before any
                // Rebex MailMessage is created.
                Rebex.Licensing.Key = Decryption.Cryptography.DecryptFromByteArray(Decryption.Cryptography.GetBytesFromHexString("<ENCRYPTED_LICENSE_KEY_HEX>"), "<LICENSE_KEY_PASSWORD>");

                bool pResult;
                FileHelper.WaitUntilFileIsAvailable(pathToDecryptedEmailRDO, out pResult, 10);

                Rebex.Mail.MailMessage tempMailMessage = new Rebex.Mail.MailMessage();

                tempMailMessage.Load(pathToDecryptedEmailRDO);

                // The signature is checked only after decryption, because the decrypted content
                // can still carry one; it is then stripped so the reopened message is plain.
                if (tempMailMessage.IsEncrypted && tempMailMessage.CanDecrypt)
                {
                    tempMailMessage.Decrypt();

                    if (tempMailMessage.IsSigned)
                    {
                        tempMailMessage.RemoveSignature();
                    }

                    tempMailMessage.Save(pathToDecryptedEmailRDO, Rebex.Mail.MailFormat.OutlookMsg);

                    tempMailMessage = null;
                }
                else if (tempMailMessage.IsEncrypted)
                {
                    errorMsg = "The message is encrypted and cannot be decrypted.";
                    return false;
                }
                else if (tempMailMessage.IsSigned)
                {
                    tempMailMessage.RemoveSignature();

                    tempMailMessage.Save(pathToDecryptedEmailRDO, Rebex.Mail.MailFormat.OutlookMsg);

                    tempMailMessage = null;
                }

                // A message that is neither encrypted nor signed skips both branches and is
                // reopened from the unchanged saved copy.
                FileHelper.WaitUntilFileIsAvailable(pathToDecryptedEmailRDO, out pResult, 10);

                decryptedEmail = encryptedEmail.Session.GetMessageFromMsgFile(pathToDecryptedEmailRDO, false);

                // Success depends only on the reopened message being non-null.
                success = decryptedEmail != null;
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred when there is one, since it usually
                // names the underlying cause.
                errorMsg = (ex.InnerException ??  ex).Message;

                ErrorLog.Instance.Add(new ErrorLogItem(ex, ""));
            }

            return success;
        }
    }
}
