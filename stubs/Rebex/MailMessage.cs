// Stand-in for Rebex.Mail (MailMessage, MailFormat), written from its callers in 004; hands on to MimeKit (MIME and S/MIME) and MsgKit (Outlook .msg).
using System.Collections;
using MimeKit;
using MimeKit.Cryptography;
using Rebex.Mime.Headers;
using Rebex.Security.Certificates;
using Rebex.Security.Cryptography.Pkcs;

namespace Rebex.Mail
{
    public enum MailFormat
    {
        Mime,
        OutlookMsg
    }

    public enum MailSignatureValidity
    {
        Unknown,
        Valid,
        Invalid
    }

    public class Attachment
    {
        internal Attachment(MimeEntity entity)
        {
            FileName = (entity as MimePart)?.FileName ?? entity.ContentDisposition?.FileName ?? string.Empty;
        }

        public string FileName { get; }
    }

    public class AttachmentCollection : IEnumerable<Attachment>
    {
        private readonly List<Attachment> _items;

        internal AttachmentCollection(IEnumerable<MimeEntity> entities)
        {
            _items = entities.Select(e => new Attachment(e)).ToList();
        }

        public int Count => _items.Count;
        public Attachment this[int index] => _items[index];
        public IEnumerator<Attachment> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class MailMessage
    {
        private static readonly byte[] OleSignature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

        private MimeMessage _message = new MimeMessage();

        public MailMessage()
        {
        }

        public MailMessage(byte[] data)
        {
            Load(data);
        }

        internal MailMessage(MimeMessage message)
        {
            _message = message;
        }

        internal MimeMessage Message => _message;

        public ICertificateFinder? CertificateFinder { get; set; }

        public MailAddressCollection From => new MailAddressCollection(_message.From);
        public MailAddressCollection To => new MailAddressCollection(_message.To);
        public MailAddressCollection ReplyTo => new MailAddressCollection(_message.ReplyTo);

        public string Subject
        {
            get => _message.Subject;
            set => _message.Subject = value;
        }

        public MailDateTime? Date =>
            _message.Headers.Contains(HeaderId.Date) ? new MailDateTime(_message.Date) : null;

        public MessageId? MessageId =>
            string.IsNullOrEmpty(_message.MessageId) ? null : new MessageId(_message.MessageId);

        public MimeHeaderCollection Headers => new MimeHeaderCollection(_message.Headers);

        public AttachmentCollection Attachments => new AttachmentCollection(_message.Attachments);

        // ---- loading and saving ----

        public void Load(byte[] data)
        {
            using (var stream = new MemoryStream(data, false))
                Load(stream);
        }

        public void Load(string path)
        {
            using (var stream = File.OpenRead(path))
                Load(stream);
        }

        public void Load(Stream input)
        {
            var buffer = new MemoryStream();
            input.CopyTo(buffer);
            byte[] data = buffer.ToArray();
            if (data.Length >= OleSignature.Length && data.Take(OleSignature.Length).SequenceEqual(OleSignature))
            {
                // Outlook .msg: converted to MIME by MsgKit.
                string msgPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".msg");
                string emlPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".eml");
                try
                {
                    File.WriteAllBytes(msgPath, data);
                    MsgKit.Converter.ConvertMsgToEml(msgPath, emlPath);
                    _message = MimeMessage.Load(emlPath);
                }
                finally
                {
                    File.Delete(msgPath);
                    File.Delete(emlPath);
                }
                return;
            }
            _message = MimeMessage.Load(new MemoryStream(data, false));
        }

