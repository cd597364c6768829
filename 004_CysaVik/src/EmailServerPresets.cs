/*
 * Maps an email address to a preset that holds its provider's incoming and outgoing server
 * settings and a setup hint. A fixed array of presets is declared first. A static dictionary,
 * built from that array when the type initializes, keys every listed domain to its preset.
 * FindByEmailAddress takes the text after the last '@' and normalizes it. It then tries an exact
 * dictionary hit, and otherwise scans the array for a listed domain that the input ends with after
 * a dot, returning the first such preset in array order or null. All exposes the same array, in
 * declaration order, to callers that want to list every preset.
 */
using System;
using System.Collections.Generic;

namespace CysaVik
{
	/// <summary>
	/// Holds no state besides the two static readonly fields, both filled once during type
	/// initialization; no member writes to them afterwards, so lookups only read the array and the
	/// dictionary.
	/// </summary>
	public static class EmailServerPresets
	{
		/// <summary>
		/// Array order matters: the suffix fallback in FindByEmailAddress returns the first
		/// matching entry, and All hands the entries out in this order. Several entries share a
		/// ProviderName but list different domains and sometimes different hosts, so each is a
		/// separate lookup target. An entry may omit Pop3Server, SmtpSecurity, Hint or even every
		/// server field, leaving those properties at whatever EmailServerPreset gives them when
		/// unset; callers therefore cannot assume every field is filled. In the entries shown, each
		/// one with SmtpPort 587 sets SmtpSecurity to StartTLS, while the 465 entries leave
		/// SmtpSecurity unset.
		/// </summary>
		private static readonly EmailServerPreset[] presets = new EmailServerPreset[]
		{
			new EmailServerPreset{ ProviderName = "Microsoft 365 / Hotmail / Live", Domains = new string[] { "outlook.com", "hotmail.com", "live.com", "msn.com", "hotmail.de", "hotmail.fr", "hotmail.it", "hotmail.es" }, ImapServer = "outlook.office365.com", Pop3Server = "outlook.office365.com", SmtpServer = "smtp-mail.outlook.com", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS, Hint = EmailServerPresetHint.EnableImapFirst },
			new EmailServerPreset{ ProviderName = "Microsoft 365 / Hotmail / Live", Domains = new string[] { "hotmail.co.uk", "hotmail.ca", "hotmail.co.jp", "hotmail.com.br", "hotmail.be", "hotmail.com.ar" }, ImapServer = "outlook.office365.com", Pop3Server = "outlook.office365.com", SmtpServer = "smtp-mail.outlook.com", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS, Hint = EmailServerPresetHint.EnableImapFirst },
			new EmailServerPreset{ ProviderName = "Yahoo AU", Domains = new string[] { "yahoo.com.au" }, ImapServer = "imap.mail.yahoo.com", Pop3Server = "pop.mail.yahoo.com", SmtpServer = "smtp.mail.yahoo.com", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS, Hint = EmailServerPresetHint.EnableImapFirst },
			new EmailServerPreset{ ProviderName = "Google Workspace (Gmail)", Domains = new string[] { "gmail.com","googlemail.com"}, ImapServer = "imap.gmail.com", Pop3Server = "pop.gmail.com", SmtpServer = "smtp.gmail.com", SmtpPort = 465, Hint = EmailServerPresetHint.AppPasswordRequired },
			new EmailServerPreset{ ProviderName = "ProtonMail", Domains = new string[] { "proton.me", "protonmail.ch" }, ImapServer = "127.0.0.1", Pop3Server = "127.0.0.1", SmtpServer = "127.0.0.1", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS, Hint = EmailServerPresetHint.EnableImapFirst },
			new EmailServerPreset{ ProviderName = "web.de", Domains = new string[] { "web.de" }, ImapServer = "imap.web.de", SmtpServer = "smtp.web.de", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS },
			new EmailServerPreset{ ProviderName = "Mail.de", Domains = new string[] { "mail.de", "icqmail.com", "vip.de", "beauty-mail.de", "lovemail.de","mailinator.de" }, ImapServer = "mail.de", Pop3Server = "mail.de", SmtpServer = "mail.de", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS },
			new EmailServerPreset{ ProviderName = "earthlink.net", Domains = new string[] { "earthlink.net" }, ImapServer = "imapserver.earthlink.net", Pop3Server = "pop.earthlink.net", SmtpServer = "smtpauthserver.earthlink.net", SmtpPort = 465 },
			new EmailServerPreset{ ProviderName = "UNIFI", Domains = new string[] { "streamyx.com", "unifi.com" }, ImapServer = "mail.streamyx.com", Pop3Server = "mail.streamyx.com", SmtpServer = "mail.streamyx.com", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS },
			new EmailServerPreset{ ProviderName = "Libero", Domains = new string[] { "libero.it", "iol.it" }, ImapServer = "imapmail.libero.it", SmtpServer = "mail.libero.it", SmtpPort = 465 },
			new EmailServerPreset{ ProviderName = "T-Online", Domains = new string[] { "t-online.de" }, ImapServer = "secureimap.t-online.de", SmtpServer = "securesmtp.t-online.de", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS, Hint = EmailServerPresetHint.SeparateLoginName },
			new EmailServerPreset{ ProviderName = "1&1", Domains = new string[] { "1and1.com", "moment.at" }, ImapServer = "imap.1and1.com", Pop3Server = "pop.1and1.com", SmtpServer = "smtp.1and1.com", SmtpPort = 465, Hint = EmailServerPresetHint.AppPasswordRequired },
			new EmailServerPreset{ ProviderName = "Mail.com", Domains = new string[] { "8x8.al", "AELive.com", "AmericaMail.com", "Comic.com", "DisRoot.com", "HorrorMail.com", "Invitationmail.com", "MyJetMail.com", "Net4Service.com", "Netcourrier.com" }, ImapServer = "imap.mail.com", Pop3Server = "pop.mail.com", SmtpServer = "smtp.mail.com", SmtpPort = 465, Hint = EmailServerPresetHint.AppPasswordRequired },
			new EmailServerPreset{ ProviderName = "Mail.bg", Domains = new string[] { "mail.bg", "omegahost.bg" }, ImapServer = "smtp.mail.bg", Pop3Server = "smtp.mail.bg", SmtpServer = "smtp.mail.bg", SmtpPort = 465, Hint = EmailServerPresetHint.AppPasswordRequired },
			new EmailServerPreset{ ProviderName = "Interia", Domains = new string[] { "interia.com", "interia.eu", "spoko.pl" }, ImapServer = "imap.poczta.interia.pl", SmtpServer = "smtp.poczta.interia.pl", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS, Hint = EmailServerPresetHint.AppPasswordRequired },
			new EmailServerPreset{ ProviderName = "GMX", Domains = new string[] { "gmx.net", "gmx.from" }, ImapServer = "imap.gmx.net", Pop3Server = "pop.gmx.net", SmtpServer = "mail.gmx.net", SmtpPort = 465, Hint = EmailServerPresetHint.EnableImapFirst },
			new EmailServerPreset{ ProviderName = "GMX", Domains = new string[] { "gmx.de", "gmx.ch" }, ImapServer = "imap.gmx.net", Pop3Server = "pop.gmx.net", SmtpServer = "mail.gmx.net", SmtpPort = 465, Hint = EmailServerPresetHint.EnableImapFirst },

			new EmailServerPreset { ProviderName = "Zoho Mail", Domains = new string[] { "zoho.com", "zoho.eu", "zoho.in", "zohomail.in", "zohomail.com.au", "zohomail.jp", "zohomail.com","androidmail.com","developermail.com", "terra.it", "net4human.it", "computermagic.it", "dnenews.it", "linuxgateway.it", "scimetrix.it", "toolsnet.it", "traveliurope.it", "uonet.it" }, Hint =  EmailServerPresetHint.UseMicrosoft365 },
			new EmailServerPreset{ ProviderName = "APA IT", Domains = new string[] { "24adress.at", "243.at" }, ImapServer = "mail.apa-it.at", Pop3Server = "mail.apa-it.at", SmtpServer = "smtprelay.apa-it.at", SmtpPort = 465 },
			new EmailServerPreset{ ProviderName = "Zoho Mail", Domains = new string[] { "interlix.de" }, ImapServer = "imap.zohoportal.com", Pop3Server = "pop.zohoportal.com", SmtpServer = "smtp.zohoportal.com", SmtpPort = 465 },
			new EmailServerPreset{ ProviderName = "Zoho Mail Ltd", Domains = new string[] { "zoho.vn" }, ImapServer = "imap.zoho.vn", Pop3Server = "pop.zoho.vn", SmtpServer = "smtp.zoho.vn", SmtpPort = 465 },
			new EmailServerPreset{ ProviderName = "Freenet", Domains = new string[] { "freenet.de", "germanymail.com" }, ImapServer = "mx.freenet.de", Pop3Server = "mx.freenet.de", SmtpServer = "mx.freenet.de", SmtpPort = 465 },
			new EmailServerPreset{ ProviderName = "APA IT", Domains = new string[] { "apa-it.at", "24taste.at", "24client.at" }, ImapServer = "mail.apa-it.at", Pop3Server = "mail.apa-it.at", SmtpServer = "smtprelay.apa-it.at", SmtpPort = 465 },
			new EmailServerPreset{ ProviderName = "Verizon", Domains = new string[] { "verizon.net" }, ImapServer = "incoming.verizon.net", Pop3Server = "incoming.verizon.net", SmtpServer = "outgoing.verizon.net", SmtpPort = 465 },
			new EmailServerPreset{ ProviderName = "Mail.kz", Domains = new string[] { "mail.kz" }, ImapServer = "imap.mail.kz", Pop3Server = "pop.mail.kz", SmtpServer = "smtp.mail.kz", SmtpPort = 465 },
			new EmailServerPreset{ ProviderName = "Live.at", Domains = new string[] { "live.at" }, ImapServer = "imap.live.at", Pop3Server = "pop.live.at", SmtpServer = "smtp.live.at", SmtpPort = 465 },
			new EmailServerPreset{ ProviderName = "Tiscali", Domains = new string[] { "tiscalimail.it" }, ImapServer = "imap.tiscalimail.it", Pop3Server = "pop.tiscalimail.it", SmtpServer = "smtp.tiscalimail.it", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS },
			new EmailServerPreset{ ProviderName = "Spray.se", Domains = new string[] { "spray.se" }, ImapServer = "mail.telia.com", Pop3Server = "mail.telia.com", SmtpServer = "smtp.telia.com", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS, Hint = EmailServerPresetHint.AppPasswordRequired },
			new EmailServerPreset{ ProviderName = "327114", Domains = new string[] { "327114.com" }, ImapServer = "mail.327114.com", Pop3Server = "mail.327114.com", SmtpServer = "smtp.327114.com", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS },
			new EmailServerPreset{ ProviderName = "BT Internet", Domains = new string[] { "btinternet.com", "btopenworld.com" }, ImapServer = "mail.btinternet.com", Pop3Server = "pop3.btopenworld.com", SmtpServer = "mm.btinternet.com", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS },
			new EmailServerPreset{ ProviderName = "SAPO", Domains = new string[] { "sapo.pt" }, ImapServer = "imap.sapo.pt", Pop3Server = "pop.sapo.pt", SmtpServer = "sapo.pt", SmtpPort = 465, Hint = EmailServerPresetHint.EnableImapFirst },
			new EmailServerPreset{ ProviderName = "Yahoo", Domains = new string[] { "yahoo.com", "yahoo.de", "yahoo.it", "yahoo.fr" }, ImapServer = "imap.mail.yahoo.com", Pop3Server = "pop.mail.yahoo.com", SmtpServer = "smtp.mail.yahoo.com", SmtpPort = 465, Hint = EmailServerPresetHint.EnableImapFirst },
			new EmailServerPreset{ ProviderName = "ProtonMail", Domains = new string[] { "protonmail.com", "pm.me" }, ImapServer = "127.0.0.1", Pop3Server = "127.0.0.1", SmtpServer = "127.0.0.1", SmtpPort = 465, Hint = EmailServerPresetHint.EnableImapFirst },
			new EmailServerPreset{ ProviderName = "firemail.de", Domains = new string[] { "firemail.de" }, ImapServer = "mail.firemail.de", Pop3Server = "mail.firemail.de", SmtpServer = "mail.firemail.de", SmtpPort = 465, Hint = EmailServerPresetHint.EnableImapFirst },
			new EmailServerPreset{ ProviderName = "Tiscali/X-net", Domains = new string[] { "tiscali.it", "tiscali.co.uk", "tiscali.dk", "tiscali.cz" }, ImapServer = "imap.tiscali.it", Pop3Server = "pop.tiscali.it", SmtpServer = "smtp.tiscali.it", SmtpPort = 465 },
			new EmailServerPreset{ ProviderName = "Yahoo UK", Domains = new string[] { "yahoo.co.uk" }, ImapServer = "imap.mail.yahoo.com", Pop3Server = "pop.mail.yahoo.com", SmtpServer = "smtp.mail.yahoo.com", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS, Hint = EmailServerPresetHint.EnableImapFirst },
			new EmailServerPreset{ ProviderName = "ABV", Domains = new string[] { "abv.bg" }, ImapServer = "abv.bg", Pop3Server = "abv.bg", SmtpServer = "bg1.lb.abv.bg", SmtpPort = 465 },
			new EmailServerPreset{ ProviderName = "1&1", Domains = new string[] { "1und1.de", "online.de", "logic.de", "homepage.ag" }, ImapServer = "imap.1und1.de", Pop3Server = "pop.1und1.de", SmtpServer = "smtp.1und1.de", SmtpPort = 465, Hint = EmailServerPresetHint.AppPasswordRequired },
			new EmailServerPreset{ ProviderName = "Mail.com", Domains = new string[] { "Procrastinators.com", "ShowBizMail.com", "SoldierMail.com" }, ImapServer = "imap.mail.com", Pop3Server = "pop.mail.com", SmtpServer = "smtp.mail.com", SmtpPort = 465, Hint = EmailServerPresetHint.AppPasswordRequired },
			new EmailServerPreset{ ProviderName = "GMX", Domains = new string[] { "gmx.us", "gmx.at" }, ImapServer = "imap.gmx.com", Pop3Server = "pop.gmx.com", SmtpServer = "mail.gmx.com", SmtpPort = 465, Hint = EmailServerPresetHint.AppPasswordRequired },
			new EmailServerPreset{ ProviderName = "Orange", Domains = new string[] { "orange.fr" }, ImapServer = "imap.orange.fr", Pop3Server = "pop.orange.fr", SmtpServer = "smtp.orange.fr", SmtpPort = 465, Hint = EmailServerPresetHint.AppPasswordRequired },
			new EmailServerPreset{ ProviderName = "Portugalmail", Domains = new string[] { "portugalmail.pt" }, ImapServer = "imap.portugalmail.pt", Pop3Server = "imap.portugalmail.pt", SmtpServer = "smtp.portugalmail.pt", SmtpPort = 465, Hint = EmailServerPresetHint.AppPasswordRequired },
			new EmailServerPreset{ ProviderName = "Cableonda", Domains = new string[] { "cableonda.net" }, ImapServer = "imap.cableonda.net", Pop3Server = "imap.cableonda.net", SmtpServer = "smtp.cableonda.net", SmtpPort = 465, Hint = EmailServerPresetHint.AppPasswordRequired },
			new EmailServerPreset{ ProviderName = "Conexcol", Domains = new string[] { "conexcol.com" }, ImapServer = "imap.conexcol.com", Pop3Server = "imap.conexcol.com", SmtpServer = "smtp.conexcol.com", SmtpPort = 465, Hint = EmailServerPresetHint.EnableImapFirst },
			new EmailServerPreset{ ProviderName = "Pavlonda", Domains = new string[] { "pavlonda.net" }, ImapServer = "imap.pavlonda.net", Pop3Server = "pop.pavlonda.net", SmtpServer = "smtp.pavlonda.net", SmtpPort = 465, Hint = EmailServerPresetHint.EnableImapFirst },
			new EmailServerPreset{ ProviderName = "Skynet BE", Domains = new string[] { "skynet.be", "belgacom.net" }, ImapServer = "mail.skynet.be", Pop3Server = "mail.skynet.be", SmtpServer = "mail.skynet.be", SmtpPort = 465, Hint = EmailServerPresetHint.AppPasswordRequired },
			new EmailServerPreset{ ProviderName = "W3.cz", Domains = new string[] { "w3.cz" }, ImapServer = "imap.w3.cz", Pop3Server = "pop.w3.cz", SmtpServer = "smtp.w3.cz", SmtpPort = 465, Hint = EmailServerPresetHint.AppPasswordRequired },
			new EmailServerPreset{ ProviderName = "Torrenting", Domains = new string[] { "torrenting.net" }, ImapServer = "mail.torrenting.net", Pop3Server = "mail.torrenting.net", SmtpServer = "mail.torrenting.net", SmtpPort = 465 },
			new EmailServerPreset{ ProviderName = "OhToo.net", Domains = new string[] { "ohtoo.net" }, ImapServer = "mail.ohtoo.net", Pop3Server = "mail.ohtoo.net", SmtpServer = "mail.ohtoo.net", SmtpPort = 465 },
			new EmailServerPreset{ ProviderName = "Mail4weather", Domains = new string[] { "mail4weather.net" }, ImapServer = "mail.mail4weather.net", Pop3Server = "mail.mail4weather.net", SmtpServer = "mail.mail4weather.net", SmtpPort = 465 },
			new EmailServerPreset{ ProviderName = "Mail.com", Domains = new string[] { "SweetXXX.de", "TownPost.com", "WorldMail.com" }, ImapServer = "imap.mail.com", Pop3Server = "pop.mail.com", SmtpServer = "smtp.mail.com", SmtpPort = 465 },
			new EmailServerPreset{ ProviderName = "Axarnet", Domains = new string[] { "axarnet.com" }, ImapServer = "sac201.servenet.es", Pop3Server = "sac201.servenet.es", SmtpServer = "sac201.servenet.es", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS, Hint = EmailServerPresetHint.EnableImapFirst },
			new EmailServerPreset{ ProviderName = "Argentina.com", Domains = new string[] { "argentina.com" }, ImapServer = "imap.mail.com", Pop3Server = "pop.mail.com", SmtpServer = "smtp.mail.com", SmtpPort = 465, Hint = EmailServerPresetHint.AppPasswordRequired },
			new EmailServerPreset{ ProviderName = "Net.hr", Domains = new string[] { "net.hr", "moj.net", "profinet.hr", "pro-linux.hr", "zg.hinet.hr" }, ImapServer = "mail.net.hr", Pop3Server = "mail.net.hr", SmtpServer = "mail.net.hr", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS },
			new EmailServerPreset{ ProviderName = "NewMail.ca", Domains = new string[] { "newmail.ca" }, ImapServer = "imap.mail.com", Pop3Server = "pop.mail.com", SmtpServer = "smtp.mail.com", SmtpPort = 465, Hint = EmailServerPresetHint.AppPasswordRequired },
			new EmailServerPreset{ ProviderName = "Bell Canada", Domains = new string[] { "bell.net" }, ImapServer = "mail1.bell.net", Pop3Server = "mail1.bell.net", SmtpServer = "mail1.bell.net", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS },
			new EmailServerPreset{ ProviderName = "Virgilio", Domains = new string[] { "virgilio.it" }, ImapServer = "imaps.virgilio.it", SmtpServer = "sndmts.atlantia.it", SmtpPort = 587, SmtpSecurity = SecurityMode.StartTLS }
		};

