/*
 * Schedules the sync work for the service: one pass at start, then one per timer tick, with each
 * pass preceded by an update check that replaces the pass when it launches an update. Ticks that
 * arrive while a sync is running do not start a parallel pass. They set HasPendingRun instead, and
 * the loop that is already running repeats once more after its current pass. The timer is started
 * only by OnServiceStart, after its first pass.
 */
using System;
using NLog;

namespace CytaNor.AccountsBridge.WinService
{
    public class BridgeServiceManager : IBridgeServiceManager
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly ITimerWrapper _timerWrapper;
        private readonly IServiceSettings _serviceSettings;
        private readonly ISyncJobRunner _syncJobRunner;
        private readonly IAppVersionManager _appVersionManager;

        public BridgeServiceManager(ITimerWrapper timerWrapper, IServiceSettings serviceSettings,
            ISyncJobRunner syncJobRunner, IAppVersionManager appVersionManager)
        {
            _timerWrapper = timerWrapper ?? throw new ArgumentNullException(nameof(timerWrapper));
            _serviceSettings = serviceSettings ?? throw new ArgumentNullException(nameof(serviceSettings));
            _syncJobRunner = syncJobRunner ?? throw new ArgumentNullException(nameof(syncJobRunner));
            _appVersionManager = appVersionManager;

            // The handler is attached here, but ticks begin only once OnServiceStart starts the
            // timer.
            _timerWrapper.Elapsed += TimerWrapperOnElapsed;
        }

        private void TimerWrapperOnElapsed(object sender, EventArgs e)
        {
            if (_syncJobRunner.IsRunning)
            {
                HasPendingRun = true;
            }
            else
            {
                // Runs at least once, then again whenever a tick arrived during the previous pass;
                // for example, two ticks during one long sync both set the flag but cause only one
                // extra pass.
                for (var first = true; first || HasPendingRun; first = false)
                {
                    HasPendingRun = false;
                    DoWork();
                }
            }
        }

        private void DoWork()
        {
            // When an update has been launched, the sync is skipped for this pass.
            var newVersionFound = CheckForNewVersion();
            if (newVersionFound)
            {
                return;
            }
            _syncJobRunner.Run();
        }

        private bool CheckForNewVersion()
        {
            try
            {
                Logger.Info("Checking for new version");
                var newVersionFound = _appVersionManager.CheckForNewVersion();
                Logger.Info($"New version check result: {newVersionFound}");
                return newVersionFound;
            }
            catch (Exception e)
            {
                Logger.Error(e, "Error checking for new version");
                // A failed check counts as no new version, so the sync still runs.
                return false;
            }
        }

        public void OnServiceStart(string[] args)
        {
            try
            {
                DoWork();
            }
            catch (Exception e)
            {
                Logger.Error(e, "Error on starting service");
            }
            finally
            {
                // Placed in finally so the timer starts even when the first pass throws.
                _timerWrapper.Start(_serviceSettings.ServiceIntervalMinutes);
            }
        }

        public void OnServiceStop()
        {
            _timerWrapper.Stop();
        }
        
        public bool HasPendingRun { get; private set; }
        public bool IsBusy => _syncJobRunner.IsRunning;
    }
}
