using CysaVik;

namespace AutomaticEmailProcessor.Services
{
    /// <summary>
    /// Zentrale Operation zum Abbrechen einer Wiedervorlage für ein einzelnes
    /// Profil innerhalb einer E-Mail:
    ///  - Profil-ID aus ProfileIdsForDelayedProcessing entfernen
    ///  - ProcessedItem (P) für genau diesen Vorgang entfernen
    ///  - lokalen EmailInfo-Eintrag aktualisieren bzw. entfernen
    ///  - Abbruch-Marker schreiben
    /// Keine UI-Abhängigkeiten.
    /// </summary>
    public static class PostponementCanceler
    {
        /// <param name="emailInfoId">Id des EmailInfo-Satzes / Log-Eintrag.</param>
        /// <param name="profileId">Id des Profils, dessen Wiedervorlage abgebrochen wird.</param>
        public static void Cancel(int emailInfoId, int profileId)
        {
            EmailInfo emailInfo;
            if (LocalEmailInfos.Instance.TryGetEmailInfo(emailInfoId, out emailInfo))
            {
                // The list may be null, so the removal is skipped then; only postponed items of
                // this one profile are dropped, items of other profiles stay.
                emailInfo.ProfileIdsForDelayedProcessing?.Remove(profileId);
                emailInfo.ProcessedItems.RemoveAll(p =>
                    p.ProfileId == profileId &&
                    p.ProcessType == ProcessedItem.ItemProcessType.Postponed);
                // An entry with no processed items left is removed locally instead of being stored
                // empty.
                if (emailInfo.ProcessedItems.Count > 0)
                    LocalEmailInfos.Instance.AddOrUpdate(emailInfo);
                else
                    LocalEmailInfos.Instance.Remove(emailInfoId);
            }
            // The marker is written even when no local entry exists, so the cancellation still
            // reaches wherever the marker is read.
            PostponementCancellationWriter.Instance.WriteCancellation(emailInfoId, profileId);
        }
    }
}
