using System;
using System.Collections.Generic;

namespace CysaVik;

/// <summary>
/// Repraesentiert eine bei einem Ordner-Discovery-Lauf neu entdeckte E-Mail, die noch
/// eine Kategorisierung braucht, bevor sie weiterverarbeitet werden kann.
/// </summary>
public class DiscoveredEmail
{
   /// <summary>
   /// Leerer Konstruktor.
   /// </summary>
   public DiscoveredEmail ()
   {
   }

   /// <summary>
   /// Metadaten der entdeckten E-Mail.
   /// </summary>
   public EmailMessageInfo? MessageInfo
   {
      get;
      set;
   }

   /// <summary>
   /// E-Mail-Konto-ID, zu dem die E-Mail gehoert.
   /// </summary>
   public Guid EmailAccountId { get; set; }

   /// <summary>
   /// E-Mail-Konto-Anzeigename.
   /// </summary>
   public string EmailAccountDisplayName { get; set; } = string.Empty;

   /// <summary>
   /// Ordnerpfad der entdeckten E-Mail.
   /// </summary>
   public string FolderPath { get; set; } = string.Empty;

   /// <summary>
   /// Alternative Schreibweisen des Ordnerpfads fuer den Abgleich mit bestehenden Konfigurationseintraegen.
   /// </summary>
   public List<string>? FolderPathAliases { get; set; }

   /// <summary>
   /// Trennzeichen der Ordnerhierarchie.
   /// </summary>
   public string? FolderDelimiter { get; set; }

   /// <summary>
   /// Zeitpunkt der Erkennung.
   /// </summary>
   public DateTime DetectedDate { get; set; } = DateTime.UtcNow;

   /// <summary>
   /// Kompakte String-Repraesentation mit Konto, Ordnerpfad und Betreff.
   /// </summary>
   /// <returns>Formatierter String mit Konto-Name, Ordnerpfad und Betreff.</returns>
   public override string ToString ()
   {
      // With a null MessageInfo the subject part is empty, but both separators are still written,
      // giving a stable three-part layout. DetectedDate, by contrast, defaults to UTC at
      // construction, not to local time.
      return $"{EmailAccountDisplayName} | {FolderPath} | {MessageInfo?.Subject}";
   }
}
