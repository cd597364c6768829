using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace CysaVik {
    public partial class EInvoiceValidator
    {
        // ZUGFeRD 1 and 2 embed their XML as "ZUGFeRD-invoice.xml" / "zugferd-invoice.xml".
        private const string ZugFeRDPDFAttachmentFileMarker = "-invoice.xml";

        // Constructor
        public EInvoiceValidator() { }
        #region Public Methods
        /// <summary>
        /// Checks if a file contains a valid ZUGFeRD/Factur-X eInvoice
        /// </summary>
        /// <param name="fileContent">Byte array of the file</param>
        /// <returns>True if the document is a valid eInvoive; otherwise false</returns>
        public static bool GetIsValidInvoice(byte[] fileContent) {
            // A null array is rejected here; an empty array is not a PDF and fails XML loading
            // further down, so it also ends as false.
            if (fileContent == null)
                return false;

            // Check if content is a PDF by looking at the file signature (%PDF-)
            if (IsPdfContent(fileContent)) {
                // PDFs are judged only by their embedded attachments, never by the PDF bytes
                // themselves.
                return IsPdfWithValidInvoiceAttachment(fileContent);
            }
            return IsValidInvoiceXml(fileContent);
        }
        public static bool IsPdfContent(byte[] fileContent) {
            // Check PDF signature
            return fileContent != null && fileContent.Length >= 5 &&
                   fileContent[0] == '%' && fileContent[1] == 'P' &&
                   fileContent[2] == 'D' && fileContent[3] == 'F' &&
                   fileContent[4] == '-';
        }
        private static bool IsPdfWithValidInvoiceAttachment(byte[] fileContent) {
            try
            {
                // Initialize PDFium before using it
                AttachmentPdfConverter.EnsurePdfiumInitialized();

                // The PDFium setup call must run first; loading a document before initialization
                // throws, which the catch would turn into false.
                using var pdfDocument = Patagames.Pdf.Net.PdfDocument.Load(fileContent);

                foreach (var attachment in pdfDocument.Attachments) {
                    // Check both the attachment name and the file specification filename
                    string attachmentName = attachment.Name ?? string.Empty;
                    string fileName = (attachment.FileSpecification?.FileName ?? string.Empty);

                    // Either the attachment name or the file specification name may carry the
                    // marker, so both are tested.
                    if (attachmentName.EndsWith(ZugFeRDPDFAttachmentFileMarker, StringComparison.OrdinalIgnoreCase) ||
                        fileName.EndsWith(ZugFeRDPDFAttachmentFileMarker, StringComparison.OrdinalIgnoreCase)) {

                        byte[]? xmlContent = attachment.Content;
                        // The first attachment that loads as an invoice decides; attachments that
                        // fail to load are skipped, not treated as fatal.
                        if (xmlContent != null && IsValidInvoiceXml(xmlContent)) {
                            return true; // Found a valid invoice XML attachment
                        }
                    }
                }
            }
            catch
            {
                // Not a valid ZUGFeRD PDF, or error occurred
                return false;
            }

            return false;
        }
        /// <summary>
        /// Checks if the byte array is a valid eInvoive
        /// </summary>
        /// <param name="fileContent">Byte array of the file</param>
        /// <returns>True if the byte array is a valid eInvoive; otherwise false</returns>
        private static bool IsValidInvoiceXml(byte[] fileContent) {
            try
            {
                fileContent = UpdateFileContent(fileContent);
                using var stream = new MemoryStream(fileContent);
                // Validity means only that the library loads the stream without throwing; the
                // descriptor itself is not inspected.
                var invoice = InvoiceDescriptor.Load(stream);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Bytes are always decoded as UTF-8, so text in another encoding has its invalid sequences
        /// turned into replacement characters before repair.
        /// </summary>
        public static byte[] UpdateFileContent(byte[] fileContent)
        {
            // Convert bytes to string with encoding (UTF8 is standard for XML)
            string xmlContent = Encoding.UTF8.GetString(fileContent);
            
            // Remove publisher's namespaces that can be confusing and their schema locations
            xmlContent = xmlContent.Replace(@"xmlns:hc=""http://data2type.de/xml/ubl""", "");
            // The closing '>' is part of the search text, so these locations are removed only when
            // they are the last attribute of their tag.
            xmlContent = xmlContent.Replace(@"xsi:schemaLocation=""urn:oasis:names:specification:ubl:schema:xsd:Invoice-2 UBL-Invoice-2.1.xsd"">", ">")
                                   .Replace(@"xsi:schemaLocation=""urn:oasis:names:specification:ubl:schema:xsd:CreditNote-2 UBL-CreditNote-2.1.xsd"">", ">");

            // Fix namespace declarations in ZUGFeRD XML
            if (IsZugferdDocument(xmlContent) && !IsZugferd2Document(xmlContent))
            {
                xmlContent = FixZugferdNamespaces(xmlContent);
            }
            
            // Convert back to bytes
            return Encoding.UTF8.GetBytes(xmlContent);
        }
        private static bool IsZugferdDocument(string xmlContent)
        {
            // True only for cross-industry content whose root is not already bound to rsm and that
            // has no ram:ExchangedDocument, so documents already using the standard prefixes are
            // not rewritten.
            return xmlContent.Contains("CrossIndustryInvoice") && 
                   !xmlContent.Contains("rsm:CrossIndustryInvoice") && 
                   !xmlContent.Contains("ram:ExchangedDocument");
        }
        
        private static bool IsZugferd2Document(string xmlContent)
        {
            return xmlContent.Contains("rsm:CrossIndustryInvoice") && xmlContent.Contains("ram:ExchangedDocument");
        }

        /// <summary>
        /// Fixes ZUGFeRD XML namespaces by replacing non-standard prefixes and removing redundant declarations
        /// </summary>
        /// <param name="xmlContent">Original XML content</param>
        /// <returns>XML content with fixed namespaces</returns>
        public static string FixZugferdNamespaces(string xmlContent)
        {
            var namespaceMapping = new Dictionary<string, string>
            {
                ["urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100"] = "rsm",
                ["urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100"] = "ram",
                ["urn:un:unece:uncefact:data:standard:QualifiedDataType:100"] = "qdt",
                ["urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100"] = "udt"
            };

            // Check if document uses prefixed element names (e.g., ram:, rsm:)
            var hasPrefixes = new Regex(@"<(ram|rsm):").IsMatch(xmlContent);
            // Documents that already contain rsm: or ram: tags are rebuilt through XML parsing
            // rather than by renaming prefixes in text.
            if (hasPrefixes)
            {
                return ProcessPrefixedDocument(xmlContent, namespaceMapping);
            }

            // Original logic for unprefixed documents
            var commonPrefixes = new Dictionary<string, string>
            {
                ["CrossIndustryInvoice"] = "rsm",
                ["ReusableAggregateBusinessInformationEntity"] = "ram",
                ["QualifiedDataType"] = "qdt",
                ["UnqualifiedDataType"] = "udt"
            };

            // Only lowercase prefixed declarations are matched; a default xmlns="..." is left
            // untouched by both loops below.
            var nsDeclPattern = new Regex(@"\s+xmlns:([a-z]+)=""([^""]+)""");
            var namespacesToDefine = new Dictionary<string, string>();
            var prefixesToReplace = new Dictionary<string, string>();

            foreach (Match match in nsDeclPattern.Matches(xmlContent))
            {
                var element = match.Groups[1].Value;
                var ns = match.Groups[2].Value;

                // Determine canonical prefix
                string? canonicalPrefix = null;
                // An exact URI match wins; otherwise a URI containing a known name (for example a
                // different version suffix) maps by substring, and the first matching entry in
                // insertion order is used.
                if (namespaceMapping.ContainsKey(ns))
                    canonicalPrefix = namespaceMapping[ns];
                else
                {
                    foreach (var np in commonPrefixes)
                    {
                        if (ns.Contains(np.Key))
                        {
                            canonicalPrefix = np.Value;
                            break;
                        }
                    }
                }

                if (canonicalPrefix != null)
                {
                    namespacesToDefine[ns] = canonicalPrefix;
                    // A declaration that already uses the canonical prefix needs no tag rename,
                    // only re-declaration on the root.
                    if (element != canonicalPrefix)
                        prefixesToReplace[element] = canonicalPrefix;
                }
            }

            var modifiedXml = xmlContent;

            // Remove redundant namespace declarations
            foreach (Match match in nsDeclPattern.Matches(xmlContent))
            {
                var nsUri = match.Groups[2].Value;
                // Matches come from the unmodified text and Replace removes every identical copy,
                // so the same declaration repeated on several elements disappears everywhere.
                if (namespaceMapping.ContainsKey(nsUri) || commonPrefixes.Keys.Any(k => nsUri.Contains(k)))
                    modifiedXml = modifiedXml.Replace(match.Value, string.Empty);
            }
            // Replace non-standard prefixes on tags with the canonical ones
            foreach (var p in prefixesToReplace)
            {
                // Keys come from the [a-z]+ capture, so they contain no regex metacharacters. Only
                // element tags are renamed; prefixed attributes keep their old prefix.
                modifiedXml = Regex.Replace(modifiedXml, $"<{p.Key}:", $"<{p.Value}:");
                modifiedXml = Regex.Replace(modifiedXml, $"</{p.Key}:", $"</{p.Value}:");
            }
            modifiedXml = Regex.Replace(modifiedXml, @"\s+xsi:schemaLocation=""[^""]+""", string.Empty);

            // Ensure that at least one occurrence of each namespace prefix is declared
            // Build the declaration string
            var usedDecls = string.Join(" ", namespacesToDefine.Select(kv => $"xmlns:{kv.Value}=\"{kv.Key}\""));
            // Insert after the root opening tag
            // Replace the first occurrence of "<rsm:CrossIndustryDocument>" or "<CrossIndustryDocument>"
            // (with optional namespace and arguments) and append our namespace declaration.
            var rootPattern = new Regex(@"(<(?:[A-Za-z0-9_]+:)?CrossIndustry(?:Invoice|Document))([^>]*?)(/?>)");
            // Count 1 limits the insertion to the first root match. Example:
            // "<CrossIndustryInvoice  a='1'>" becomes "<CrossIndustryInvoice xmlns:rsm=...
            // xmlns:ram=... a='1'>".
            modifiedXml = rootPattern.Replace(modifiedXml, m =>
            {
                // Whitespace inside the remaining attributes is collapsed to single spaces so the
                // inserted declarations do not leave ragged gaps.
                var attributes = Regex.Replace(m.Groups[2].Value.Trim(), @"\s+", " ").Trim();
                return $"{m.Groups[1].Value} {usedDecls} {attributes}{m.Groups[3].Value}";
            }, 1);  // only replace the first occurrence

            return modifiedXml;
        }
        #endregion Public Methods
        #region Private Helper Methods for Namespace Repair
        /// <summary>
        /// Rebuilds a document that already uses prefixed element names so that every known
        /// namespace is bound to its canonical prefix on the root element.
        /// </summary>
        /// <param name="xmlContent">XML content to repair</param>
        /// <param name="namespaceMapping">Namespace URI to canonical prefix</param>
        /// <returns>Repaired XML content</returns>
        private static string ProcessPrefixedDocument(string xmlContent, Dictionary<string, string> namespaceMapping)
        {
            string result;
            try
            {
                // Parse throws when a prefix is used without a declaration; that case falls
                // through to the textual repair in the catch.
                var root = XDocument.Parse(xmlContent).Root;
                var usedNamespaces = new HashSet<string>();
                CollectUsedElementNamespaces(root, usedNamespaces);

                var namespacePrefixes = new Dictionary<XNamespace, string>();
                foreach (var ns in usedNamespaces)
                {
                    if (namespaceMapping.TryGetValue(ns, out var prefix))
                        namespacePrefixes[XNamespace.Get(ns)] = prefix;
                }

                // Elements whose namespace has no canonical prefix come back without any
                // namespace; only mapped namespaces survive the rebuild.
                var newRoot = RebuildElement(root, namespacePrefixes);
                foreach (var np in namespacePrefixes)
                {
                    // Declaring each mapped namespace with its canonical prefix on the root makes
                    // serialization write rsm:, ram:, qdt: and udt: instead of the input's
                    // prefixes.
                    newRoot.SetAttributeValue(XNamespace.Xmlns + np.Value, np.Key.NamespaceName);
                }

                // Keep declarations of namespaces that are not remapped
                foreach (var attribute in root.Attributes())
                {
                    if (attribute.IsNamespaceDeclaration)
                    {
                        var nsUri = attribute.Value;
                        // Declarations of unmapped namespaces, such as xsi, are copied so their
                        // attributes can still be resolved.
                        if (!namespaceMapping.ContainsKey(nsUri))
                            newRoot.SetAttributeValue(attribute.Name, attribute.Value);
                    }
                }

                // XElement.ToString omits the XML declaration, so one is prepended to mark the
                // rebuilt text as UTF-8, matching the encoding used when it is turned back into
                // bytes.
                result = new XDeclaration("1.0", "utf-8", null).ToString() + Environment.NewLine + newRoot.ToString();
            }
            catch
            {
                // XML could not be parsed, repair it textually
                result = FixPrefixedDocumentWithRegex(xmlContent, namespaceMapping);
            }
            return result;
        }

        /// <summary>
        /// Recursively collects element namespaces used in the XML document
        /// </summary>
        private static void CollectUsedElementNamespaces(XElement element, HashSet<string> usedNamespaces)
        {
            if (!string.IsNullOrEmpty(element.Name.NamespaceName))
            {
                usedNamespaces.Add(element.Name.NamespaceName);
            }

            foreach (var childElement in element.Elements())
            {
                CollectUsedElementNamespaces(childElement, usedNamespaces);
            }
        }

        /// <summary>
        /// Recursively copies an element without its namespace declarations; only elements
        /// of a mapped namespace keep their namespace.
        /// </summary>
        private static XElement RebuildElement(XElement element, Dictionary<XNamespace, string> namespacePrefixes)
        {
            // Attributes keep only their local name, so namespaced attributes lose their namespace
            // in the copy.
            var result = new XElement(element.Name.LocalName);
            foreach (var attribute in element.Attributes())
            {
                if (!attribute.IsNamespaceDeclaration)
                    result.SetAttributeValue(attribute.Name.LocalName, attribute.Value);
            }

            foreach (var node in element.Nodes())
            {
                if (node is XElement childElement)
                    result.Add(RebuildElement(childElement, namespacePrefixes));
                else
                    result.Add(node);
            }

            if (namespacePrefixes.ContainsKey(element.Name.Namespace))
            {
                // The namespace is applied after the children are added, and only for mapped
                // namespaces.
                result.Name = element.Name.Namespace + element.Name.LocalName;
            }
            return result;
        }

        /// <summary>
        /// Repairs the namespaces of a document that cannot be parsed by rewriting the tags textually
        /// </summary>
        private static string FixPrefixedDocumentWithRegex(string xmlContent, Dictionary<string, string> namespaceMapping)
        {
            var rsmElements = new[] { "CrossIndustryInvoice", "ExchangedDocumentContext", "ExchangedDocument", "SupplyChainTradeTransaction" };
            var udtElements = new[] { "DateTimeString", "Indicator" };
            var modifiedXml = xmlContent;

            // Remove all namespace declarations, they are declared again on the root element
            modifiedXml = Regex.Replace(modifiedXml, @"\s+xmlns(:[A-Za-z0-9_]+)?=""[^""]*""", string.Empty);
            foreach (var name in rsmElements)
            {
                // The [\s/>] lookahead keeps whole names apart, so ExchangedDocument does not
                // match the start of ExchangedDocumentContext.
                modifiedXml = Regex.Replace(modifiedXml, "<" + name + @"([\s/>])", "<rsm:" + name + "$1");
                modifiedXml = Regex.Replace(modifiedXml, "</" + name + ">", "</rsm:" + name + ">");
            }
            foreach (var name in udtElements)
            {
                modifiedXml = Regex.Replace(modifiedXml, "<" + name + @"([\s/>])", "<udt:" + name + "$1");
                modifiedXml = Regex.Replace(modifiedXml, "</" + name + ">", "</udt:" + name + ">");
            }

            // All remaining unprefixed elements belong to the ram namespace
            modifiedXml = Regex.Replace(modifiedXml, @"<([A-Za-z_][\w.\-]*)([\s/>])", m =>
            {
                var name = m.Groups[1].Value;
                var rest = m.Groups[2].Value;
                if (rsmElements.Contains(name) || udtElements.Contains(name))
                    return m.Value;
                return "<ram:" + name + rest;
            });
            modifiedXml = Regex.Replace(modifiedXml, @"</([A-Za-z_][\w.\-]*)>", m =>
            {
                var name = m.Groups[1].Value;
                if (rsmElements.Contains(name) || udtElements.Contains(name))
                    return m.Value;
                return "</ram:" + name + ">";
            });
            modifiedXml = Regex.Replace(modifiedXml, @"\s+xsi:schemaLocation=""[^""]+""", string.Empty);

            // All four mapped namespaces are always declared, whether or not the document uses
            // them.
            var usedDecls = string.Join(" ", namespaceMapping.Select(kv => $"xmlns:{kv.Value}=\"{kv.Key}\""));
            // Without a count argument every match of the root pattern receives the declarations,
            // not only the first.
            modifiedXml = Regex.Replace(modifiedXml, @"(<(?:[A-Za-z0-9_]+:)?CrossIndustry(?:Invoice|Document))([^>]*?)(/?>)", m =>
            {
                var attributes = Regex.Replace(m.Groups[2].Value.Trim(), @"\s+", " ").Trim();
                return $"{m.Groups[1].Value} {usedDecls} {attributes}{m.Groups[3].Value}";
            });

            return modifiedXml;
        }
        #endregion Private Helper Methods for Namespace Repair
    }
}
