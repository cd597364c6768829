/*
 * Holds the configuration of a forwarding task as plain get/set properties over fields with
 * defaults. Beyond storage, it offers three kinds of behavior. A one-way migration moves the old
 * filename filter strings into the structured attachment filter and then clears them. A check
 * reports whether any pre-filter criterion is active. A get/set pair keeps the ZIP password only
 * in encrypted form. GetTaskType reports TaskType.Forward.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik;

public class TaskSettingsForward : TaskSettings
{
    private bool _forwardStoredMessage;
    private bool _skipIfNoAttachmentLeft;

    private bool _evaluateLeadingAndTrailingSpaces;

    private bool _extractZipArchives;

    private bool _forceHtmlFormat;

    private bool _removeOriginalMessageText;
    /// <summary>
    /// Every reference-typed field starts non-null, as an empty list, an empty string or a fresh
    /// object, so a new instance can be read without null checks, though the setters accept null.
    /// </summary>
    private List<string> _recipients = new List<string>();
    private string _subjectPrefix = SharedGlobalStrings.WeiterleitenBetreffPraefixDefault;
    private string _additionalText = string.Empty;
    private Guid _emailAccountId = Guid.Empty;
    /// <summary>
    /// These two flags start true; every other bool in this class starts false.
    /// </summary>
    private bool _forwardAttachments = true;
    private bool _restoreOutsourcedAttachments = true;
    private AttachmentFilterSettings _attachmentFilter = new AttachmentFilterSettings();
    private FilterSet _preFilter = new FilterSet();
    private string _filterForFilename = string.Empty;
    private string _filterForFilenameDoesNotContain = string.Empty;
    private string _encryptedZipPassword = string.Empty;
    private PdfConversionOptions _pdfConversion = new PdfConversionOptions();

    public List<string> Recipients
    {
        get => _recipients;
        set => _recipients = value;
    }

    public string SubjectPrefix
    {
        get => _subjectPrefix;
        set => _subjectPrefix = value;
    }

    public string AdditionalText
    {
        get => _additionalText;
        set => _additionalText = value;
    }

    public Guid EmailAccountId
    {
        get => _emailAccountId;
        set => _emailAccountId = value;
    }

    public bool ForwardStoredMessage
    {
        get => _forwardStoredMessage;
        set => _forwardStoredMessage = value;
    }

    public bool ForwardAttachments
    {
        get => _forwardAttachments;
        set => _forwardAttachments = value;
    }

    public bool RestoreOutsourcedAttachments
    {
        get => _restoreOutsourcedAttachments;
        set => _restoreOutsourcedAttachments = value;
    }

    public AttachmentFilterSettings AttachmentFilter
    {
        get => _attachmentFilter;
        set => _attachmentFilter = value;
    }

    public bool SkipIfNoAttachmentLeft
    {
        get => _skipIfNoAttachmentLeft;
        set => _skipIfNoAttachmentLeft = value;
    }

    public FilterSet PreFilter
    {
        get => _preFilter;
        set => _preFilter = value;
    }

    public string FilterForFilename
    {
        get => _filterForFilename;
        set => _filterForFilename = value;
    }

    public string FilterForFilenameDoesNotContain
    {
        get => _filterForFilenameDoesNotContain;
        set => _filterForFilenameDoesNotContain = value;
    }

    public bool EvaluateLeadingAndTrailingSpaces
    {
        get => _evaluateLeadingAndTrailingSpaces;
        set => _evaluateLeadingAndTrailingSpaces = value;
    }

    /// <summary>
    /// One-way migration from the legacy <see cref="FilterForFilename"/> /
    /// <see cref="FilterForFilenameDoesNotContain"/> / <see cref="EvaluateLeadingAndTrailingSpaces"/>
    /// string properties into the structured <see cref="AttachmentFilter"/>.
    /// Idempotent: returns <c>false</c> when there is nothing to migrate.
    /// </summary>
    public bool MigrateLegacyAttachmentFilter()
    {
        // Only the two legacy strings decide whether there is work. If both are empty, the method
        // returns false even when EvaluateLeadingAndTrailingSpaces is true, and that flag stays
        // set.
        if (string.IsNullOrEmpty(FilterForFilename) && string.IsNullOrEmpty(FilterForFilenameDoesNotContain))
        {
            return false;
        }

        // The setter accepts null, so the target is recreated before it is written to.
        if (AttachmentFilter == null)
        {
            AttachmentFilter = new AttachmentFilterSettings();
        }

        // Legacy values are copied only when the structured filter has neither an include nor an
        // exclude name; otherwise the existing structured values win and the legacy ones are
        // dropped. Example: with FilterForFilename "*.pdf", an empty exclude string and an empty
        // structured filter, FilterAttachmentName becomes "*.pdf", the exclude becomes "" and the
        // spaces flag is carried over.
        if (string.IsNullOrEmpty(AttachmentFilter.FilterAttachmentName)
            && string.IsNullOrEmpty(AttachmentFilter.FilterAttachmentNameExclude))
        {
            AttachmentFilter.FilterAttachmentName = FilterForFilename ?? string.Empty;
            AttachmentFilter.FilterAttachmentNameExclude = FilterForFilenameDoesNotContain ?? string.Empty;
            AttachmentFilter.EvaluateLeadingAndTrailingSpaces = EvaluateLeadingAndTrailingSpaces;
        }

        // Clearing happens in both branches, so a second call returns false at the first check.
        FilterForFilename = string.Empty;
        FilterForFilenameDoesNotContain = string.Empty;
        EvaluateLeadingAndTrailingSpaces = false;

        return true;
    }

    /// <summary>
    /// Returns true at the first non-null criterion whose Active is set. A null PreFilter, null
    /// Criteria or a list with no active entry yields false, and null entries are skipped.
    /// </summary>
    public bool GetHasActivePreFilter()
    {
        if (PreFilter?.Criteria == null)
        {
            return false;
        }

        foreach (FilterCriteria c in PreFilter.Criteria)
        {
            if (c != null && c.Active)
            {
                return true;
            }
        }

        return false;
    }

    public bool ExtractZipArchives
    {
        get => _extractZipArchives;
        set => _extractZipArchives = value;
    }

    /// <summary>
    /// Encrypted ZIP password. Empty = no password configured.
    /// </summary>
    public string EncryptedZipPassword
    {
        get => _encryptedZipPassword;
        set => _encryptedZipPassword = value;
    }

    /// <summary>
    /// Returns the decrypted ZIP password; empty if none is set.
    /// </summary>
    public string GetZipPassword()
    {
        return GetZipPassword(PasswordManager.GetEncryptionPassPhrase());
    }

    /// <summary>
    /// Returns the plaintext ZIP password using the supplied pass phrase.
    /// </summary>
    public string GetZipPassword(string passPhrase)
    {
        // An empty stored value returns at once, so no decryption is tried when no password is
        // configured.
        if (string.IsNullOrEmpty(EncryptedZipPassword))
        {
            return string.Empty;
        }

        try
        {
            // When the Decrypt call's out flag asks for a pass phrase update, a non-empty result
            // is encrypted again with the supplied pass phrase and stored. Reading the password
            // can therefore change EncryptedZipPassword.
            string plain = AESEncryption.Decrypt(EncryptedZipPassword, passPhrase, out bool needsPassPhraseUpdate);
            if (needsPassPhraseUpdate && !string.IsNullOrEmpty(plain))
            {
                // Re-encrypt with the current pass phrase.
                EncryptedZipPassword = AESEncryption.Encrypt(plain, passPhrase);
            }

            return plain;
        }
        catch
        {
            // Any exception from decryption or re-encryption is swallowed and reported as an empty
            // password, the same result as having no password at all.
            return string.Empty;
        }
    }

    /// <summary>
    /// Encrypts the supplied ZIP password.
    /// Pass empty or <c>null</c> to clear the stored password.
    /// </summary>
    public void SetZipPassword(string plain)
    {
        SetZipPassword(plain, PasswordManager.GetEncryptionPassPhrase());
    }

    /// <summary>
    /// Encrypts the supplied ZIP password using the supplied pass phrase.
    /// </summary>
    public void SetZipPassword(string plain, string passPhrase)
    {
        // Empty or null input stores an empty string rather than an encrypted empty value, so
        // GetZipPassword then returns empty without decrypting.
        EncryptedZipPassword = string.IsNullOrEmpty(plain)
            ? string.Empty
            : AESEncryption.Encrypt(plain, passPhrase);
    }

    public bool ForceHtmlFormat
    {
        get => _forceHtmlFormat;
        set => _forceHtmlFormat = value;
    }

    public bool RemoveOriginalMessageText
    {
        get => _removeOriginalMessageText;
        set => _removeOriginalMessageText = value;
    }

    public PdfConversionOptions PdfConversion
    {
        get => _pdfConversion;
        set => _pdfConversion = value;
    }

    #region Implementation of TaskSettings

    public override TaskType GetTaskType()
    {
        return TaskType.Forward;
    }
    #endregion
}