		/// <summary>
		/// Must stay below presets: static field initializers run in textual order, so if this line
		/// came first BuildDomainIndex would loop over a still-null array, and the resulting
		/// exception would surface as a TypeInitializationException on first use of the class.
		/// </summary>
		private static readonly Dictionary<string, EmailServerPreset> byDomain = BuildDomainIndex();

		/// <summary>
		/// Returns null for a null or blank address, an address with no '@' or nothing after the
		/// last '@', and a domain that normalizes to empty; otherwise it returns the preset listing
		/// that exact domain, else the first preset listing a parent domain of it, else null.
		/// </summary>
		public static EmailServerPreset FindByEmailAddress(string emailAddress)
		{
			if (string.IsNullOrWhiteSpace(emailAddress))
			{
				return null;
			}

			int lastAt = emailAddress.LastIndexOf('@');
			// Rejecting an '@' in the last position covers "user@", where the substring below
			// would be empty; a negative index means the address has no '@' at all.
			if (lastAt < 0 || lastAt == emailAddress.Length - 1)
			{
				return null;
			}

			string domain = emailAddress.Substring(lastAt + 1).Trim().TrimEnd('.').ToLowerInvariant();
			// Reached when the part after '@' was only spaces or dots, as in "user@ ." or
			// "user@...": trimming leaves nothing, and an empty key must not reach the lookup or
			// the suffix test.
			if (domain.Length == 0)
			{
				return null;
			}

			EmailServerPreset exact;
			// Fast path for domains listed verbatim. The dictionary's comparer also ignores case,
			// although the domain is already lowercase here.
			if (byDomain.TryGetValue(domain, out exact))
			{
				return exact;
			}

			// Fallback for subdomains of a listed domain, such as "eu.mail.gmail.com". It is a
			// linear scan over every domain of every preset. If the input ends with domains from
			// two presets, the earlier array entry wins, so moving entries can change which preset
			// a subdomain gets.
			foreach (EmailServerPreset preset in presets)
			{
				foreach (string presetDomain in preset.Domains)
				{
					// The leading dot restricts matches to whole labels: "notgmail.com" does not
					// end with ".gmail.com" and falls through, while "x.gmail.com" does. A bare
					// "gmail.com" never reaches here because the exact lookup already returned it.
					// The comparison is ordinal, character for character against the domain
					// exactly as written in the preset.
					if (domain.EndsWith("." + presetDomain, StringComparison.Ordinal))
					{
						return preset;
					}
				}
			}

			// No exact or parent-domain match: there is no default preset, so callers must handle
			// null as an unknown provider.
			return null;
		}

