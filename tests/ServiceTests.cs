/*
 * Exercises the Windows service through ServiceHarness and through BridgeServiceManager built by
 * hand. A start runs one sync and arms the 20-minute timer. A waiting update skips the sync and
 * starts the updater. Ticks that arrive during a run collapse into one more run. The tests also
 * check that settings are stored encrypted and that settings tests report each status. The update
 * path is steered by the update.pending file that the wyUpdate program in the same folder checks
 * and removes. Harness tests use using blocks, so the container, the cloud server and the Sage 200
 * data are released even when an assert fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Sage.Line50;
using CytaNor.AccountsBridge.BusinessLogic.Settings.AccountsPackage;
using CytaNor.AccountsBridge.BusinessLogic.Settings.CytaNor;
using CytaNor.AccountsBridge.BusinessLogic.Setup;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;
using CytaNor.AccountsBridge.WinService;
using Xunit;
using Statuses = AccountsPackage.Common.Model.Package.AccountsPackageSettingsStatus.Statuses;

namespace AccountsBridge.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// Shared with the wyUpdate program in the same folder; a file left behind by an earlier
        /// failed run would send later starts down the update path.
        /// </summary>
        private static readonly string UpdatePending = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update.pending");

        [Fact]
        public void Start_runs_one_sync_and_starts_the_20_minute_timer()
        {
            using (var service = new ServiceHarness().Save(ServiceHarness.Sage200Settings()))
            {
                // OnDebug runs the start path in-process, and the asserts below expect its sync to
                // be finished when it returns.
                service.Container.Resolve<BridgeService>().OnDebug();

                var timer = service.Container.Resolve<ITimerWrapper>();
                Assert.True(timer.Enabled);
                Assert.Equal(20, timer.IntervalMinutes);
                // Both seeded customers reached the cloud, and 301 is the stock record number
                // stored as last processed.
                Assert.Equal(2, service.Cloud.Server.Customers.Count);
                Assert.Equal(301, service.LastProcessed[RecordType.Stock]);
                // The same timer instance is resolved from the container, so the assert after this
                // line sees what the stop did.
                service.Container.Resolve<IBridgeServiceManager>().OnServiceStop();
                Assert.False(timer.Enabled);
            }
        }

        [Fact]
        public void An_update_found_skips_the_sync_and_starts_the_updater()
        {
            using (var service = new ServiceHarness().Save(ServiceHarness.Sage200Settings()))
            {
                // The content doesn't matter: the updater checks only whether the file exists.
                File.WriteAllText(UpdatePending, "");

                service.Container.Resolve<IBridgeServiceManager>().OnServiceStart(new string[0]);
                service.Container.Resolve<IBridgeServiceManager>().OnServiceStop();

                // No run history and no cloud customers show that the sync was skipped.
                Assert.Empty(service.History);
                Assert.Empty(service.Cloud.Server.Customers);
                // The updater runs as a separate process, so the test waits up to 100 × 100 ms,
                // about 10 seconds, for it to delete the file.
                for (var i = 0; i < 100 && File.Exists(UpdatePending); i++)
                {
                    Thread.Sleep(100);
                }

                Assert.False(File.Exists(UpdatePending), "the updater was not started to install");
            }
        }

        /// <summary>
        /// One object serves as job runner, timer and version manager, so the manager's Elapsed
        /// subscription and its Run calls both end up here; CheckForNewVersion returning false
        /// keeps the test off the update path.
        /// </summary>
        private class TickingJobRunner : ISyncJobRunner, ITimerWrapper, IAppVersionManager
        {
            public int Runs { get; private set; }
            public bool IsRunning { get; private set; }

            /// <summary>The first run gets two ticks while it is busy.</summary>
            public void Run()
            {
                IsRunning = true;
                // Only the first run raises two ticks while IsRunning is true; later runs raise
                // none, so the run count stops growing.
                if (++Runs == 1)
                {
                    Elapsed?.Invoke(this, EventArgs.Empty);
                    Elapsed?.Invoke(this, EventArgs.Empty);
                }

                IsRunning = false;
            }

            public event EventHandler Elapsed;
            public void Tick() => Elapsed?.Invoke(this, EventArgs.Empty);
            public int IntervalMinutes => 20;
            public double IntervalMilliseconds => 0;
            public bool Enabled => true;
            public void Start(int intervalMinutes) { }
            public void Stop() { }
            public bool CheckForNewVersion() => false;
        }

        [Fact]
        public void Ticks_that_arrive_mid_sync_fold_into_one_more_run()
        {
            var runner = new TickingJobRunner();
            // The same runner is passed for all three roles.
            var manager = new BridgeServiceManager(runner, new ServiceSettings(), runner, runner);

            // The tick starts run 1, whose two ticks arrive mid-run and together give run 2, so
            // Runs ends at 2, not 3.
            runner.Tick();

            Assert.Equal(2, runner.Runs);
            // No run is left queued after the follow-up run.
            Assert.False(manager.HasPendingRun);
        }

        [Fact]
        public void Settings_round_trip_encrypted_on_disk()
        {
            using (var service = new ServiceHarness().Save(ServiceHarness.Sage50Settings()))
            {
                var current = Assert.IsType<Sage50AccountsPackageSettings>(service.Container.Resolve<IAccountsPackageCurrentSettingsProvider>().GetCurrentSettings());
                var cloud = service.Container.Resolve<ICytaNorSettingsManager>().GetSettings();

                Assert.Equal("SageLine50v24", current.OdbcDsn);
                Assert.Equal("manager", current.Username);
                Assert.Equal(CloudStandIn.Secret, cloud.ApiKey);
                Assert.True(cloud.ConnectionOk);
                // Exactly two files are written, and neither contains the DSN or the key as plain
                // text.
                var onDisk = Directory.GetFiles(service.AppDataFolder).Select(File.ReadAllText).ToArray();
                Assert.Equal(2, onDisk.Length);
                Assert.All(onDisk, text => Assert.DoesNotContain("SageLine50v24", text));
                Assert.All(onDisk, text => Assert.DoesNotContain(CloudStandIn.Secret, text));
            }
        }

        [Fact]
        public void Cloud_settings_test_passes_only_with_the_right_key()
        {
            using (var service = new ServiceHarness())
            {
                var manager = service.Container.Resolve<ICytaNorSettingsManager>();

                Assert.True(manager.TestSettings(new CytaNorSettings {ServiceAddress = service.Cloud.BaseUrl, ApiKey = CloudStandIn.Secret}));
                Assert.False(manager.TestSettings(new CytaNorSettings {ServiceAddress = service.Cloud.BaseUrl, ApiKey = "wrong"}));
                // An empty address fails even with the right key.
                Assert.False(manager.TestSettings(new CytaNorSettings {ServiceAddress = "", ApiKey = CloudStandIn.Secret}));
            }
        }

        [Fact]
        public void Testing_accounts_package_settings_gives_each_status()
        {
            using (var service = new ServiceHarness())
            {
                var setup = service.Container.Resolve<IAccountsPackageSetupManager>();

                Assert.Equal(Statuses.Ok, setup.TestSettings(ServiceHarness.Sage200Settings()).Status);
                // A null company fails basic validation; an unknown company passes it but comes
                // back Invalid, with a note naming the company.
                Assert.Equal(Statuses.FailedBasicValidation, setup.TestSettings(ServiceHarness.Sage200Settings(null)).Status);
                var unknownCompany = setup.TestSettings(ServiceHarness.Sage200Settings("No Such Company"));
                Assert.Equal(Statuses.Invalid, unknownCompany.Status);
                Assert.Equal("Company 'No Such Company' not found in Accounting System", unknownCompany.Notes);
                // Complete Sage 50 settings still come back as InvalidApiLibraryDetails from the
                // setup manager.
                Assert.Equal(Statuses.InvalidApiLibraryDetails, setup.TestSettings(ServiceHarness.Sage50Settings()).Status);
                Assert.Equal(2, setup.GetAccountsPackagesSupported().Count);
            }
        }

        [Fact]
        public void A_change_of_the_run_history_file_raises_RunHistoryChanged()
        {
            using (var service = new ServiceHarness())
            {
                var tracking = service.Container.Resolve<ITrackingManager>();
                // The file is written once before the provider is resolved and the handler
                // attached, so the handler can only fire for the second write.
                tracking.UpdateLastRun(RecordType.Sales, "first");
                var history = service.Container.Resolve<IRunHistoryProvider>();
                var changed = new ManualResetEventSlim();
                history.RunHistoryChanged += (sender, args) => changed.Set();

                Assert.True(history.RunHistoryChangedEventActive);
                tracking.UpdateLastRun(RecordType.Sales, "second");

                // The event arrives from another thread; the wait gives it up to 10 seconds.
                Assert.True(changed.Wait(TimeSpan.FromSeconds(10)));
                // The newer message replaces the earlier one for the same record type.
                Assert.Equal("second", history.GetRunHistory()[RecordType.Sales].ErrorMessage);
            }
        }
    }
}
