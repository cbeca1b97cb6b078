/*
 * Wraps one synchronization call and exposes IsRunning, which BridgeServiceManager reads to queue
 * ticks instead of overlapping passes.
 */
using CytaNor.AccountsBridge.BusinessLogic.PipeLine;

namespace CytaNor.AccountsBridge.WinService
{
    internal class SyncJobRunner : ISyncJobRunner
    {
        private readonly ISyncManager _syncManager;

        public SyncJobRunner(ISyncManager syncManager)
        {
            _syncManager = syncManager;
        }

        public void Run()
        {
            IsRunning = true;
            try
            {
                _syncManager.RunSynchronization();
            }
            finally
            {
                // Cleared in finally so a failed sync does not leave the flag set, and the
                // exception still propagates to the caller.
                IsRunning = false;
            }
        }

        public bool IsRunning { get; private set;}
    }
}
