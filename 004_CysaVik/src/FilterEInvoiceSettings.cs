namespace CysaVik
{
    /// <summary>
    /// Represents filter settings for validated embedded ZUGFeRD or XRechnung invoice attachments.
    /// </summary>
    public class FilterEInvoiceSettings
    {
        #region Types

        /// <summary>
        /// Specifies the type of embedded invoice file to evaluate.
        /// </summary>
        public enum EInvoiceType
        {
            /// <summary>
            /// ZUGFeRD invoice attachments.
            /// </summary>
            ZUGFeRD,

            /// <summary>
            /// XRechnung invoice attachments.
            /// </summary>
            XRechnung,

            /// <summary>
            /// Any validated embedded invoice attachment.
            /// </summary>
            Any
        }

        /// <summary>
        /// Specifies how the validated embedded invoice attachment is evaluated.
        /// </summary>
        public enum EInvoiceOperator
        {
            /// <summary>
            /// At least one embedded attachment is valid according to the selected type.
            /// </summary>
            Contains,

            /// <summary>
            /// No embedded attachment is valid according to the selected type.
            /// </summary>
            DoesNotContain
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the invoice type to evaluate.
        /// </summary>
        public EInvoiceType Type { get; set; } = EInvoiceType.Any;

        /// <summary>
        /// Gets or sets how the matched invoice result is evaluated.
        /// </summary>
        public EInvoiceOperator Operator { get; set; } = EInvoiceOperator.Contains;

        #endregion

        #region Methods

        /// <summary>
        /// Evaluates a candidate attachment using the already loaded attachment content and extension.
        /// </summary>
        /// <param name="content">The loaded attachment content.</param>
        /// <param name="extension">The attachment extension without whitespace.</param>
        /// <returns><c>true</c> when the current operator matches the configured type and validated content.</returns>
        public bool EvaluateAttachment(byte[] content, string extension)
        {
            // With no content there can be no valid invoice, so only DoesNotContain matches.
            if (content == null || content.Length == 0)
            {
                return Operator == EInvoiceOperator.DoesNotContain;
            }

            // A null extension becomes empty and matches no type; comparison is on the lowercased
            // form.
            string normalizedExtension = (extension ?? string.Empty).ToLowerInvariant();
            // The extension is checked first, so the validator runs only for attachments whose
            // extension fits the selected type; XRechnung accepts only the XML extension and
            // ZUGFeRD only the PDF one.
            bool hasMatch = Type switch
            {
                EInvoiceType.ZUGFeRD => normalizedExtension == StringResourceConstant.PLAIN_PDF_EXTENSION
                                         && EInvoiceValidator.GetIsValidInvoice(content),

                EInvoiceType.XRechnung => normalizedExtension == StringResourceConstant.XML_FORMAT_EXTENSION
                                           && EInvoiceValidator.GetIsValidInvoice(content),

                EInvoiceType.Any => (normalizedExtension == StringResourceConstant.PLAIN_PDF_EXTENSION
                                     || normalizedExtension == StringResourceConstant.XML_FORMAT_EXTENSION)
                                    && EInvoiceValidator.GetIsValidInvoice(content),

                _ => false
            };

            // DoesNotContain is the plain negation of the match, so an unknown Type, which never
            // matches, counts as a DoesNotContain hit.
            return Operator == EInvoiceOperator.Contains ? hasMatch : !hasMatch;
        }

        /// <summary>
        /// Returns a string representation of the configured invoice setting.
        /// </summary>
        /// <returns>The selected invoice type.</returns>
        public override string ToString()
        {
            // Any and unknown types share the same display name.
            return Type switch
            {
                EInvoiceType.ZUGFeRD => StringResourceBLL.Get_FILTER_CTRL_ATTA_FILTER_INV_ZUGFERD_NAME(),
                EInvoiceType.XRechnung => StringResourceBLL.Get_FILTER_CTRL_ATTA_FILTER_INV_XRECH_NAME(),
                _ => StringResourceBLL.Get_FILTER_CTRL_ATTA_FILTER_INV_ANY_NAME()
            };
        }

        #endregion
    }
}
