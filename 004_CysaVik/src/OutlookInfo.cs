/*
 * Captures the running Outlook's version string, its major number and a bitness indicator derived
 * from the product code. Everything is read once, in the constructor. If no instance exists or a
 * call throws, the properties not yet set keep their defaults: null strings and None.
 */
using System;
using System.Linq;

namespace CysaVik
{
    public class OutlookInfo
    {
        private string _version;
        private string _versionNumber;
        private OfficeInstallations _productCodeBitnessIndicator;

        public OutlookInfo()
        {
            if (OutlookProvider.GetOutlookInstance() == null)
                return;
            try
            {
                Version = OutlookProvider.GetOutlookInstance().OutlookApplication.Version;
                // Takes the text before the first dot, so '16.0.5000' gives '16'. A version
                // without a dot yields an empty string.
                VersionNumber = (!string.IsNullOrEmpty(Version) && Version.Contains('.')) ? Version.Split(new char[] { '.' }).First() : string.Empty;
                var productCode = OutlookProvider.GetOutlookInstance().OutlookApplication.ProductCode;
                if (!string.IsNullOrWhiteSpace(productCode))
                {
                    // Splits on each character of the constant and drops empty parts. Only the
                    // fourth element is inspected; with fewer than four elements the indicator
                    // stays at None.
                    var productCodeElements = productCode.Split(Constants.cOpenBraceAmpCloseBrace.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (productCodeElements != null && productCodeElements.Count() >= 4)
                    {
                        if (productCodeElements[3].StartsWith(Constants.cC2R32))
                            ProductCodeBitnessIndicator = OfficeInstallations.C2R_32bit;
                        else if (productCodeElements[3].StartsWith(Constants.cC2R64))
                            ProductCodeBitnessIndicator = OfficeInstallations.C2R_64bit;
                        else
                            ProductCodeBitnessIndicator = OfficeInstallations.None;
                    }
                }
            }
            catch
            {

            }
        }

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public string VersionNumber
        {
            get { return _versionNumber; }
            set { _versionNumber = value; }
        }
        public OfficeInstallations ProductCodeBitnessIndicator
        {
            get { return _productCodeBitnessIndicator; }
            set { _productCodeBitnessIndicator = value; }
        }

        /// <summary>
        /// None is also the field's default, so it covers both an unrecognised prefix and a product
        /// code that was never parsed.
        /// </summary>
        public enum OfficeInstallations
        {
            None=0,
            C2R_32bit=1,
            C2R_64bit=2
        }

    }
}
