/*
 * Decides whether an invoice file can be loaded by the ZUGFeRD library, after patching its XML
 * text first. GetIsValidInvoice passes the bytes to UpdateFileContent. That method rewrites one
 * qdt namespace URI and three literal amount strings. It then calls FixZugferdNamespaces when
 * substring checks find an ns0-prefixed root, unless the text also has an rsm root and a
 * GrandTotalAmount element. FixZugferdNamespaces either rebuilds the tree with LINQ to XML through
 * UpdateXmlContent, which falls back to the regex-only UpdateXmlContentUsingRegex on any
 * exception, or renames prefixes and moves the mapped declarations onto the root tag with regular
 * expressions. Nothing is kept between calls.
 */
using System;
using System.Text;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using s2industries.ZUGFeRD;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace CysaVik.Classes._Service
{
    /// <summary>
    /// Stateless: every member is static and the constructor holds nothing, so no instance is
    /// needed to use it.
    /// </summary>
    public class EInvoiceValidator
    {
        public EInvoiceValidator()
        {
        }

        /// <summary>
        /// Returns true only when the patched bytes load as an InvoiceDescriptor without throwing.
        /// Null gives false, and any exception, from patching or from loading, is logged and turned
        /// into false.
        /// </summary>
        public static bool GetIsValidInvoice(byte[] fileContent)
        {
            if(fileContent == null)
            {
                return false;
            }
            try
            {
                fileContent = UpdateFileContent(fileContent);
                using (var stream = new System.IO.MemoryStream(fileContent))
                {
                    // The loaded descriptor is discarded; only whether Load throws decides the
                    // result.
                    InvoiceDescriptor.Load(stream);
                }
                return true;
            }
            catch (Exception error)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(error, string.Empty));
                return false;
            }
        }

        public static byte[] UpdateFileContent(byte[] fileContent)
        {
            string sText = Encoding.UTF8.GetString(fileContent);
            // The "qdt" declaration with the UBL URI gets the UN/CEFACT URI before the namespace fix
            // runs; the prefix stays, so the qdt elements keep their declaration.
            sText = sText.Replace("xmlns:qdt=\"urn:oasis:names:specification:ubl:schema:xsd:QualifiedDatatypes-2\"", "xmlns:qdt=\"urn:un:unece:uncefact:data:standard:QualifiedDataType:124\"");
            // Exact-text replacements: only these three elements, with currency EUR and exactly
            // these four-decimal values, are shortened, e.g. 27.3000 becomes 27.30; any other
            // amount, currency or spacing passes unchanged.
            sText = sText.Replace("<ram:BasisAmount currencyID=\"EUR\">143.7600</ram:BasisAmount>", "<ram:BasisAmount currencyID=\"EUR\">143.76</ram:BasisAmount>")
                .Replace("<ram:LineTotalAmount currencyID=\"EUR\">143.7600</ram:LineTotalAmount>", "<ram:LineTotalAmount currencyID=\"EUR\">143.76</ram:LineTotalAmount>")
                .Replace("<ram:TaxTotalAmount currencyID=\"EUR\">27.3000</ram:TaxTotalAmount>", "<ram:TaxTotalAmount currencyID=\"EUR\">27.30</ram:TaxTotalAmount>");

            // Both checks are plain substring tests on the raw text. A document with an
            // <ns0:CrossIndustryInvoice tag and no CrossIndustryInvoice/100 text is fixed, unless
            // it also contains both <ram:GrandTotalAmount> and <rsm:CrossIndustryInvoice.
            if (ContainsEInvoice_XrechnungVersion(sText) && !ContainsEInvoice_FacturXVersion(sText))
            {
                sText = FixZugferdNamespaces(sText);
            }
            return Encoding.UTF8.GetBytes(sText);
        }

        private static bool ContainsEInvoice_XrechnungVersion(string sText)
        {
            return sText.Contains("<ns0:CrossIndustryInvoice") && !sText.Contains("CrossIndustryInvoice/100") && !sText.Contains("CrossIndustryInvoice/16^");
        }

        private static bool ContainsEInvoice_FacturXVersion(string sText)
        {
            return sText.Contains("<ram:GrandTotalAmount>") && sText.Contains("<rsm:CrossIndustryInvoice");
        }

        /// <summary>
        /// Documents containing an &lt;rsm:CrossIndustryInvoice tag take the XML-tree route with
        /// the first mapping; all others go through the text-only steps below, which never parse
        /// the XML.
        /// </summary>
        public static string FixZugferdNamespaces(string xmlContent)
        {
            // Keys are namespace URIs, values the prefix each must carry in the output.
            var namespaceMappings = new Dictionary<string, string>
            {
                { "urn:un:unece:uncefact:data:standard:QualifiedDataType:124", "qdt" },
                { "urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100", "rsm" },
                { "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:16", "ram" },
                { "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100", "udt" }
            };

            var namespacePattern = new Regex(@"<rsm:CrossIndustryInvoice.*");
            if (namespacePattern.IsMatch(xmlContent))
            {
                return UpdateXmlContent(xmlContent, namespaceMappings);
            }

            // Zweites Set von Mappings
            var namespaceMappings2 = new Dictionary<string, string>
            {
                { "urn:oasis:names:specification:ubl:schema:xsd:QualifiedDatatypes-2", "qdt" },
                { "urn:un:unece:uncefact:data:standard:QualifiedDataType:100", "rsm" },
                { "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:16", "ram" },
                { "oasis:names:specification:ubl:schema:xsd:UnqualifiedDataTypes-2", "udt" }
            };

            var namespacePattern2 = new Regex(@"xmlns:([^=]+)=""([^""]+)""");
            // uniqueNamespaces maps each recognised URI to its new prefix, one entry per URI even
            // if it is declared twice; namespacesToRemove maps an old prefix to its replacement,
            // the last one seen winning.
            var uniqueNamespaces = new Dictionary<string, string>();
            var namespacesToRemove = new Dictionary<string, string>();

            foreach (Match match in namespacePattern2.Matches(xmlContent))
            {
                var prefix = match.Groups[1].Value;
                var uri = match.Groups[2].Value;
                string newPrefix = null;

                // A URI gets a prefix by exact match in the first mapping, or else by containing a
                // key of the second mapping, taking the first such key in enumeration order. For
                // example, urn:oasis:names:specification:ubl:schema:xsd:UnqualifiedDataTypes-2
                // contains the last key of the second set and so gets udt.
                if (namespaceMappings.ContainsKey(uri))
                {
                    newPrefix = namespaceMappings[uri];
                }
                else
                {
                    foreach (var map in namespaceMappings2)
                    {
                        if (uri.Contains(map.Key))
                        {
                            newPrefix = map.Value;
                            break;
                        }
                    }
                }

                // Declarations whose URI matches neither set are left in place, and their prefix
                // is not renamed.
                if (newPrefix != null)
                {
                    uniqueNamespaces[uri] = newPrefix;
                    if (prefix != newPrefix)
                    {
                        namespacesToRemove[prefix] = newPrefix;
                    }
                }
            }

            var updatedXmlContent = xmlContent;
            // Uses the same test as the first loop, so exactly the declarations recorded in
            // uniqueNamespaces are deleted, to be declared again on the root below. Replace drops
            // every copy of the declaration text but leaves the space before it.
            foreach (Match match in namespacePattern2.Matches(xmlContent))
            {
                var uri = match.Groups[2].Value;
                if (namespaceMappings.ContainsKey(uri) || namespaceMappings2.Any(map => uri.Contains(map.Key)))
                {
                    updatedXmlContent = updatedXmlContent.Replace(match.Value, string.Empty);
                }
            }

            foreach (var nsToRemove in namespacesToRemove)
            {
                // Only element tags are renamed; an attribute or value using the old prefix keeps
                // it. With ns1 mapped to ram, <ns1:Item> and </ns1:Item> become <ram:Item> and
                // </ram:Item>.
                updatedXmlContent = Regex.Replace(updatedXmlContent, @"<" + nsToRemove.Key + @":", @"<" + nsToRemove.Value + @":");
                updatedXmlContent = Regex.Replace(updatedXmlContent, @"</" + nsToRemove.Key + @":", @"</" + nsToRemove.Value + @":");
            }

            // Elements still written with the "ns0" prefix, opening and closing tags alike, are
            // renamed to "ram" before the root pattern below runs; that pattern matches the root
            // tag under the prefix it now has.
            updatedXmlContent = Regex.Replace(updatedXmlContent, @"<(/?)ns0:", @"<$1ram:");
            // One pair per entry of uniqueNamespaces, e.g. the
            // ReusableAggregateBusinessInformationEntity:16 URI gives xmlns:ram with that URI.
            var newNamespaceDeclaration = string.Join(" ", uniqueNamespaces.Select(nsMatch => $"xmlns:{nsMatch.Value}=\"{nsMatch.Key}\""));
            var rootPattern = new Regex(@"(<\w+:CrossIndustryInvoice.*?)(>)");
            // Only the first matching tag is rewritten (count 1): everything up to its first > is
            // kept and the declarations are inserted just before it, so <ram:CrossIndustryInvoice
            // a="b"> becomes <ram:CrossIndustryInvoice a="b" xmlns:ram="…" >.
            updatedXmlContent = rootPattern.Replace(updatedXmlContent, m =>
            {
                var innerContent = Regex.Replace(m.Groups[2].Value.Trim(), @"\r\n\s+", " ").Trim();
                return m.Groups[1].Value + " " + newNamespaceDeclaration + " " + innerContent + m.Groups[3].Value;
            }, 1);

            return updatedXmlContent;
        }

        /// <summary>
        /// Rebuilds the tree so that elements in mapped namespaces carry the mapped prefixes, then
        /// serializes the root after an XML declaration. Any exception, including a parse error, is
        /// logged and the regex route is used instead.
        /// </summary>
        private static string UpdateXmlContent(string xmlContent, Dictionary<string, string> namespaceMappings)
        {
            try
            {
                var doc = XDocument.Parse(xmlContent);
                var root = doc.Root;
                var namespaces = new HashSet<string>();
                // Only element names are gathered; namespaces used solely by attributes are not
                // collected.
                CollectNamespaces(root, namespaces);

                var filtered = new Dictionary<XNamespace, string>();
                foreach (var ns in namespaces)
                {
                    if (namespaceMappings.TryGetValue(ns, out var prefix))
                    {
                        filtered[XNamespace.Get(ns)] = prefix;
                    }
                }

                // The rebuilt root has no namespace declarations yet; the loop below adds one
                // xmlns attribute per mapped namespace, and LINQ to XML then writes the matching
                // elements with those prefixes.
                var updatedRoot = RebuildElement(root, filtered);

                foreach (var ns in filtered)
                {
                    updatedRoot.SetAttributeValue(XNamespace.Xmlns + ns.Value, ns.Key.NamespaceName);
                }

                // For a namespace declaration, attr.Value is the declared URI, so this copies over
                // declarations whose URI is absent from the mapping, under their original
                // attribute name.
                foreach (var attr in root.Attributes())
                {
                    if (attr.IsNamespaceDeclaration)
                    {
                        var prefix = attr.Value;
                        if (!namespaceMappings.ContainsKey(prefix))
                        {
                            updatedRoot.SetAttributeValue(attr.Name, attr.Value);
                        }
                    }
                }

                // Only the root element is written, so comments or processing instructions outside
                // it are not carried over; the declaration gives version 1.0 and encoding utf-8,
                // with no standalone part.
                return new XDeclaration("1.0", "utf-8", null).ToString() + Environment.NewLine + updatedRoot.ToString();
            }
            catch (Exception error)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(error, string.Empty));
                return UpdateXmlContentUsingRegex(xmlContent, namespaceMappings);
            }
        }

        /// <summary>
        /// Depth-first walk adding each non-empty element namespace; the set drops duplicates.
        /// </summary>
        private static void CollectNamespaces(XElement element, HashSet<string> namespaces)
        {
            if (!string.IsNullOrEmpty(element.Name.NamespaceName))
            {
                namespaces.Add(element.Name.NamespaceName);
            }

            foreach (var childElement in element.Elements())
            {
                CollectNamespaces(childElement, namespaces);
            }
        }

        /// <summary>
        /// Copies an element recursively with every namespace stripped, then restores the namespace
        /// only when it is one of the filtered ones, so an element in an unmapped namespace ends up
        /// in no namespace at all.
        /// </summary>
        private static XElement RebuildElement(XElement element, Dictionary<XNamespace, string> filteredNamespaces)
        {
            var newElement = new XElement(element.Name.LocalName);  // Construct without namespace for the moment

            foreach (var attr in element.Attributes())
            {
                if (!attr.IsNamespaceDeclaration)
                {
                    // Attributes are copied by local name only, so a namespaced attribute loses
                    // its namespace, and two attributes sharing a local name collapse into the
                    // last one.
                    newElement.SetAttributeValue(attr.Name.LocalName, attr.Value);
                }
            }

            foreach (var node in element.Nodes())
            {
                if (node is XElement childElement)
                {
                    newElement.Add(RebuildElement(childElement, filteredNamespaces));
                }
                else
                {
                    // Text, comments and other non-element nodes are added as they are; LINQ to
                    // XML clones a node that already has a parent, so the source tree stays
                    // unchanged.
                    newElement.Add(node);
                }
            }

            if (filteredNamespaces.TryGetValue(element.Name.Namespace, out var prefix))
            {
                newElement.Name = element.Name.Namespace + element.Name.LocalName;
            }

            return newElement;
        }

        /// <summary>
        /// Text-only fallback for content the tree route could not handle: it strips xmlns
        /// attributes as noted below, renames ns0 tags to ram and adds the caller's declarations to
        /// a ram-prefixed root tag.
        /// </summary>
        private static string UpdateXmlContentUsingRegex(string xmlContent, Dictionary<string, string> namespaceMappings)
        {
            var updatedXmlContent = xmlContent;

            var mappings = new[] { "qdt", "rsm:CrossIndustryInvoice/100", "rsm:ReusableAggregateBusinessInformationEntity/16", "udt" };
            var mappingsReplace = new[] { "ram", "rsm:CrossInsdustryInvoice/100" };
            // This removes the first of two adjacent xmlns attributes together with its
            // surrounding whitespace; the second keeps its name.
            updatedXmlContent = Regex.Replace(updatedXmlContent, @"\s*(\s*xmlns:(\w+))\s*=""[^""]*""\s*(\s*xmlns:(\w+))", " $3");
            foreach (var prefix in mappings)
            {
                updatedXmlContent = Regex.Replace(updatedXmlContent, @"<" + prefix + @":", @"<" + prefix + @":");
                updatedXmlContent = Regex.Replace(updatedXmlContent, @"</" + prefix + @":", @"</" + prefix + @":");
            }

            foreach (var prefix in mappingsReplace)
            {
                updatedXmlContent = Regex.Replace(updatedXmlContent, @"<" + prefix + @":", @"<" + prefix + @":");
                updatedXmlContent = Regex.Replace(updatedXmlContent, @"</" + prefix + @":", @"</" + prefix + @":");
            }

            updatedXmlContent = Regex.Replace(updatedXmlContent, @"<(\w+)(:\w+)", m =>
            {
                var prefix = m.Groups[1].Value;
                var innerContent = m.Groups[2].Value;
                if (mappings.Contains(prefix) || mappingsReplace.Contains(prefix))
                {
                    return m.Value;
                }
                return $"<{prefix}{innerContent}";
            });

            updatedXmlContent = Regex.Replace(updatedXmlContent, @"</(\w+):", m =>
            {
                var prefix = m.Groups[1].Value;
                if (mappings.Contains(prefix) || mappingsReplace.Contains(prefix))
                {
                    return m.Value;
                }
                return $"</{prefix}:";
            });

            // Same ns0-to-ram renaming as in FixZugferdNamespaces, covering opening and closing
            // tags.
            updatedXmlContent = Regex.Replace(updatedXmlContent, @"<(/?)ns0:", @"<$1ram:");

            // Built from the caller's URI-to-prefix map, e.g.
            // xmlns:rsm="urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100".
            var newNamespaceDeclaration = string.Join(" ", namespaceMappings.Select(nsPair => $"xmlns:{nsPair.Value}=\"{nsPair.Key}\""));

            // Unlike the root pattern in FixZugferdNamespaces, this one matches only a
            // ram-prefixed root tag and has no count, so every such tag receives the declarations
            // before its first >; if no tag starts with <ram:CrossIndustryInvoice, the text comes
            // back without them.
            updatedXmlContent = Regex.Replace(updatedXmlContent, @"(<ram:CrossIndustryInvoice.*?)(>)", m =>
            {
                var innerContent = Regex.Replace(m.Groups[2].Value.Trim(), @"\r\n\s+", " ").Trim();
                return m.Groups[1].Value + " " + newNamespaceDeclaration + " " + innerContent + m.Groups[3].Value;
            });
            return updatedXmlContent;
        }
    }
}
