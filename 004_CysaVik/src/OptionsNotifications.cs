/*
 * Holds the SMTP account used for notifications: account type, host, port (25 by default),
 * encryption mode, credentials and sender identity. Password keeps the encrypted form.
 * GetPasswordEncrypted produces that form from plain text and GetPasswordDecrypted reverses it,
 * and both take their key from the same StringHelper.GetFromHash call, so the two calls must stay
 * identical or stored passwords stop decrypting.
 */
namespace CysaVik
{
  public class OptionsNotifications
  {

    public enum AccountTypes
    {
      Standard,
      Custom,
    }

    public enum SMTPEncryptions
    {
      None,
      Auto,
      SslOnConnect,
      StartTls,
      StartTlsWhenAvailable,
    }

		private AccountTypes _AccountType;
		private bool _EnableSSL;
		/// <summary>
		/// Auto is the default mode, and EnableSSL is a separate flag that is not derived from this
		/// value.
		/// </summary>
		private SMTPEncryptions _SMTPEncryption = SMTPEncryptions.Auto;
		private string _Host = string.Empty;
		private int _Port = 25;
		private string _UserName = string.Empty;
		private string _Password = string.Empty;
		private string _SenderName = string.Empty;
		private string _SenderEmailAddress = string.Empty;



		public AccountTypes AccountType
		{
			get { return _AccountType; }
			set { _AccountType = value; }
		}

		public SMTPEncryptions SMTPEncryption
		{
			get { return _SMTPEncryption; }
			set { _SMTPEncryption = value; }
		}

		public string Host
		{
			get { return _Host; }
			set { _Host = value; }
		}

		public int Port
		{
			get { return _Port; }
			set { _Port = value; }
		}

		public bool EnableSSL
		{
			get { return _EnableSSL; }
			set { _EnableSSL = value; }
		}

		public string UserName
		{
			get { return _UserName; }
			set { _UserName = value; }
		}

		public string Password
		{
			get { return _Password; }
			set { _Password = value; }
		}

		public string SenderName
		{
			get { return _SenderName; }
			set { _SenderName = value; }
		}

		public string SenderEmailAddress
		{
			get { return _SenderEmailAddress; }
			set { _SenderEmailAddress = value; }
		}


		public static string GetPasswordEncrypted(string password)
		{
			return AESEncryption.Encrypt(password, StringHelper.GetFromHash(2049789466));
		}

		/// <summary>
		/// A null or empty stored password returns an empty string instead of being passed to
		/// Decrypt.
		/// </summary>
		public string GetPasswordDecrypted()
		{
			if (string.IsNullOrEmpty(Password))
				return string.Empty;

			return AESEncryption.Decrypt(Password, StringHelper.GetFromHash(2049789466));
		}

		/// <summary>
		/// Maps each mode to its display label; for example, SslOnConnect gives "SSL/TLS". A value
		/// outside the declared members returns an empty string.
		/// </summary>
		public static string GetSMTPEncryptionsDescription(SMTPEncryptions smtpEncryption)
		{
			switch (smtpEncryption)
			{
				case SMTPEncryptions.None: return "None";
				case SMTPEncryptions.Auto: return "Auto";
				case SMTPEncryptions.SslOnConnect: return "SSL/TLS";
				case SMTPEncryptions.StartTls: return "STARTTLS";
				case SMTPEncryptions.StartTlsWhenAvailable: return "STARTTLS when available";
			}

			return string.Empty;
		}

		
	}
}
