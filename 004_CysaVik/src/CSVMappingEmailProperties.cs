/*
 * Lists the email properties a CSV mapping can target, and turns each one into a localized label
 * taken from ResString.
 */
namespace CysaVik
{
    public class CSVMappingEmailProperties
    {
        /// <summary>
        /// The members have no explicit values, so they are numbered from zero in declaration
        /// order. Inserting or reordering members changes the numbers of the members after them.
        /// </summary>
        public enum EmailProperties
        {
            SenderAddress,
            SenderDomain,
            SenderAddressOrDomain,
            RecipientAddress,
            RecipientDomain,
            RecipientAddressOrDomain,
            Subject,
            SubjectPart,
            SubjectRegex,
            BodyPart,
            BodyRegex,
            ParentFolderNameOfLevel,
        }


        public CSVMappingEmailProperties()
        {
        }


        /// <summary>
        /// Maps each of the twelve members to its own ResString label. A value outside the enum,
        /// such as a cast integer, falls to the default branch and yields an empty string instead
        /// of throwing.
        /// </summary>
        public static string GetPropertyDescription(CSVMappingEmailProperties.EmailProperties property)
        {
            switch (property)
            {
                case EmailProperties.SenderAddress:
                    return ResString.LBLSenderAddress;
                case EmailProperties.SenderDomain:
                    return ResString.LBLSenderDomain;
                case EmailProperties.SenderAddressOrDomain:
                    return ResString.LBLSenderAddressOrDomain;
                case EmailProperties.RecipientAddress:
                    return ResString.LBLRecipientAddress;
                case EmailProperties.RecipientDomain:
                    return ResString.LBLRecipientDomain;
                case EmailProperties.RecipientAddressOrDomain:
                    return ResString.LBLRecipientAddressOrDomain;
                case EmailProperties.Subject:
                    return ResString.LBLSubject;
                case EmailProperties.SubjectPart:
                    return ResString.LBLSubjectPart;
                case EmailProperties.SubjectRegex:
                    return ResString.LBLSubjectRegex;
                case EmailProperties.BodyPart:
                    return ResString.LBLBodyPart;
                case EmailProperties.BodyRegex:
                    return ResString.LBLBodyRegex;
                case EmailProperties.ParentFolderNameOfLevel:
                    return ResString.LBLParentFolderNameOfLevel;
                default:
                    return string.Empty;
            }
        }
    }
}
