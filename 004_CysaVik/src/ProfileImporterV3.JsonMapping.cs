/*
 * Maps JSON objects from an imported profile into attachment-filter, ZIP, file-copy and
 * confirmation settings, and decrypts a stored ZIP password. Each mapper reads keys through the
 * string lookup and replaces missing values with defaults: an empty string, false, or a fallback
 * operator string. Operator and enum strings become enum members through chained equality checks,
 * and an unmatched string falls to the last member in the chain. Nested filter objects are built
 * only when they are present and their operator differs from the "off" string. ZIP passwords pass
 * through DecryptV3ZipPassword before SetPassword, and file-copy exception rules are built by
 * BuildFilterSet with the caller's additionalFolders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace CysaVik
{
    public partial class ProfileImporterV3
    {
        #region JSON to Model Mapping Methods

        /// <summary>
        /// Konvertiert JSON in AttachmentFilterSettings
        /// </summary>
        private AttachmentFilterSettings GetAttachmentFilterSettingsFromJson(JObject json)
        {
            // Missing or null keys become an empty string or false, so these flat fields never
            // hold null.
            var settings = new AttachmentFilterSettings
            {
                FilterAttachmentName = json.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638167)) ?? string.Empty,
                FilterAttachmentNameExclude = json.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638188)) ?? string.Empty,
                FilterFileExtension = json.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458644538)) ?? string.Empty,
                FilterFileExtensionExclude = json.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458644566)) ?? string.Empty,
                EvaluateLeadingAndTrailingSpaces = json.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638120)) ?? false
            };

            // Dateigröße Filter
            var fileSize = json[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458644589)] as JObject;
            // The "as JObject" cast gives null when the key is missing or holds a non-object, such
            // as an array or scalar, and the whole size block is then skipped.
            if (fileSize != null)
            {
                // The fallback is the same string that the next line compares against, so a
                // missing operator counts as "off" and no FileSizeFilter is created.
                string sizeOperator = fileSize.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637433)) ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637386);
                if (sizeOperator != dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637386))
                {
                    // An unrecognised operator string still creates a filter, but with Operator
                    // set to None.
                    settings.FilterFileSize = new FileSizeFilter
                    {
                        Operator = sizeOperator == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637520) ? FileSizeFilter.FileSizeOperator.LowerThan :
                                  sizeOperator == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637558) ? FileSizeFilter.FileSizeOperator.GreaterThan :
                                  sizeOperator == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637568) ? FileSizeFilter.FileSizeOperator.Between :
                                  FileSizeFilter.FileSizeOperator.None
                    };

                    // Each bound is optional, and a missing bound leaves Value1 and Unit1 at
                    // whatever FileSizeFilter sets by default.
                    var value1Obj = fileSize[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637502)] as JObject;
                    if (value1Obj != null)
                    {
                        // A null or missing number becomes 0.
                        settings.FilterFileSize.Value1 = value1Obj.Value<double?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637643)) ?? 0;
                        // The unit string may be null here, and MapFileSizeUnit receives it
                        // unchanged.
                        settings.FilterFileSize.Unit1 = MapFileSizeUnit(value1Obj.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458644604)));
                    }

                    // The second bound uses the same value and unit lookups as the first; only the
                    // parent key differs.
                    var value2Obj = fileSize[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637507)] as JObject;
                    if (value2Obj != null)
                    {
                        settings.FilterFileSize.Value2 = value2Obj.Value<double?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637643)) ?? 0;
                        settings.FilterFileSize.Unit2 = MapFileSizeUnit(value2Obj.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458644604)));
                    }
                }
            }

            // Bildbreite Filter
            var imageWidth = json[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458644615)] as JObject;
            if (imageWidth != null)
            {
                // The width filter uses the same operator gate as the size filter: a missing
                // operator falls back to the "off" string and is skipped.
                string widthOperator = imageWidth.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637433)) ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637386);
                if (widthOperator != dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637386))
                {
                    // The whole nested object, operator included, goes to MapNumberFilter, which
                    // does the actual operator and value mapping.
                    settings.FilterImageWidth = MapNumberFilter(imageWidth);
                }
            }

            // Bildhöhe Filter
            var imageHeight = json[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458644624)] as JObject;
            if (imageHeight != null)
            {
                string heightOperator = imageHeight.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637433)) ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637386);
                if (heightOperator != dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637386))
                {
                    // The height filter is gated and mapped the same way as the width filter.
                    settings.FilterImageHeight = MapNumberFilter(imageHeight);
                }
            }

            // E-Rechnung Typ Filter
            var eInvoiceType = json[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637422)] as JObject;
            if (eInvoiceType != null)
            {
                // Here the gating value is read from the nested object under the same lookup as
                // its parent key, with the same "off" fallback as the other filters.
                string eInvoiceOperator = eInvoiceType.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637422)) ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637386);
                if (eInvoiceOperator != dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637386))
                {
                    // Two recognised type strings map to ZUGFeRD or XRechnung, and anything else
                    // maps to Any. The operator has its own fallback string, and only an exact
                    // match with one specific string gives DoesNotContain. Every other value, the
                    // fallback included, gives Contains.
                    settings.FilterEInvoiceType = new FilterEInvoiceSettings
                    {
                        Type = eInvoiceOperator == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699985) ? FilterEInvoiceSettings.EInvoiceType.ZUGFeRD :
                               eInvoiceOperator == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700007) ? FilterEInvoiceSettings.EInvoiceType.XRechnung :
                               FilterEInvoiceSettings.EInvoiceType.Any,
                        Operator = (eInvoiceType.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637433)) ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637448)) == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637471) ? FilterEInvoiceSettings.EInvoiceOperator.DoesNotContain : FilterEInvoiceSettings.EInvoiceOperator.Contains
                    };
                }
            }

            return settings;
        }

        /// <summary>
        /// Entschlüsselt ZIP-Passwort (v3-Stil).
        /// </summary>
        public static string DecryptV3ZipPassword(string value)
        {
            // A null input becomes an empty string, so SetPassword never receives null from this
            // path.
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            // Any failure returns the input unchanged, so plain or unrecognised values pass
            // through as they are. Failures include invalid Base64 and a padding check that fails
            // after decryption with the wrong data.
            try
            {
                byte[] array = Convert.FromBase64String(value);
                // The expected layout is a 32-byte salt, a 32-byte IV and ciphertext in whole
                // 32-byte blocks. For example, 128 bytes leaves 64 bytes of ciphertext, which is
                // two blocks, and is decrypted. 100 bytes leaves 36, which is not a multiple of
                // 32, so the input is returned unchanged.
                if (array.Length < 96 || (array.Length - 64) % 32 != 0)
                {
                    return value;
                }
                // The three slices together cover the whole array without overlap.
                byte[] salt = array.AsSpan(0, 32).ToArray();
                byte[] iv = array.AsSpan(32, 32).ToArray();
                byte[] cipherTextBytes = array.AsSpan(64).ToArray();
                // PBKDF2 with SHA-1 and 1000 iterations derives a 32-byte, 256-bit key from the
                // looked-up passphrase and the embedded salt.
                byte[] key = new Rfc2898DeriveBytes(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642511), salt, 1000, HashAlgorithmName.SHA1).GetBytes(32);
                // This is Rijndael with a 256-bit block, not AES, which fixes the block at 128
                // bits. That is why the IV is 32 bytes. The cipher runs in CBC mode with PKCS7
                // padding.
                PaddedBufferedBlockCipher cipher = new PaddedBufferedBlockCipher(new CbcBlockCipher(new RijndaelEngine(256)), new Pkcs7Padding());
                // Passing false initialises the cipher for decryption.
                cipher.Init(false, new ParametersWithIV(new KeyParameter(key), iv));
                // GetOutputSize is only an upper bound. The real plaintext length comes from
                // ProcessBytes plus DoFinal, which strips the padding, so only the first length
                // bytes are decoded as UTF-8.
                byte[] output = new byte[cipher.GetOutputSize(cipherTextBytes.Length)];
                int length = cipher.ProcessBytes(cipherTextBytes, 0, cipherTextBytes.Length, output, 0);
                length += cipher.DoFinal(output, length);
                return Encoding.UTF8.GetString(output, 0, length);
            }
            catch
            {
                return value;
            }
        }

        /// <summary>
        /// Konvertiert JSON in ZipOptions
        /// </summary>
        private ZipOptions GetZipOptionsFromJson(JObject json)
        {
            // ZipArchiveNameToUse becomes DynamicName only on an exact match with one string. A
            // missing key first falls back to a default string, which is then compared the same
            // way, and any other value gives OriginalName.
            var options = new ZipOptions
            {
                UnpackZipArchives = json.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642548)) ?? false,
                PrintZipArchives = json.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642572)) ?? false,
                FilterForFilename = json.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642587)) ?? string.Empty,
                FilterForFilenameDNC = json.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642611)) ?? string.Empty,
                EvaluateLeadingAndTrailingSpaces = json.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638120)) ?? false,
                StoreZipArchive = json.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642646)) ?? false,
                IncludeNameOfZipArchive = json.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642668)) ?? false,
                ExtractFilesToSubFolder = json.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642690)) ?? false,
                ExtractFilesOnly = json.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642720)) ?? false,
                ZipArchiveNameToUse = (json.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642751)) ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642769)) == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642796) ? ZipOptions.ZipArchiveNames.DynamicName : ZipOptions.ZipArchiveNames.OriginalName
            };
            // A missing password key becomes an empty string, which DecryptV3ZipPassword returns
            // as an empty string.
            options.SetPassword(DecryptV3ZipPassword(json.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458720643)) ?? string.Empty));

            return options;
        }

        /// <summary>
        /// Konvertiert JSON in FileCopyOptions
        /// </summary>
        private FileCopyOptions GetFileCopyOptionsFromJson(JObject json, List<string> additionalFolders)
        {
            var options = new FileCopyOptions
            {
                Active = json.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642814)) ?? false
            };

            // A missing value falls back to a default string before the comparisons. Any string
            // that matches none of the three cases becomes ReportAsError.
            string missingFolder = json.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642831)) ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642851);
            options.MissingFolder = missingFolder == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642879) ? FileCopyOptions.MissingFolderHandling.Create :
                                     missingFolder == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642892) ? FileCopyOptions.MissingFolderHandling.TryCreate :
                                     missingFolder == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642908) ? FileCopyOptions.MissingFolderHandling.Ignore :
                                     FileCopyOptions.MissingFolderHandling.ReportAsError;

            // The fallback is the same lookup as the AddDateAndTimeProcessed comparison. A missing
            // key therefore yields AddDateAndTimeProcessed, while an unknown string yields
            // AddNumber.
            string fileExists = json.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642913)) ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645356);
            options.FileExistsAction = fileExists == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645296) ? FileExistsAction.Overwrite :
                                        fileExists == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645312) ? FileExistsAction.Skip :
                                        fileExists == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645333) ? FileExistsAction.AddDateProcessed :
                                        fileExists == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645356) ? FileExistsAction.AddDateAndTimeProcessed :
                                        FileExistsAction.AddNumber;

            // The destinations are read only when the key holds a JSON array; any other token type
            // is ignored.
            if (json[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642936)] is JArray array)
            {
                foreach (JToken item in array)
                {
                    // Null and empty entries are dropped, but duplicates and entries made only of
                    // spaces are kept as they are.
                    string destination = item.Value<string>() ?? string.Empty;
                    if (!string.IsNullOrEmpty(destination))
                    {
                        options.Destinations.Add(destination);
                    }
                }
            }

            // ExceptionRules is assigned only when an exceptions object is present, and
            // additionalFolders is passed straight to BuildFilterSet.
            if (json[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458641931)] is JObject exceptions)
            {
                options.ExceptionRules = BuildFilterSet(exceptions, additionalFolders);
            }

            return options;
        }

        /// <summary>
        /// Konvertiert JSON in TaskSettingsConfirm
        /// </summary>
        private TaskSettingsConfirm GetTaskSettingsConfirmFromJson(JObject json)
        {
            // A missing, null or false activation flag returns null instead of an inactive object,
            // so callers must handle null.
            if (!(json.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732506)) ?? false))
            {
                return null;
            }

            // An object is returned only on the active path, which is why Active is always set to
            // true here.
            return new TaskSettingsConfirm
            {
                Active = true,
                UrlPrefix = json.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458641952)) ?? string.Empty,
                MandatoryPartOfResult = json.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458640398)) ?? string.Empty
            };
        }
        #endregion
    }
}
