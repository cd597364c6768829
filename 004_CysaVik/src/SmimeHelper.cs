using Rebex.Mail;
using Rebex.Security.Cryptography.Pkcs;
using Rebex.Security.Certificates;

namespace CysaVik;

/// <summary>
/// Ergebnis einer S/MIME-Verarbeitung.
/// </summary>
public class SmimeProcessResult
{
    public bool WasSigned { get; set; }
    public bool WasEncrypted { get; set; }
    public bool WasDecrypted { get; set; }
    public bool SignatureRemoved { get; set; }
    public MailSignatureValidity SignatureValidity { get; set; }
    public string ErrorMessage { get; set; } = string.Empty;
    public bool Success => string.IsNullOrEmpty(ErrorMessage);
}

/// <summary>
/// Hilfsklasse für S/MIME-Verarbeitung mit Rebex.
/// </summary>
public class SmimeHelper
{
    /// <summary>
    /// Verarbeitet eine S/MIME-Nachricht: Entschlüsselt und entfernt Signatur.
    /// </summary>
    public static SmimeProcessResult Process(MailMessage message)
    {
        SmimeProcessResult result = new()
        {
            WasSigned = message.IsSigned,
            WasEncrypted = message.IsEncrypted
        };

        try
        {
            // 1. Entschlüsseln falls verschlüsselt
            if (message.IsEncrypted)
            {
                if (message.CanDecrypt)
                {
                    // Decryption must run before the signature check, because an encrypted message
                    // may hide an inner signature that only shows afterwards.
                    message.Decrypt();
                    result.WasDecrypted = true;

                    // Nach Entschlüsselung ist die signierte Nachricht sichtbar
                    if (message.IsSigned && !result.WasSigned)
                    {
                        // WasSigned is widened here, since before decryption IsSigned reflected
                        // only the outer envelope.
                        result.WasSigned = true;
                    }
                }
                else
                {
                    // Without a certificate holding the private key the method returns early and
                    // the signature is never checked or removed.
                    result.ErrorMessage = SharedGlobalStrings.Smime_ZertifikatMitPrivatemSchluesselNichtGefunden;
                    return result;
                }
            }

            // 2. Signatur prüfen und entfernen
            if (message.IsSigned)
            {
                // Validity is recorded before RemoveSignature, because once the signature is
                // removed it can no longer be checked.
                result.SignatureValidity = message.ValidateSignature();

                // The signature is removed even when validation fails; callers must read
                // SignatureValidity to tell a good signature from a bad one.
                message.RemoveSignature();
                result.SignatureRemoved = true;
            }
        }
        catch (Exception ex)
        {
            // Prefers the inner exception message so the error reported is the root cause; Success
            // turns false whenever this is set.
            result.ErrorMessage = (ex.InnerException ?? ex).Message;
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        return result;
    }

    /// <summary>
    /// Verarbeitet eine S/MIME-Nachricht mit speziellem CertificateFinder.
    /// </summary>
    public static SmimeProcessResult Process(MailMessage message, ICertificateFinder? certificateFinder)
    {
        // A null finder keeps the message's current finder rather than clearing it.
        if (certificateFinder is not null)
            message.CertificateFinder = certificateFinder;
        return Process(message);
    }

    /// <summary>
    /// Signiert eine Nachricht mit dem angegebenen Zertifikat.
    /// </summary>
    public static void Sign(MailMessage message, Certificate signerCertificate)
    {
        message.Sign(signerCertificate);
    }

    /// <summary>
    /// Verschlüsselt eine Nachricht für die angegebenen Empfänger.
    /// </summary>
    public static void Encrypt(MailMessage message, params Certificate[] recipientCertificates)
    {
        message.Encrypt(recipientCertificates);
    }

    /// <summary>
    /// Signiert und verschlüsselt eine Nachricht.
    /// </summary>
    public static void SignAndEncrypt(MailMessage message, Certificate signerCertificate, params Certificate[] recipientCertificates)
    {
        // Signing comes before encrypting so the signature ends up inside the encrypted envelope.
        message.Sign(signerCertificate);
        message.Encrypt(recipientCertificates);
    }

    /// <summary>
    /// Prüft ob eine Nachricht signiert ist.
    /// </summary>
    public static bool IsSigned(MailMessage message)
    {
        return message.IsSigned;
    }

    /// <summary>
    /// Prüft ob eine Nachricht verschlüsselt ist.
    /// </summary>
    public static bool IsEncrypted(MailMessage message)
    {
        return message.IsEncrypted;
    }

    /// <summary>
    /// Prüft ob für eine verschlüsselte Nachricht ein Zertifikat zum Entschlüsseln verfügbar ist.
    /// </summary>
    public static bool CanDecrypt(MailMessage message)
    {
        // Checks IsEncrypted first, so an unencrypted message always yields false.
        return message.IsEncrypted && message.CanDecrypt;
    }

    /// <summary>
    /// Erstellt einen CertificateFinder mit den angegebenen Zertifikaten.
    /// </summary>
    public static ICertificateFinder CreateCertificateFinder(params Certificate[] certificates)
    {
        CertificateChain[] chains = new CertificateChain[certificates.Length];
        for (int i = 0; i < certificates.Length; i++)
        {
            // Builds one chain per certificate; an empty array gives a finder with no chains.
            chains[i] = CertificateChain.BuildFrom(certificates[i]);
        }
        return CertificateFinder.CreateFinder(chains);
    }
}
