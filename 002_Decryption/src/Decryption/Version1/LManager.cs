/*
 * Validates license keys read from files in a folder and counts days of use through the registry.
 * ParseFileContent reads the main key file and tries it first as a short lifetime key, then as a
 * full license key. If the full license is older than the ReleaseDate cutoff, it falls back to an
 * upgrade key file whose product type must match. Each key is hex text decrypted with every
 * identifier in PIdInfo as password, and the identifier whose plaintext starts with itself selects
 * the product. Results land in Valid, LifeTime, Upgradable and the two PLInfo objects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Microsoft.Win32;

namespace Decryption.Version1
{
	/// <summary>
	/// Classe base utilizada para validar as chaves da aplicação.
	/// </summary>
	public abstract class LManager1
	{
		private bool valid = false;
		private bool lifeTime = false;
		private bool upgradable = false;
		private PLInfo fullLInfo = null;
		private PLInfo upgradeLInfo = null;
		private EventHandler<StringEventArgs> onFileRead = null;

		/// <summary>
		/// FullIdInfo supplies passwords for the main key file and UpgradeIdInfo for the upgrade
		/// key file.
		/// </summary>
		protected PIdInfo FullIdInfo = null;
		protected PIdInfo UpgradeIdInfo = null;
		protected DateTime ReleaseDate;

		/// <summary>
		/// Construtor base.
		/// </summary>
		public LManager1()
		{
			Valid = false;
			Upgradable = false;
			LifeTime = false;
			FullIdInfo = new PIdInfo();
			UpgradeIdInfo = new PIdInfo();
			FullLInfo = new PLInfo();
			UpgradeLInfo = new PLInfo();
			// Cutoff fixed at construction time: a license counts as current when its purchase
			// date plus one month reaches it. With a current date of June 15 the cutoff is March
			// 15, so a purchase on February 20 (March 20 after adding a month) passes.
			ReleaseDate = DateTime.Now.AddMonths(-3);
		}

		/// <summary>
		/// Flag utilizada para saber se a chave é válida.
		/// </summary>
		public bool Valid
		{
			get { return valid; }
			set { valid = value; }
		}

		/// <summary>
		/// Flag utilizada para saber se a chave é vitalícia
		/// </summary>
		public bool LifeTime
		{
			get { return lifeTime; }
			set { lifeTime = value; }
		}

		/// <summary>
		/// Set when the full license parsed with a quantity and a purchase date, even if that
		/// license is older than the cutoff.
		/// </summary>
		public bool Upgradable
		{
			get { return upgradable; }
			set { upgradable = value; }
		}

		/// <summary>
		/// Propriedade que contém informações sobre a licença lida do arquivo.
		/// </summary>
		public PLInfo FullLInfo
		{
			get { return fullLInfo; }
			set { fullLInfo = value; }
		}

		public PLInfo UpgradeLInfo
		{
			get { return upgradeLInfo; }
			set { upgradeLInfo = value; }
		}

		public EventHandler<StringEventArgs> OnFileRead
		{
			get { return onFileRead; }
			set { onFileRead = value; }
		}

		/// <summary>
		/// The stored name is hex text and is decrypted by DecodeFileName with a fixed password.
		/// </summary>
		public static string GetFileName()
		{
			return DecodeFileName(LicenseM.GetString(694927387));
		}

		public static string GetUpgradeFileName()
		{
			return DecodeFileName(LicenseM.GetString(694927422));
		}

		/// <summary>
		/// The message is expected as a hex string and is decrypted with the given password.
		/// </summary>
		public static string DecodeMessage(string message, string password)
		{
			return Cryptography.DecryptFromByteArray(Cryptography.GetBytesFromHexString(message),
				password);
		}

		private static string DecodeFileName(string encodedName)
		{
			return Cryptography.DecryptFromByteArray(
				Cryptography.GetBytesFromHexString(encodedName),
				LicenseM.GetString(694927457));
		}

		/// <summary>
		/// Returns an empty string when the file is missing or reading throws, and callers treat
		/// blank content as nothing to parse.
		/// </summary>
		private string ReadFileContent(string filePath)
		{
			string content = string.Empty;

			if (File.Exists(filePath))
			{
				try
				{
					content = File.ReadAllText(filePath);
				}
				catch
				{
				}
			}

			return content;
		}

		public void ParseFileContent(string folderName)
		{
			string filePath = Path.Combine(folderName, GetFileName());
			string content = ReadFileContent(filePath);

			// A blank file leaves all earlier results untouched and fires no OnFileRead.
			if (String.IsNullOrWhiteSpace(content))
			{
				return;
			}

			Valid = false;
			Upgradable = false;
			FullLInfo = new PLInfo();
			UpgradeLInfo = new PLInfo();
			// Lifetime parsing runs first, and the full license is parsed only if it did not
			// already set Valid.
			ParseLifeTimeKey(content);

			if (!Valid)
			{
				ParseLicenseKey(FullIdInfo, FullLInfo, content);

				// Quantity above zero and a set date only occur when ParseLicenseKey read all four
				// decoded lines without error.
				if (FullLInfo.Quantity > 0 && FullLInfo.PurchaseDate > DateTime.MinValue)
				{
					Upgradable = true;

					if (FullLInfo.PurchaseDate.AddMonths(1) >= ReleaseDate)
					{
						Valid = true;
					}
					else
					{
						filePath = Path.Combine(folderName, GetUpgradeFileName());
						content = ReadFileContent(filePath);

						if (string.IsNullOrWhiteSpace(content))
						{
							// A blank upgrade file ends the call without firing OnFileRead,
							// leaving Valid false and Upgradable true.
							return;
						}

						ParseLicenseKey(UpgradeIdInfo, UpgradeLInfo, content);
						// The upgrade key must itself be recent enough and carry the same product
						// type as the full license.
						Valid = UpgradeLInfo.PurchaseDate.AddMonths(1) >= this.ReleaseDate && UpgradeLInfo.LType == this.FullLInfo.LType;
					}
				}
			}

			// Content is the last file read, so on the upgrade path the event carries the upgrade
			// file's text. It also fires when no parse set Valid.
			OnFileRead?.Invoke(this, new StringEventArgs() { Key = content });
		}

		private void ParseLifeTimeKey(string key)
		{
			// Keys longer than 90 characters are skipped here, while ParseLicenseKey skips keys
			// shorter than 90, so only a key of exactly 90 characters goes through both.
			if (key.Length > 90)
				return;

			// LifeTime is cleared only here, so a key longer than 90 characters keeps the previous
			// LifeTime value.
			LifeTime = false;
			string pid = string.Empty;
			byte[] keyBytes = Cryptography.GetBytesFromHexString(key);
			string decoded = string.Empty;

			string lifeTimeText = Cryptography.DecryptFromByteArray(keyBytes,
				FullIdInfo.PID_LifeTime);

			string standardText = Cryptography.DecryptFromByteArray(keyBytes,
				FullIdInfo.PID_Standard);

			string professionalText = Cryptography.DecryptFromByteArray(keyBytes,
				FullIdInfo.PID_Professional);

			string enterpriseText = Cryptography.DecryptFromByteArray(keyBytes,
				FullIdInfo.PID_Enterprise);

			// Identifiers are checked in this order and the first plaintext that begins with its
			// own identifier wins.
			if (lifeTimeText.StartsWith(FullIdInfo.PID_LifeTime))
			{
				pid = FullIdInfo.PID_LifeTime;
				decoded = lifeTimeText;
			}
			else if (standardText.StartsWith(FullIdInfo.PID_Standard))
			{
				pid = FullIdInfo.PID_Standard;
				decoded = standardText;
			}
			else if (professionalText.StartsWith(FullIdInfo.PID_Professional))
			{
				pid = FullIdInfo.PID_Professional;
				decoded = professionalText;
			}
			else if (enterpriseText.StartsWith(FullIdInfo.PID_Enterprise))
			{
				pid = FullIdInfo.PID_Enterprise;
				decoded = enterpriseText;
			}
			else
			{
				return;
			}

			// After the identifier prefix, the remaining text is hex for a second layer encrypted
			// with the same identifier. The key is a lifetime key only when that inner layer
			// decrypts to exactly the identifier.
			decoded = decoded.Remove(0, pid.Length);
			decoded = Cryptography.DecryptFromByteArray(Cryptography.GetBytesFromHexString(decoded), pid);

			if (decoded == pid)
			{
				Valid = true;
				this.LifeTime = true;
			}
		}

		/// <summary>
		/// Fills lInfo in place and returns early, leaving its defaults, when the key is too short
		/// or matches no identifier.
		/// </summary>
		private void ParseLicenseKey(PIdInfo idInfo, PLInfo lInfo, string key)
		{
			if (key.Length < 90)
				return;

			string pid = string.Empty;
			byte[] keyBytes = Cryptography.GetBytesFromHexString(key);
			string decoded = string.Empty;

			string standardText = Cryptography.DecryptFromByteArray(keyBytes, idInfo.PID_Standard);

			string professionalText = Cryptography.DecryptFromByteArray(keyBytes, idInfo.PID_Professional);

			string siteText = Cryptography.DecryptFromByteArray(keyBytes, idInfo.PID_Site);

			string enterpriseText = Cryptography.DecryptFromByteArray(keyBytes, idInfo.PID_Enterprise);

			string users5Text = Cryptography.DecryptFromByteArray(keyBytes, idInfo.PID_Users_5);

			string users10Text = Cryptography.DecryptFromByteArray(keyBytes, idInfo.PID_Users_10);

			string users15Text = Cryptography.DecryptFromByteArray(keyBytes, idInfo.PID_Users_15);

			string users20Text = Cryptography.DecryptFromByteArray(keyBytes, idInfo.PID_Users_20);

			string users25Text = Cryptography.DecryptFromByteArray(keyBytes, idInfo.PID_Users_25);

			string users100Text = Cryptography.DecryptFromByteArray(keyBytes, idInfo.PID_Users_100);

			if (standardText.StartsWith(idInfo.PID_Standard))
			{
				pid = idInfo.PID_Standard;
				decoded = standardText;
				// LType is assigned as soon as the identifier matches, so it stays set even if the
				// inner payload is later rejected.
				lInfo.LType = PIDType.Standard;
			}
			else if (professionalText.StartsWith(idInfo.PID_Professional))
			{
				pid = idInfo.PID_Professional;
				decoded = professionalText;
				lInfo.LType = PIDType.Professional;
			}
			else if (siteText.StartsWith(idInfo.PID_Site))
			{
				pid = idInfo.PID_Site;
				decoded = siteText;
				lInfo.LType = PIDType.Site;
			}
			else if (enterpriseText.StartsWith(idInfo.PID_Enterprise))
			{
				pid = idInfo.PID_Enterprise;
				decoded = enterpriseText;
				lInfo.LType = PIDType.Enterprise;
			}
			else if (users5Text.StartsWith(idInfo.PID_Users_5))
			{
				pid = idInfo.PID_Users_5;
				decoded = users5Text;
				lInfo.LType = PIDType.Users_5;
			}
			else if (users10Text.StartsWith(idInfo.PID_Users_10))
			{
				pid = idInfo.PID_Users_10;
				decoded = users10Text;
				lInfo.LType = PIDType.Users_10;
			}
			else if (users15Text.StartsWith(idInfo.PID_Users_15))
			{
				pid = idInfo.PID_Users_15;
				decoded = users15Text;
				lInfo.LType = PIDType.Users_15;
			}
			else if (users20Text.StartsWith(idInfo.PID_Users_20))
			{
				pid = idInfo.PID_Users_20;
				decoded = users20Text;
				lInfo.LType = PIDType.Users_20;
			}
			else if (users25Text.StartsWith(idInfo.PID_Users_25))
			{
				pid = idInfo.PID_Users_25;
				decoded = users25Text;
				lInfo.LType = PIDType.Users_25;
			}
			else if (users100Text.StartsWith(idInfo.PID_Users_100))
			{
				pid = idInfo.PID_Users_100;
				decoded = users100Text;
				lInfo.LType = PIDType.Users_100;
			}
			else
			{
				return;
			}

			decoded = decoded.Remove(0, pid.Length);
			decoded = Cryptography.DecryptFromByteArray(Cryptography.GetBytesFromHexString(decoded), pid);

			// The inner text must split into exactly four lines: the first is ignored, then
			// registered name, purchase date and quantity.
			string[] lines = decoded.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

			if (lines.Length != 4)
				return;

			try
			{
				lInfo.RegName = lines[1];
				// The date is parsed with a culture named by a LicenseM string rather than the
				// machine's culture.
				lInfo.PurchaseDate = Convert.ToDateTime(lines[2], new System.Globalization.CultureInfo(LicenseM.GetString(694927475)));
				lInfo.Quantity = int.Parse(lines[3]);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Método que retorna a quantidade de dias usados pela aplicação.
		/// </summary>
		/// <param name="appName">Nome da aplicação a ser usado como chave para obter os dias usados no Registro.</param>
		/// <param name="alternativeDate">Data alternativa; a mais antiga entre ela e a data registrada é usada como início.</param>
		/// <param name="useHKCU">Indicativo se deve utilizar o HKEY_CURRENT_USER ou o HKEY_LOCAL_MACHINE</param>
		/// <returns>Retorna a quantidade de dias usados pela aplicação e armazenado no registro.</returns>
		public int GetDaysUsed(string appName, DateTime alternativeDate, bool useHKCU = true)
		{
			string registryKey = string.Empty;

			// The flag only selects which registry path prefix from LicenseM is joined with
			// appName.
			if (useHKCU)
			{
				registryKey = LicenseM.GetString(694927487) + appName;
			}
			else
			{
				registryKey = LicenseM.GetString(694927536) + appName;
			}

			string valueName = LicenseM.GetString(694927592);
			string storedValue = (string)Registry.GetValue(registryKey, valueName, null);
			string dateFormat = LicenseM.GetString(694927622);

			// On first use the current time is written in the stored date format as Base64 of its
			// UTF-8 bytes, so the next lines decode what was just written.
			if (string.IsNullOrEmpty(storedValue))
			{
				storedValue = DateTime.Now.ToString(dateFormat);

				storedValue = Convert.ToBase64String(
				   Encoding.UTF8.GetBytes(storedValue));

				Registry.SetValue(registryKey,
							valueName,
							storedValue,
							RegistryValueKind.String);
			}

			storedValue = Encoding.UTF8.GetString(Convert.FromBase64String(storedValue));

			// Parsing uses the invariant culture and the exact stored format, so text in any other
			// shape falls through to the default.
			if (DateTime.TryParseExact(storedValue, dateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime firstUseDate))
			{
				if (firstUseDate < DateTime.Now)
				{
					// The earlier of the two dates is the start: with a first use 10 days ago and
					// alternativeDate 30 days ago, the result is 30. Days counts whole days only.
					DateTime startDate = firstUseDate < alternativeDate ? firstUseDate : alternativeDate;
					return (DateTime.Now - startDate).Days;
				}
			}

			// Returned when the stored text does not parse or the recorded first use is not in the
			// past.
			return 1000;
		}
	}

	/// <summary>
	/// Informações de identificação para uma específica aplicação.
	/// </summary>
	public class PIdInfo
	{
		/// <summary>
		/// Each identifier serves both as a decryption password and as the plaintext prefix that
		/// marks a match in the parse methods.
		/// </summary>
		public string PID_LifeTime = LicenseM.GetString(694927637);
		public string PID_Standard = LicenseM.GetString(694927637);
		public string PID_Professional = LicenseM.GetString(694927637);
		public string PID_Site = LicenseM.GetString(694927637);
		public string PID_Enterprise = LicenseM.GetString(694927637);
		public string PID_Users_5 = LicenseM.GetString(694927637);
		public string PID_Users_10 = LicenseM.GetString(694927637);
		public string PID_Users_15 = LicenseM.GetString(694927637);
		public string PID_Users_20 = LicenseM.GetString(694927637);
		public string PID_Users_25 = LicenseM.GetString(694927637);
		public string PID_Users_100 = LicenseM.GetString(694927637);
	}

	/// <summary>
	/// Informações de uma específica licença para a aplicação.
	/// </summary>
	public class PLInfo
	{
		public PIDType LType;
		/// <summary>
		/// MinValue and a zero Quantity mark a license that was not fully parsed, and
		/// ParseFileContent checks for them.
		/// </summary>
		public DateTime PurchaseDate = DateTime.MinValue;
		public string RegName = string.Empty;
		public int Quantity = 0;
	}

	public class StringEventArgs : EventArgs
	{
		/// <summary>
		/// Holds the raw text of the key file last read by ParseFileContent.
		/// </summary>
		public string Key { get; set; }
	}
}
