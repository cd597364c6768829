/*
 * Works out the storage path a mail or attachment would get, for preview purposes. GetPreviewPath
 * fills a MailWrapper from the preview data, lets StorageOptionsSplitter pick individual option
 * sets from it, and hands the first set to GetFilePath. If there is no such set, it hands over the
 * original options instead. GetFilePath fills its own wrapper the same way, resolves content
 * placeholders, asks StorageManager for the folder and the file name, and normalizes the
 * delimiters. Along the way it may throw when a required destination folder is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using AEPShared.TaskData;
using Newtonsoft.Json;
using s2industries.ZUGFeRD;

namespace CysaVik
{
	public class StoragePreviewProvider
	{
		public StoragePreviewProvider()
		{

		}
		/// <summary>
		/// Returns the path built from the first individual option set; more than one matching set
		/// adds a marker segment to that path.
		/// </summary>
		public static string GetPreviewPath(StorageOptions storageOptions, string fileExtension, PreviewMailData previewData)
		{
			MailWrapper tMailData = new MailWrapper(previewData);
			
			// Mail objects use the caller's extension; attachments take it from the attachment
			// name, e.g. ".pdf" for "invoice.pdf".
			if (storageOptions.ObjectType == StorageOptions.StorageObjectType.mail)
			{
				tMailData.FileExtension = fileExtension;
			}
			else
			{
				tMailData.FileExtension = Path.GetExtension(previewData.AttachmentName);
			}

			// A blank attachment name, subject or body leaves the wrapper's own value in place;
			// otherwise special characters are stripped for path use, while the raw subject and
			// body are kept alongside.
			if (!string.IsNullOrWhiteSpace(previewData.AttachmentName))
			{
				var tFileNameWithoutExtension = Path.GetFileNameWithoutExtension(previewData.AttachmentName);
                tFileNameWithoutExtension = MailWrapper.GetPropertyWithoutSpecialCharacters(tFileNameWithoutExtension);
                tMailData.FileName = tFileNameWithoutExtension;
			}

            if (!string.IsNullOrWhiteSpace(previewData.Subject))
            {
                tMailData.RawSubject = previewData.Subject;
                tMailData.Subject = MailWrapper.GetPropertyWithoutSpecialCharacters(previewData.Subject);
			}
			if (!string.IsNullOrWhiteSpace(previewData.MessageText))
			{
				tMailData.RawBody = previewData.MessageText;
				tMailData.Body = MailWrapper.GetPropertyWithoutSpecialCharacters(previewData.MessageText);
			}

			// The splitter receives the filled wrapper, so its choice can depend on subject, body
			// or file name.
			var tIndividualStorageOptions = StorageOptionsSplitter.GetIndividualStorageOptions(storageOptions, tMailData);
			if (!tIndividualStorageOptions.Any())
			{
				return GetFilePath(storageOptions, fileExtension, previewData);
			}

			// With two or more matching sets the result is the first set's path followed by
			// backslash, interpreter error text, backslash.
			var tAdditionalPath = tIndividualStorageOptions.Count > 1 ? Constants.cPathDelimiterBackward + StorageOptions.cInterpreterErrorText + Constants.cPathDelimiterBackward : string.Empty;
			return GetFilePath(tIndividualStorageOptions.First(), fileExtension, previewData) + tAdditionalPath;
		}
		/// <summary>
		/// Builds the complete path for one option set; unresolvable content extraction rules yield
		/// a path under the error directory instead of an exception.
		/// </summary>
		private static string GetFilePath(StorageOptions tStorageOptions, string cFileExtension, PreviewMailData previewData)
		{
			string cFileName = string.Empty;

			MailWrapper tMailData = new MailWrapper(previewData);

			if (tStorageOptions.ObjectType == StorageOptions.StorageObjectType.mail)
			{
				tMailData.FileExtension = cFileExtension;
			}
			else
			{
				tMailData.FileExtension = Path.GetExtension(previewData.AttachmentName);
			}

			if (!string.IsNullOrWhiteSpace(previewData.AttachmentName))
			{
				var tFileNameWithoutExtension = Path.GetFileNameWithoutExtension(previewData.AttachmentName);
                tFileNameWithoutExtension = MailWrapper.GetPropertyWithoutSpecialCharacters(tFileNameWithoutExtension);
                tMailData.FileName = tFileNameWithoutExtension;
			}

            if (!string.IsNullOrWhiteSpace(previewData.Subject))
            {
                tMailData.RawSubject = previewData.Subject;
                tMailData.Subject = MailWrapper.GetPropertyWithoutSpecialCharacters(previewData.Subject);
			}
			if (!string.IsNullOrWhiteSpace(previewData.MessageText))
			{
				tMailData.RawBody = previewData.MessageText;
				tMailData.Body = MailWrapper.GetPropertyWithoutSpecialCharacters(previewData.MessageText);
			}

			List<(string key, string value)> tReplacements;
			string tErrorPath;

			// On failure the result is backslash, error directory, backslash, then the path
			// reported by the placeholder lookup.
			if (!ContentPlaceholders.TryGetContentPlaceholders(tStorageOptions.FileContentExtractionRules, out tReplacements, out tErrorPath))
			{
				return Constants.cPathDelimiterBackward + Constants.cErrorDir + Constants.cPathDelimiterBackward + tErrorPath;
			}

			var tFilePath = StorageManager.GetFolderPath(tStorageOptions, tMailData, tReplacements);
			// Runs before the file name is built, so a missing required folder stops the method
			// through an exception.
			CheckDestFolderNotExistingAndExecFinishActivity(tFilePath, tStorageOptions.DestinationFolderMustExist, tStorageOptions.ProcessStatusIfDestinationFolderNotExists);

			var tFileNameTemp = StorageManager.GetFileName(tStorageOptions, tMailData, tReplacements);

			if (!string.IsNullOrWhiteSpace(tFilePath))
			{
				try
				{
					// A path beginning with a forward slash gets a trailing one, so the file name
					// lands inside that folder.
					if (tFilePath.StartsWith(Constants.cPathDelimiterForward) && !tFilePath.EndsWith(Constants.cPathDelimiterForward))
					{
						tFilePath += Constants.cPathDelimiterForward;
					}

					// A path starting with a letter gets a colon when it is only a drive letter
					// ("C" becomes "C:"), otherwise a trailing backslash.
					if (char.IsLetter(tFilePath[0]) && (!tFilePath.EndsWith(Constants.cPathDelimiterBackward)))
					{
						if (tFilePath.Length == 1)
						{
							tFilePath += Constants.cColon;
						}
						else
						{
							tFilePath += Constants.cPathDelimiterBackward;
						}
					}

					cFileName = Path.Combine(tFilePath, tFileNameTemp);
					// Both slash kinds become the escaped backslash constant; repeated delimiters
					// are collapsed further down.
					cFileName = cFileName.Replace(Constants.cPathDelimiterForward, Constants.cPathDelimiterBackwardEscaped);
					cFileName = cFileName.Replace(Constants.cPathDelimiterBackward, Constants.cPathDelimiterBackwardEscaped);
				}
				catch (Exception tExc)
				{
					// The error is logged, then rethrown with the attempted folder and file name
					// in the message.
					ErrorLog.Instance.Add(new ErrorLogItem(tExc, string.Empty));

					if (!tFilePath.EndsWith(Constants.cPathDelimiterBackward))
					{
						tFilePath += Constants.cPathDelimiterBackward;
					}
					throw new Exception("Falscher Dateiname Path für Dateiname erstellt: " + tFilePath + tFileNameTemp + "(in der Task: " + Environment.NewLine + Environment.NewLine);
				}
			}

			// Only mail objects get the wrapper's extension appended here.
			if (tStorageOptions.ObjectType == StorageOptions.StorageObjectType.mail && !string.IsNullOrEmpty(cFileName) && !cFileName.StartsWith("Falscher Dateiname"))
			{
				cFileName += tMailData.FileExtension;
			}
			// clean up multiple backslashes unti only one is there

			cFileName = StorageManager.GetPathWithCleanedUpDelimiters(cFileName);

			return cFileName;
		}
		/// <summary>
		/// Throws only when the folder must exist and is missing: Error status raises
		/// ErrorDestDirNotFoundException, NoMatch raises NoMatchDestDirNotFoundException, and any
		/// other status returns silently.
		/// </summary>
		private static void CheckDestFolderNotExistingAndExecFinishActivity(string cFolderPath, bool cDestinationFolderMustExist, TaskProcessStatus cProcessStatusIfTargetFolderNotExists)
		{
			if (cDestinationFolderMustExist)
			{
				if (!Directory.Exists(cFolderPath))
				{
					switch (cProcessStatusIfTargetFolderNotExists)
					{
						case TaskProcessStatus.Error:
							throw new ErrorDestDirNotFoundException("Ziel-Verzeichnis wurde nicht gefunden: " + Constants.cMaskIa + cFolderPath);
						default:
							{
								if (cProcessStatusIfTargetFolderNotExists == TaskProcessStatus.NoMatch)
								{
									throw new NoMatchDestDirNotFoundException("Ziel-Verzeichnis wurde nicht gefunden: " + Constants.cMaskIa + cFolderPath);
								}
							}

							break;
					}
				}
			}
		}
	}
}
