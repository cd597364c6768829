/*
 * Decides whether a message passes an e-invoice filter by checking the content and file extension
 * of its attachments. GetIsValidMessage runs each attachment through GetIsValidAttachment, which
 * requires both GetIsValidC and GetIsValidDNC to pass. Each of those two passes trivially unless
 * Operator selects it, so only one of them actually tests. EInvoiceValidator.GetIsValidInvoice
 * does the detection, and the extension decides which type applies: .pdf for ZUGFeRD and .xml for
 * XRechnung.
 */
using CysaVik.Classes._Service;
using System;
using System.Collections.Generic;
using System.Linq;



namespace CysaVik.Classes._Filter
{
    public class EInvoiceTypeFilter
    {
        private Operators _Operator;
        private EInvoiceTypes _EInvoiceType;


        public enum Operators
        {
            Contains,
            DoesNotContain
        }


        /// <summary>
        /// None is the field's default value, so a newly created filter is inactive until
        /// EInvoiceType is set.
        /// </summary>
        public enum EInvoiceTypes
        {
            None,
            ZUGFeRD,
            XRechnung,
            Any
        }


        public EInvoiceTypeFilter()
        {
        }


        public Operators Operator
        {
            get { return _Operator; }
            set { _Operator = value;}
        }
        public EInvoiceTypes EInvoiceType
        {
            get { return _EInvoiceType; }
            set { _EInvoiceType = value;}
        }


        /// <summary>
        /// ZUGFeRD and XRechnung are returned as fixed strings, None and Any come from ResString,
        /// and unknown values give an empty string.
        /// </summary>
        public static string GetEInvoiceTypeNameC(EInvoiceTypes eInvoiceType)
        {
            switch (eInvoiceType)
            {
                case EInvoiceTypes.None:
                    return ResString.LBLNone;
                case EInvoiceTypes.ZUGFeRD:
                    return "ZUGFeRD";
                case EInvoiceTypes.XRechnung:
                    return "XRechnung";
                case EInvoiceTypes.Any:
                    return ResString.LBLAny;
                default:
                    return string.Empty;
            }
        }


        public static string GetEInvoiceTypeNameDNC(EInvoiceTypes eInvoiceType)
        {
            switch (eInvoiceType)
            {
                case EInvoiceTypes.None:
                    return ResString.LBLNone;
                case EInvoiceTypes.ZUGFeRD:
                    return "ZUGFeRD";
                case EInvoiceTypes.XRechnung:
                    return "XRechnung";
                case EInvoiceTypes.Any:
                    return ResString.LBLAny;
                default:
                    return string.Empty;
            }
        }


        public bool GetIsActive()
        {
            return EInvoiceType != EInvoiceTypes.None;
        }


        /// <summary>
        /// Extensions are compared exactly against lowercase values such as '.pdf', which is why
        /// GetIsValidMessage lowercases them first.
        /// </summary>
        public bool GetIsValidAttachment(byte[] content, string @extension)
        {
            if (!this.GetIsActive())
            {
                return true;
            }
            return GetIsValidC(content, @extension) && GetIsValidDNC(content, @extension);
        }


        public bool GetIsValidC(byte[] content, string @extension)
        {
            if (Operator != Operators.Contains)
            {
                return true;
            }
            // A ZUGFeRD or Any filter accepts a .pdf whose content validates. For example, an Any
            // filter with a validating 'invoice.xml' returns true through the .xml branch below
            // instead.
            if (@extension == ".pdf")
            {
                if (EInvoiceType == EInvoiceTypes.ZUGFeRD || EInvoiceType == EInvoiceTypes.Any)
                {
                    if (EInvoiceValidator.GetIsValidInvoice(content))
                    {
                        return true;
                    }
                }
            }
            if (@extension == ".xml")
            {
                if (EInvoiceType == EInvoiceTypes.XRechnung || EInvoiceType == EInvoiceTypes.Any)
                {
                    if (EInvoiceValidator.GetIsValidInvoice(content))
                    {
                        return true;
                    }
                }
            }
            // Any other extension fails, and so does a type mismatch such as XRechnung with a
            // .pdf.
            return false;
        }


        public bool GetIsValidDNC(byte[] content, string @extension)
        {
            if (Operator != Operators.DoesNotContain)
            {
                return true;
            }
            switch (EInvoiceType)
            {
                case EInvoiceTypes.None:
                    return true;
                case EInvoiceTypes.ZUGFeRD:
                    // Only a .pdf that validates fails. Other extensions pass through
                    // short-circuiting, without running the validator.
                    return @extension != ".pdf" || ! EInvoiceValidator.GetIsValidInvoice(content);
                case EInvoiceTypes.XRechnung:
                    return @extension != ".xml" || !EInvoiceValidator.GetIsValidInvoice(content);
                case EInvoiceTypes.Any:
                    // Any validates every attachment, whatever its extension, unlike the Contains
                    // side, which only considers .pdf and .xml files.
                    return !EInvoiceValidator.GetIsValidInvoice(content);
                default:
                    return true;
            }
        }


        public bool GetIsValidMessage(List<AttachmentInfo> attachmentInfos)
        {
            if (!this.GetIsActive())
            {
                return true;
            }

            // Contains needs at least one matching attachment, so a message with no attachments
            // fails. DoesNotContain needs every attachment to pass, so an empty list passes.
            if (Operator == Operators.Contains)
            {
                return attachmentInfos.Any(a => this.GetIsValidAttachment(a.Content, a.FileExtension.ToLower()));
            }
            else
            {
                return attachmentInfos.All(a => this.GetIsValidAttachment(a.Content, a.FileExtension.ToLower()));
            }
        }
    }
}
