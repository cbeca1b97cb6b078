/*
 * Resolves the desktop client's cloud connection model, package-choice view model and
 * service-status view model from a ServiceHarness built with the client's own installer. Each
 * check runs against CloudStandIn and the tracking store. xUnit builds a new instance for each
 * test, so each test gets its own harness, with an emptied app data folder. Dispose tears down
 * that harness's container and servers, so saved settings and run history don't carry over from
 * one test to the next.
 */
using System;
using System.Linq;
using System.Threading;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Sage.Line200;
using AccountsPackage.Sage.Line50;
using CytaNor.AccountsBridge.BusinessLogic.Settings.CytaNor;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;
using CytaNor.AccountsBridge.Wpf.UserControls.AccountsPackageConnection;
using CytaNor.AccountsBridge.Wpf.UserControls.CytaNorConnection;
using CytaNor.AccountsBridge.Wpf.UserControls.ServiceStatus;
using Xunit;

namespace AccountsBridge.Tests
{
    /// <summary>
    /// The desktop client's models and view models, from its own installer; only what names no WPF type.
    /// </summary>
    public class DesktopClientTests : IDisposable
    {
        /// <summary>
        /// Given an installer, the harness installs only that one and no service installers, so the
        /// container holds the desktop client's registrations plus the harness itself as
        /// IApplicationSettings.
        /// </summary>
        private readonly ServiceHarness _client = new ServiceHarness(installer: new CytaNor.AccountsBridge.Wpf.Windsor.DependencyInjectionInstaller());

        public void Dispose() => _client.Dispose();

        [Fact]
        public void Cloud_connection_is_saved_only_when_its_test_passes()
        {
            var model = _client.Container.Resolve<ICytaNorConnectionModel>();

            // A wrong key fails the test. The next assert checks that nothing was stored: the app
            // data folder was emptied when the harness was built, so the ApiKey can only be null.
            Assert.False(model.TestConnection(new CytaNorConnectionDetails {Address = _client.Cloud.BaseUrl, ApiKey = "wrong"}));
            Assert.Null(_client.Container.Resolve<ICytaNorSettingsManager>().GetSettings().ApiKey);
            // With CloudStandIn.Secret the test passes, and the view model checks below show that
            // the address, the key and the ok flag were saved.
            Assert.True(model.TestConnection(new CytaNorConnectionDetails {Address = _client.Cloud.BaseUrl, ApiKey = CloudStandIn.Secret}));

            // Resolved only after the passing test, so the values it shows can only have come from
            // what that test saved.
            var shown = _client.Container.Resolve<ICytaNorConnectionViewModel>();
            Assert.Equal(_client.Cloud.BaseUrl, shown.CytaNorAddress);
            Assert.Equal(CloudStandIn.Secret, shown.ApiKey);
            Assert.True(shown.ConnectionOk);
            Assert.Equal("Connection OK", shown.StatusText);
        }

        [Fact]
        public void Choosing_a_package_and_version_gives_that_versions_settings()
        {
            var viewModel = _client.Container.Resolve<IAccountsPackageConnectionViewModel>();

            // The list holds two packages, in this order: Sage 50 first, then Sage 200.
            Assert.Equal(new[] {"SageLine50", "SageLine200"}, viewModel.AccountsPackages.Select(x => x.Id));
            // Picking a package fills Versions, with 25 first, but CanTestConnection stays false
            // until a version is chosen as well.
            viewModel.SelectedPackageId = Sage50AccountsPackageInfo.Sage50PackageId;
            Assert.Equal(25, viewModel.Versions.First().Id);
            Assert.False(viewModel.CanTestConnection);
            viewModel.SelectedVersionId = 24;

            // Choosing version 24 builds Sage 50 settings whose ODBC DSN is derived from the
            // version: 24 gives SageLine50v24.
            var settings = Assert.IsType<Sage50AccountsPackageSettings>(viewModel.Settings);
            Assert.Equal("SageLine50v24", settings.OdbcDsn);
            Assert.Equal(24, settings.VersionId);
            Assert.True(viewModel.CanTestConnection);
            // New settings have not been tested yet, so the status reads "Not tested".
            Assert.Equal("Not tested", viewModel.StatusText);

            // Switching package sets Settings back to null until a version of the new package is
            // chosen; Single also checks that Sage 200 offers exactly one version.
            viewModel.SelectedPackageId = Sage200AccountsPackageInfo.Sage200PackageId;
            Assert.Null(viewModel.Settings);
            viewModel.SelectedVersionId = viewModel.Versions.Single().Id;
            Assert.IsType<Sage200AccountsPackageSettings>(viewModel.Settings);
        }

        [Fact]
        public void Service_status_shows_the_run_history_and_follows_its_changes()
        {
            // Two runs are recorded before the view model exists: Customer with no error and Sales
            // with a message, so both rows must be loaded from what is already stored.
            var tracking = _client.Container.Resolve<ITrackingManager>();
            tracking.UpdateLastRun(RecordType.Customer);
            tracking.UpdateLastRun(RecordType.Sales, "Invalid Customer Account Number");
            var viewModel = (ServiceStatusViewModel)_client.Container.Resolve<IServiceStatusViewModel>();

            // Rows are keyed by display name, so ToDictionary would throw on a duplicate name;
            // RecordType.Sales is shown as "Sales nominals".
            var rows = viewModel.HistoryItems.ToDictionary(x => x.RunName);
            Assert.Equal(new[] {"Customers", "Sales nominals"}, rows.Keys.OrderBy(x => x));
            // The image path is relative and depends on the result: a run with no message gets
            // success.png, a run with one gets failure.png.
            Assert.Equal("../../Images/success.png", rows["Customers"].ResultImage);
            Assert.Equal("../../Images/failure.png", rows["Sales nominals"].ResultImage);
            Assert.Equal("Invalid Customer Account Number", rows["Sales nominals"].Message);
            Assert.False(viewModel.AutoRefreshDisabled);

            // The handler is attached before the third run, so a PropertyChanged raised from
            // another thread still sets the event; the 10-second wait bounds the test if none
            // comes.
            var refreshed = new ManualResetEventSlim();
            viewModel.PropertyChanged += (sender, args) => refreshed.Set();
            tracking.UpdateLastRun(RecordType.Stock);
            Assert.True(refreshed.Wait(TimeSpan.FromSeconds(10)));
            Assert.Contains(viewModel.HistoryItems, x => x.RunName == "Stock nominals");
        }
    }
}
