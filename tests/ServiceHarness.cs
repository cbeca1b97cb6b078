using System;
using System.IO;
using System.Linq;
using AccountsPackage.Common.Model.Package;
using AccountsPackage.Sage.Line200;
using AccountsPackage.Sage.Line50;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Castle.Windsor.Installer;
using CytaNor.AccountsBridge.BusinessLogic.PipeLine;
using CytaNor.AccountsBridge.BusinessLogic.Settings;
using CytaNor.AccountsBridge.BusinessLogic.Settings.AccountsPackage;
using CytaNor.AccountsBridge.BusinessLogic.Settings.CytaNor;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;
using CytaNor.AccountsBridge.WinService;
using Newtonsoft.Json.Linq;

namespace AccountsBridge.Tests
{
    /// <summary>
    /// The service's own container, as Program installs it, with the cloud and Sage 200 stand-ins.
    /// The application settings point at an emptied app data folder and the cloud stand-in: under the
    /// test host on Mono the config file's appSettings are lost once the first HTTP call is made.
    /// </summary>
    public class ServiceHarness : IDisposable, IApplicationSettings
    {
        /// <summary>With the service's installers, or the one given (the desktop client's).</summary>
        public ServiceHarness(bool identityServer = true, IWindsorInstaller installer = null)
        {
            AppDataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test-appdata");
            IdentityServerUrl = identityServer ? Cloud.IdentityServerUrl : "";
            if (Directory.Exists(AppDataFolder))
            {
                Directory.Delete(AppDataFolder, true);
            }

            // Mono can't set the folder's access rule that ObjectPersister asks for on a new folder.
            Directory.CreateDirectory(AppDataFolder);
            Container.Register(Component.For<IApplicationSettings>().Instance(this));
            Container.Install(installer != null
                ? new[] {installer}
                : new[] {FromAssembly.Containing<BridgeService>(), FromAssembly.Named("CytaNor.AccountsBridge.BusinessLogic")});
        }

        public string AppDataFolder { get; }
        public string IdentityServerUrl { get; }
        public CloudStandIn Cloud { get; } = new CloudStandIn();
        public Sage200StandIn Sage200 { get; } = new Sage200StandIn();
        public WindsorContainer Container { get; } = new WindsorContainer();

        public LastRunRecords History => Container.Resolve<IRunHistoryProvider>().GetRunHistory();

        public LastProcessedRecords LastProcessed => Container.Resolve<ILastProcessedStore>().GetSettings();

        public JObject Record(string kind, long recordNo) => Cloud.Server.Data[kind].Cast<JObject>().Single(x => (long)x["RecordNo"] == recordNo);

        /// <summary>Saves the settings as the desktop client saves them.</summary>
        public ServiceHarness Save(AccountsPackageSettings packageSettings, bool cloud = true)
        {
            if (cloud)
            {
                Container.Resolve<ICytaNorSettingsManager>().SaveSettings(new CytaNorSettings
                {
                    ServiceAddress = Cloud.BaseUrl, ApiKey = CloudStandIn.Secret, ConnectionOk = true
                });
            }

            if (packageSettings != null)
            {
                Container.Resolve<IAccountsPackageSettingsManager>().SaveSettings(packageSettings);
            }

            return this;
        }

        public void Sync() => Container.Resolve<ISyncManager>().RunSynchronization();

        public static Sage200AccountsPackageSettings Sage200Settings(string company = "Demo Ltd") => new Sage200AccountsPackageSettings
        {
            PackageId = Sage200AccountsPackageInfo.Sage200PackageId, VersionId = 2018, CompanyName = company
        };

        public static Sage50AccountsPackageSettings Sage50Settings() => new Sage50AccountsPackageSettings
        {
            PackageId = Sage50AccountsPackageInfo.Sage50PackageId, VersionId = 24, OdbcDsn = "SageLine50v24",
            Username = "manager", AppDataPath = "/srv/sage50/ACCDATA"
        };

        public void Dispose()
        {
            Container.Dispose();
            Cloud.Dispose();
            Sage200.Dispose();
        }
    }
}
