/*
 * Warns at most once per process when AEP 3 runs in the same session, unless the warning is turned
 * off in the notification options.
 */
using System.Threading.Tasks;
using CysaVik;

namespace AutomaticEmailProcessor.Services
{
    public static class Aep3ParallelCheck
    {
        private static bool _done;
        public static void ResetForTests() => _done = false;

        public static void Run()
        {
            if (_done) return;
            // The flag is set before the options check, so a disabled warning still counts as the
            // one run.
            _done = true;

            // The user can disable this warning in the notification options.
            var opts = CysaVik.Options.Instance;
            // A null Options or UINotifications makes this comparison false, so the check still
            // runs.
            if (opts?.UINotifications?.WarnOnAep3Parallel == false) return;

            // Detection runs on a thread-pool task so Run returns at once; any exception there is
            // swallowed.
            Task.Run(() =>
            {
                try
                {
                    if (!AppData.IsAep3RunningInSameSession()) return;
                    DiagnosticsLog.WriteLine("AEP 3 same-user parallelism detected");
                    UINotificationItems.Instance.AddWarning(
                        Localization.UIStrings.MW_Aep3ParallelWarnung,
                        string.Empty,
                        "subdirectory/Info/AdminGuide/index.htm");
                }
                catch { }
            });
        }
    }
}
