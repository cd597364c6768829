// Stand-in for Rebex.Mime and Rebex.Mime.Headers, written from their callers in 004; hands on to MimeKit.
using System.Collections;

namespace Rebex.Mime
{
    /// <summary>The MIME form of a MailMessage (MailMessage.ToMimeMessage).</summary>
    public class MimeMessage
    {
        private readonly MimeKit.MimeMessage _message;

        internal MimeMessage(MimeKit.MimeMessage message)
        {
            _message = message;
        }

        public void Save(Stream output)
        {
            _message.WriteTo(output);
        }
    }
}

namespace Rebex.Mime.Headers
{
    public class MailAddress
    {
        public MailAddress(string address)
        {
            var parsed = MimeKit.MailboxAddress.Parse(address);
            Address = parsed.Address;
            DisplayName = parsed.Name ?? string.Empty;
        }

        public MailAddress(string address, string displayName)
        {
            Address = address;
            DisplayName = displayName ?? string.Empty;
        }

        public string Address { get; }
        public string DisplayName { get; }

        internal MimeKit.MailboxAddress ToMailbox() => new MimeKit.MailboxAddress(DisplayName, Address);

        public override string ToString() => ToMailbox().ToString();
    }

    /// <summary>A live view of one address header of a message.</summary>
    public class MailAddressCollection : IEnumerable<MailAddress>
    {
        private readonly MimeKit.InternetAddressList _list;

        internal MailAddressCollection(MimeKit.InternetAddressList list)
        {
            _list = list;
        }

        private List<MailAddress> Items => _list.Mailboxes.Select(m => new MailAddress(m.Address, m.Name)).ToList();

        public int Count => Items.Count;
        public MailAddress this[int index] => Items[index];
        public void Clear() => _list.Clear();
        public void Add(MailAddress address) => _list.Add(address.ToMailbox());
        public IEnumerator<MailAddress> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public override string ToString() => _list.ToString();
    }

    public class MailDateTime
    {
        private readonly DateTimeOffset _value;

        internal MailDateTime(DateTimeOffset value)
        {
            _value = value;
        }

        public DateTime UniversalTime => _value.UtcDateTime;
        public DateTime LocalTime => _value.LocalDateTime;
    }

    public class MessageId
    {
        internal MessageId(string id)
        {
            Id = id;
        }

        public string Id { get; }
        public override string ToString() => "<" + Id + ">";
    }

    public class MimeHeader
    {
        internal MimeHeader(MimeKit.Header header)
        {
            Name = header.Field;
            Raw = header.Value;
        }

        public string Name { get; }
        public string Raw { get; }
    }

    public class MimeHeaderCollection : IEnumerable<MimeHeader>
    {
        private readonly MimeKit.HeaderList _headers;

        internal MimeHeaderCollection(MimeKit.HeaderList headers)
        {
            _headers = headers;
        }

        public int Count => _headers.Count;
        public IEnumerator<MimeHeader> GetEnumerator() => _headers.Select(h => new MimeHeader(h)).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Rebex.Smtp
{
    // The callers only import this namespace (EmailSaver); the SMTP client itself is Rebex.Net.Smtp.
    internal static class NamespaceMarker
    {
    }
}
