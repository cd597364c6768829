using System;

namespace CysaVik;

/// <summary>
/// Zentrale Ablage fuer Diagnose- und Debug-Meldungen.
///
/// Das eigentliche Sink haengt der jeweilige Host ueber <see cref="Writer"/> an.
///
/// Schreibfehler an der Senke werden verschluckt und aendern den Programmablauf nicht.
/// </summary>
public static class DiagnosticsLog
{
   /// <summary>
   /// Delegat, der Diagnosezeilen entgegennimmt. <c>null</c> = verwerfen/noch nicht verdrahtet.
   /// </summary>
   public static Action<string>? Writer { get; set; }

   /// <summary>
   /// Gibt eine Diagnosezeile an die Senke weiter. Fehler bei der Ausgabe werden verschluckt –
   /// sie duerfen den Programmablauf nicht beeinflussen.
   /// </summary>
   public static void WriteLine (string message)
   {
      // Exceptions thrown by the host-supplied sink are swallowed, so a faulty diagnostic output
      // can never change how the caller proceeds.
      try
      {
         // A null Writer means no sink is attached yet, and the message is dropped without any
         // error.
         Writer?.Invoke(message);
      }
      catch
      {
         // Fehler der Diagnosesenke werden bewusst nicht weitergemeldet.
      }
   }

   /// <summary>
   /// Einheitlicher Hinweis, wenn der Diensthost als lokales System statt als
   /// spezifischer Dienst-Account laeuft.
   /// </summary>
   /// <param name="isSystem">True, wenn der Dienst als LocalSystem konfiguriert ist.</param>
   /// <returns>
   /// Die Warnung, sofern <paramref name="isSystem"/> true ist;
   /// andernfalls <c>null</c>.
   /// </returns>
   public static string? GetLocalSystemWarning (bool isSystem)
   {
      // Returning null rather than an empty string lets callers skip any output when the service
      // does not run as LocalSystem.
      if (!isSystem)
      {
         return null;
      }

      return SharedGlobalStrings.DienstLaeuftAlsLokalesSystem;
   }
}
