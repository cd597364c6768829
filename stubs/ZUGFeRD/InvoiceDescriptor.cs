// Stand-in for s2industries.ZUGFeRD (InvoiceDescriptor.Load), written from its callers (EInvoiceValidator); a small replacement that reads
// the invoice XML with System.Xml.Linq: ZUGFeRD 1, ZUGFeRD 2 / Factur-X / XRechnung (UN/CEFACT CII) and UBL invoices and credit notes.
using System.Globalization;
using System.Xml.Linq;

namespace s2industries.ZUGFeRD
{
    public class InvoiceDescriptor
    {
        private static readonly string[] KnownRoots =
        {
            "urn:ferd:CrossIndustryDocument:invoice:1p0",                          // ZUGFeRD 1
            "urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100",        // ZUGFeRD 2, Factur-X, XRechnung CII
            "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2",              // UBL invoice
            "urn:oasis:names:specification:ubl:schema:xsd:CreditNote-2"           // UBL credit note
        };

        private InvoiceDescriptor(string invoiceNo, DateTime? invoiceDate)
        {
            InvoiceNo = invoiceNo;
            InvoiceDate = invoiceDate;
        }

        public string InvoiceNo { get; }
        public DateTime? InvoiceDate { get; }

        /// <summary>Reads an invoice; throws when the XML is not one of the known invoice formats or has no invoice number.</summary>
        public static InvoiceDescriptor Load(Stream stream)
        {
            XDocument xml = XDocument.Load(stream);
            XElement root = xml.Root ?? throw new InvalidDataException("The XML document is empty.");
            string ns = root.Name.NamespaceName;
            if (Array.IndexOf(KnownRoots, ns) < 0)
                throw new NotSupportedException("Not an invoice of a known format: root element {" + ns + "}" + root.Name.LocalName + ".");

            string? id;
            string? date;
            if (ns.StartsWith("urn:oasis", StringComparison.Ordinal))
            {
                id = Child(root, "ID")?.Value;
                date = Child(root, "IssueDate")?.Value;
            }
            else
            {
                XElement? header = Child(root, "ExchangedDocument") ?? Child(root, "HeaderExchangedDocument");
                id = header == null ? null : Child(header, "ID")?.Value;
                XElement? issued = header == null ? null : Child(header, "IssueDateTime");
                date = issued?.Elements().FirstOrDefault(e => e.Name.LocalName == "DateTimeString")?.Value;
            }
            if (string.IsNullOrWhiteSpace(id))
                throw new InvalidDataException("The invoice has no invoice number.");
            return new InvoiceDescriptor(id!.Trim(), ParseDate(date));
        }

        private static XElement? Child(XElement parent, string localName) =>
            parent.Elements().FirstOrDefault(e => e.Name.LocalName == localName);

        private static DateTime? ParseDate(string? text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            string[] formats = { "yyyyMMdd", "yyyy-MM-dd", "yyMMdd" };
            return DateTime.TryParseExact(text!.Trim(), formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                ? date
                : null;
        }
    }
}