		/// <summary>
		/// Returns the backing array itself, typed as a read-only list, so entries come out in
		/// declaration order and are the same preset objects that FindByEmailAddress returns.
		/// </summary>
		public static IReadOnlyList<EmailServerPreset> All
		{
			get
			{
				return presets;
			}
		}

		/// <summary>
		/// Runs once from the byDomain initializer and produces one key for each distinct listed
		/// domain. If a domain is listed under two presets, the assignment below keeps the later
		/// preset and throws nothing, unlike Dictionary.Add, which would throw on the duplicate.
		/// </summary>
		private static Dictionary<string, EmailServerPreset> BuildDomainIndex()
		{
			// OrdinalIgnoreCase lets mixed-case listed domains such as "AELive.com" or
			// "SoldierMail.com" match the lowercased input "aelive.com" or "soldiermail.com" on
			// the exact path.
			var index = new Dictionary<string, EmailServerPreset>(StringComparer.OrdinalIgnoreCase);
			foreach (EmailServerPreset preset in presets)
			{
				foreach (string domain in preset.Domains)
				{
					// Indexer assignment overwrites any earlier entry for the same key, so for a
					// repeated domain the exact lookup follows the last array entry, while the
					// suffix scan for its subdomains follows the first.
					index[domain] = preset;
				}
			}
			// The finished index is assigned to the readonly byDomain field and never changes
			// afterwards; adding a domain means adding it to a preset in the array, not to this
			// dictionary.
			return index;
		}
	}
}
