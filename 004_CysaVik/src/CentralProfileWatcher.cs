/*
 * Watches one file path and raises CentralFileChanged once a burst of change or creation
 * notifications has been quiet for 500 ms. Start first tears down any earlier watch through Stop,
 * then builds a FileSystemWatcher whose events all go to OnFileChanged. That handler replaces a
 * one-shot timer under syncRoot, and only the timer callback raises the event. Stop and Dispose
 * share the same teardown, so the watcher can be restarted on a new path at any time.
 */
namespace CysaVik
{
    using System;
    using System.IO;
    using System.Threading;

    public class CentralProfileWatcher : IDisposable
    {
        #region private functions

        private FileSystemWatcher watcher;
        private Timer debounceTimer;
        /// <summary>
        /// Backing delegate for CentralFileChanged; the event accessors update it with
        /// compare-and-swap rather than with syncRoot.
        /// </summary>
        private Action centralFileChanged;
        private readonly object syncRoot = new object();

        #endregion

        #region public functions

        public CentralProfileWatcher()
        {
        }

        public event Action CentralFileChanged
        {
            // Lock-free add: combine onto a snapshot, then retry if another thread replaced the
            // delegate between the read and the CompareExchange.
            add
            {
                Action oldHandler;
                Action newHandler;
                Action currentHandler = centralFileChanged;
                do
                {
                    oldHandler = currentHandler;
                    newHandler = (Action)Delegate.Combine(oldHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref centralFileChanged, newHandler, oldHandler);
                } while ((object)currentHandler != (object)oldHandler);
            }
            // Same retry loop as add, removing the handler from the current snapshot.
            remove
            {
                Action oldHandler;
                Action newHandler;
                Action currentHandler = centralFileChanged;
                do
                {
                    oldHandler = currentHandler;
                    newHandler = (Action)Delegate.Remove(oldHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref centralFileChanged, newHandler, oldHandler);
                } while ((object)currentHandler != (object)oldHandler);
            }
        }

        public void Start(string filePath)
        {
            // Clearing first means a second Start never leaves the earlier watcher or a pending
            // timer alive.
            Stop();

            if (string.IsNullOrWhiteSpace(filePath))
            {
                return;
            }

            try
            {
                var dir = Path.GetDirectoryName(filePath);
                var fileName = Path.GetFileName(filePath);

                // A bare file name or a missing folder ends the call with no watcher and nothing
                // logged, so no event fires until a later Start succeeds.
                if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                {
                    return;
                }

                // The file name doubles as the filter, so only that one file in the directory is
                // reported.
                watcher = new FileSystemWatcher(dir, fileName)
                {
                    NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.CreationTime,
                    EnableRaisingEvents = true,
                };
                watcher.Changed += OnFileChanged;
                watcher.Created += OnFileChanged;
            }
            catch (Exception ex)
            {
                // Failures are logged, not thrown, and the object stays stopped.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        public void Stop()
        {
            lock (syncRoot)
            {
                // Disposing the timer here cancels a debounced notification that has not fired
                // yet.
                debounceTimer?.Dispose();
                debounceTimer = null;

                if (watcher != null)
                {
                    // Raising is switched off before unhooking and disposing, so no late
                    // notification reaches OnFileChanged.
                    watcher.EnableRaisingEvents = false;
                    watcher.Changed -= OnFileChanged;
                    watcher.Created -= OnFileChanged;
                    watcher.Dispose();
                    watcher = null;
                }
            }
        }

        private void OnFileChanged(object sender, FileSystemEventArgs e)
        {
            lock (syncRoot)
            {
#pragma warning disable A2089 // Use lock-statement properly
                debounceTimer?.Dispose();
#pragma warning restore A2089 // Use lock-statement properly
                // Each notification restarts the 500 ms one-shot countdown, so a save that fires
                // several Changed events yields one CentralFileChanged.
                debounceTimer = new Timer(OnDebounceElapsed, null, 500, Timeout.Infinite);
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Stop();
        }

        #endregion
        /// <summary>
        /// Runs on a thread-pool thread, so subscribers must move to their own thread if they need
        /// one.
        /// </summary>
        private void OnDebounceElapsed(object state) => centralFileChanged?.Invoke();
    }
}
