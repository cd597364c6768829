/*
 * Runs a subsequent processing pass over the profiles carried in the IPC data, sending them to a
 * Redemption-based or plain MAPI processor according to the Outlook option. Execution managers run
 * afterwards when execution options exist.
 */
using System.Linq;

namespace CysaVik {
    public class PostProcessor {

        #region Constructor

        public PostProcessor(IPCData ipcData, bool testMode) {
            // Passing the Subsequent type marks this as a follow-up pass rather than the first
            // one.
            this.ProcessData = new ProcessData(ipcData, testMode, ProcessedItem.ItemProcessType.Subsequent);
        }

        #endregion Constructor

        #region Private variables

        private ProcessData ProcessData;

        #endregion Private variables

        #region Public methods

        public void ProcessItems() {
            // Discard Profiles with active Postponements if this PostProcessing is part of a Postponement catch-up
            if (this.ProcessData.CatchUpInfo.IgnoreProfilesWithActivePostponements) {
                // Reassigning Profiles means the empty check and the chosen processor below see
                // only the remaining profiles.
                this.ProcessData.Profiles = this.ProcessData.Profiles.Where(profile => !profile.General.Postponement.PostponeProcessing)
                    .ToList();
            }

            if (this.ProcessData.Profiles.Any()) {
                if (Options.Instance.Outlook.UseRedemption) {
                    // Redemption
                    new PostProcessorRDO(this.ProcessData).ProcessItems();
                } else {
                    // MAPI without Redemption
                    new PostProcessorO(this.ProcessData).ProcessItems();
                }

                if (this.ProcessData.ExecutionOptionsByProfileName.Any()) {
                    this.ProcessData.SubsequentlyRunExecutionManagers();
                }
            }

            // The flag is set even when no profiles remained, so completion is reported in that
            // case too.
            if (!this.ProcessData.TestMode) {
                // Report to main process that this process is finished
                this.ProcessData.IPCData.PostProcessingFinished = true;
            }
        }

        #endregion Public methods

    }

}