        public void Save(Stream output, MailFormat format)
        {
            if (format == MailFormat.OutlookMsg)
            {
                // MsgKit converts between files it creates itself, so the paths must not exist yet.
                string emlPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".eml");
                string msgPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".msg");
                try
                {
                    _message.WriteTo(emlPath);
                    MsgKit.Converter.ConvertEmlToMsg(emlPath, msgPath);
                    using (var msg = File.OpenRead(msgPath))
                        msg.CopyTo(output);
                }
                finally
                {
                    File.Delete(emlPath);
                    File.Delete(msgPath);
                }
                return;
            }
            _message.WriteTo(output);
        }

        /// <summary>The message in MIME form, as a stream positioned at its start.</summary>
        public Stream GetByteStream()
        {
            var stream = new MemoryStream();
            _message.WriteTo(stream);
            stream.Position = 0;
            return stream;
        }

        public Rebex.Mime.MimeMessage ToMimeMessage() => new Rebex.Mime.MimeMessage(_message);

        // ---- S/MIME ----

        public bool IsEncrypted =>
            _message.Body is ApplicationPkcs7Mime p7 && p7.SecureMimeType == SecureMimeType.EnvelopedData;

        public bool IsSigned =>
            _message.Body is MultipartSigned
            || (_message.Body is ApplicationPkcs7Mime p7 && p7.SecureMimeType == SecureMimeType.SignedData);

        public bool CanDecrypt
        {
            get
            {
                if (!IsEncrypted)
                    return false;
                try
                {
                    using (var ctx = CreateContext())
                        ((ApplicationPkcs7Mime)_message.Body).Decrypt(ctx);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public void Decrypt()
        {
            using (var ctx = CreateContext())
                _message.Body = ((ApplicationPkcs7Mime)_message.Body).Decrypt(ctx);
        }

        public MailSignatureValidity ValidateSignature()
        {
            using (var ctx = CreateContext())
            {
                DigitalSignatureCollection signatures;
                if (_message.Body is MultipartSigned signed)
                    signatures = signed.Verify(ctx);
                else if (_message.Body is ApplicationPkcs7Mime p7 && p7.SecureMimeType == SecureMimeType.SignedData)
                    signatures = p7.Verify(ctx, out _);
                else
                    return MailSignatureValidity.Unknown;

                foreach (IDigitalSignature signature in signatures)
                {
                    try
                    {
                        if (!signature.Verify())
                            return MailSignatureValidity.Invalid;
                    }
                    catch (DigitalSignatureVerifyException)
                    {
                        return MailSignatureValidity.Invalid;
                    }
                }
                return signatures.Count > 0 ? MailSignatureValidity.Valid : MailSignatureValidity.Invalid;
            }
        }

        public void RemoveSignature()
        {
            if (_message.Body is MultipartSigned signed)
            {
                _message.Body = signed[0];
            }
            else if (_message.Body is ApplicationPkcs7Mime p7 && p7.SecureMimeType == SecureMimeType.SignedData)
            {
                using (var ctx = CreateContext())
                {
                    p7.Verify(ctx, out MimeEntity content);
                    _message.Body = content;
                }
            }
        }

        public void Sign(Certificate signerCertificate)
        {
            using (var ctx = CreateContext())
                _message.Body = MultipartSigned.Create(ctx, new CmsSigner(signerCertificate.Inner), _message.Body);
        }

        public void Encrypt(params Certificate[] recipientCertificates)
        {
            var recipients = new CmsRecipientCollection();
            foreach (var certificate in recipientCertificates)
                recipients.Add(new CmsRecipient(certificate.Inner));
            using (var ctx = CreateContext())
                _message.Body = ApplicationPkcs7Mime.Encrypt(ctx, recipients, _message.Body);
        }

        private TemporarySecureMimeContext CreateContext()
        {
            var ctx = new TemporarySecureMimeContext();
            var finder = CertificateFinder ?? new StoreCertificateFinder();
            foreach (var certificate in finder.GetCertificates())
            {
                if (certificate.HasPrivateKey)
                {
                    try
                    {
                        using (var pfx = new MemoryStream(certificate.Export(System.Security.Cryptography.X509Certificates.X509ContentType.Pfx, string.Empty)))
                            ctx.Import(pfx, string.Empty);
                        continue;
                    }
                    catch (System.Security.Cryptography.CryptographicException)
                    {
                        // key not exportable: the certificate alone is still known
                    }
                }
                ctx.Import(new Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(certificate.RawData));
            }
            return ctx;
        }
    }
}
