using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    /// <summary>
    /// Value type keyed on Address alone: Equals and GetHashCode ignore Name and Type, so two
    /// recipients with the same address but different names or roles count as duplicates in sets
    /// and dictionaries.
    /// </summary>
    public class EmailAddress
    {
        /// <summary>
        /// Backing fields start empty and the setters turn null into empty, so Name and Address
        /// never return null.
        /// </summary>
        private string _name   = string.Empty;
        private string _address = string.Empty;
        private RecipientType _type = RecipientType.To;

        public EmailAddress() { }

        public EmailAddress(string address)
            : this(string.Empty, address) { }

        public EmailAddress(string name, string address)
        {
            Name    = name;
            Address = address;
        }

        public string Name
        {
            get { return _name ?? string.Empty; }
            set { _name = value ?? string.Empty; }
        }

        public string Address
        {
            get { return _address ?? string.Empty; }
            set { _address = value ?? string.Empty; }
        }

        public RecipientType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Returns a zero-based order index for the <see cref="RecipientType"/>
        /// (To = 0, CC = 1, BCC = 2, any other type = 3), used to build a stable sort key.
        /// </summary>
        public int GetRecipientTypeOrderIndex()
        {
            // Unknown or future RecipientType values all sort last with index 3 rather than
            // throwing.
            switch (Type)
            {
                case RecipientType.To:  return 0;
                case RecipientType.CC:  return 1;
                case RecipientType.BCC: return 2;
                default:                return 3;
            }
        }

        /// <summary>
        /// Gibt die Domain-Komponente einer E-Mail-Adresse zurück (alles
        /// hinter dem @), oder einen leeren String wenn die Adresse leer
        /// ist oder kein @ enthält.
        /// </summary>
        public string GetDomain()
        {
            // Splits at the first '@', so "a@b@c" yields domain "b@c"; an address ending in '@'
            // yields an empty domain.
            if (!string.IsNullOrEmpty(Address) && Address.Contains('@'))
            {
                return Address.Substring(Address.IndexOf('@') + 1);
            }
            return string.Empty;
        }

        /// <summary>
        /// Gibt die Domain-Komponente einer E-Mail-Adresse ohne die
        /// Top-Level-Domain zurück, wenn die Domain genau einen Punkt
        /// enthält (zB "example.de" => "example"). Bei mehreren Punkten
        /// wird die Domain unverändert geliefert, bei leerer Domain ein
        /// Leerstring.
        /// </summary>
        public string GetDomainWithoutTLD()
        {
            string domain = GetDomain();
            if (string.IsNullOrWhiteSpace(domain))
            {
                return string.Empty;
            }

            // Only the single-dot case is trimmed: "example.de" gives "example", while
            // "mail.example.co.uk" is returned whole.
            int dotCount = domain.Count(c => c == '.');
            if (dotCount == 1)
            {
                return domain.Substring(0, domain.IndexOf('.'));
            }

            return domain;
        }

        /// <summary>
        /// Gibt den lokalen Teil (vor dem @) einer E-Mail-Adresse zurück,
        /// oder einen leeren String wenn die Adresse leer ist oder kein @
        /// enthält.
        /// </summary>
        public string GetUsername()
        {
            if (!string.IsNullOrEmpty(Address) && Address.Contains('@'))
            {
                // A leading '@' gives an empty username, which makes GetUsernameInitials return
                // empty too.
                return Address.Substring(0, Address.IndexOf('@'));
            }
            return string.Empty;
        }

        /// <summary>
        /// Bildet aus dem Klarnamen ein Kuerzel aus den grossgeschriebenen
        /// Anfangsbuchstaben der einzelnen Namensteile, z. B. "Max van Muster"
        /// => "MVM". Liefert einen leeren String, wenn kein Anzeigename
        /// gesetzt ist.
        /// </summary>
        public string GetNameInitials()
        {
            return BuildInitials(Name, ' ');
        }

        /// <summary>
        /// Bildet aus dem lokalen Teil (vor dem @) analog zu
        /// <see cref="GetNameInitials"/> ein Kuerzel, z. B.
        /// "max.mustermann@..." => "MM". Liefert einen leeren String,
        /// wenn keine E-Mail-Adresse gesetzt ist.
        /// </summary>
        public string GetUsernameInitials()
        {
            return BuildInitials(GetUsername(), '.');
        }

        private static string BuildInitials(string source, char separator)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                return string.Empty;
            }

            // Only the first character of each part is upper-cased, so "anna  maria" gives "AM";
            // splitting on one separator means "max_mustermann" gives "M".
            List<string> parts = source
                .Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Trim())
                .Where(p => !string.IsNullOrEmpty(p))
                .Select(p => p.First().ToString().ToUpper())
                .ToList();

            return string.Join(string.Empty, parts);
        }

        public override string ToString()
        {
            // Whitespace-only values count as missing, so a blank Name falls back to the bare
            // address.
            if (!string.IsNullOrWhiteSpace(Name) && !string.IsNullOrWhiteSpace(Address))
            {
                return "" + Name + " <" + Address + ">";
            }
            if (!string.IsNullOrWhiteSpace(Address))
            {
                return Address;
            }
            return Name;
        }

        /// <summary>
        /// Comparison ignores case across the whole address, local part included, matching the
        /// lower-cased hash below.
        /// </summary>
        public override bool Equals(object obj)
        {
            EmailAddress other = obj as EmailAddress;
            return other != null
                && string.Equals(Address, other.Address, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            // Hash uses the invariant lower case to stay consistent with the case-insensitive
            // Equals.
            return (Address ?? string.Empty).ToLowerInvariant().GetHashCode();
        }
    }
}
