/*
 * Registers this library's components with a Castle Windsor container, then runs the web client's
 * and the accounts package's own installers against the same container. Nearly all registrations
 * are transient, so each resolution builds a new object. The mapper and the object creator are
 * registered as instances created here, so Windsor hands out those same objects every time. Some
 * implementations are exposed under two or three service interfaces with a single registration.
 */
using JetBrains.Annotations;
using AccountsBridge.Common.Helpers;
using AccountsBridge.Common.Windsor;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using CytaNor.AccountsBridge.BusinessLogic.Helpers;
using CytaNor.AccountsBridge.BusinessLogic.Mapping;
using CytaNor.AccountsBridge.BusinessLogic.PipeLine;
using CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts;
using CytaNor.AccountsBridge.BusinessLogic.PipeLine.SingleRecordProcessors;
using CytaNor.AccountsBridge.BusinessLogic.Settings;
using CytaNor.AccountsBridge.BusinessLogic.Settings.AccountsPackage;
using CytaNor.AccountsBridge.BusinessLogic.Settings.CytaNor;
using CytaNor.AccountsBridge.BusinessLogic.Setup;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;
using CytaNor.AccountsBridge.BusinessLogic.WebAccess;

namespace CytaNor.AccountsBridge.BusinessLogic.Windsor
{
    // ReSharper disable once UnusedMember.Global
    public class DependencyInjectionInstaller:IWindsorInstaller
    {
        // Component registrations at installation
        public void Install([NotNull] IWindsorContainer container, [NotNull] IConfigurationStore store)
        {
            // Settings
            container.Register(Component.For<ISyncManager>().ImplementedBy<SyncManager>().LifestyleTransient());
            // Windsor wires constructor dependencies when a component is resolved, not when it is
            // registered, so these registrations may appear in any order.
            container.Register(Component.For<IPipelineFactory>().ImplementedBy<PipelineFactory>().LifestyleTransient());
            container.Register(Component.For<IPipelineRunner>().ImplementedBy<PipelineRunner>().LifestyleTransient());
            // WebClientWrapper asks this manager for the API connection details on its first use
            // of the web client.
            container.Register(
                Component.For<ICytaNorSettingsManager>().ImplementedBy<CytaNorSettingsManager>()
                    .LifestyleTransient());
            container.Register(
                Component.For<ICytaNorSettingsStore>().ImplementedBy<CytaNorSettingsStore>()
                    .LifestyleTransient());
            container.Register(
                Component.For<IAccountsPackageSettingsManager>().ImplementedBy<AccountsPackageSettingsManager>()
                    .LifestyleTransient());
            container.Register(
                Component.For<IAccountsPackageSettingsStore>().ImplementedBy<AccountsPackageSettingsStore>()
                    .LifestyleTransient());
            // One registration serves both interfaces, but because it is transient, resolving each
            // interface still yields a separate AccountsPackageSetupManager.
            container.Register(
                Component
                    .For<IAccountsPackageSetupManager, IAccountsPackageCurrentSettingsProvider>()
                    .ImplementedBy<AccountsPackageSetupManager>().LifestyleTransient());
            // Both tracking stores take IApplicationSettings in their constructors, and with a
            // transient lifestyle each store receives its own ApplicationSettings.
            container.Register(
                Component.For<IApplicationSettings>().ImplementedBy<ApplicationSettings>().LifestyleTransient());
            container.Register(
                Component.For<ICytaNorSettingsTester>().ImplementedBy<CytaNorSettingsTester>()
                    .LifestyleTransient());
            container.Register(
                Component.For<IEncryptionHelper>().ImplementedBy<EncryptionHelper>().LifestyleTransient());
            container.Register(
                Component.For<IValidationHelper>().ImplementedBy<ValidationHelper>().LifestyleTransient());

            // Tracking
            container.Register(
                Component.For<ILastProcessedStore>().ImplementedBy<LastProcessedStore>().LifestyleTransient());
            // Each resolved LastRunStore gets its own FileChangedWatcher and starts watching in
            // its constructor when the status file exists, so every resolution of TrackingManager,
            // which takes a store, adds another file system watcher.
            container.Register(
                Component.For<ILastRunStore>().ImplementedBy<LastRunStore>().LifestyleTransient());
            // FileChangedWatcher keeps one watcher in a field, so the transient lifestyle gives
            // each store a watcher of its own.
            container.Register(
                Component.For<IFileChangedWatcher>().ImplementedBy<FileChangedWatcher>().LifestyleTransient());

            // Tools
            container.Register(
                Component.For<IJsonReadWriter>().ImplementedBy<JsonReadWriter>().LifestyleTransient());
            // The mapper is built once, while this installer runs, and the same instance is
            // returned on every resolution despite the transient lifestyle.
            container.Register(
                Component
                    .For<AutoMapper.IMapper>().Instance(MappingConfig.CreateMapper()).LifestyleTransient());

            // Pipeline parts
            container.Register(Component.For<CheckCytaNorSettingsPart>().LifestyleTransient());
            // This and the parts around it are registered by concrete class with no service
            // interface, so they can only be resolved by asking for the class itself.
            container.Register(Component.For<CheckAccountsPackageSettingsPart>().LifestyleTransient());
            container.Register(Component.For<SalesNominalsImportPart>().LifestyleTransient());
            container.Register(Component.For<PurchaseNominalsImportPart>().LifestyleTransient());
            container.Register(Component.For<StockNominalsImportPart>().LifestyleTransient());
            container.Register(Component.For<CustomerDetailExportPart>().LifestyleTransient());
            container.Register(Component.For<SupplierDetailExportPart>().LifestyleTransient());
            
            // single record processors
            container.Register(
                Component.For<ISalesRecordProcessor>().ImplementedBy<SalesRecordProcessor>()
                    .LifestyleTransient());
            container.Register(
                Component.For<IPurchaseRecordProcessor>().ImplementedBy<PurchaseRecordProcessor>()
                    .LifestyleTransient());
            // The three record processors match the three record types that
            // WebClientWrapper.PostUpdate can report a status for.
            container.Register(
                Component.For<IStockRecordProcessor>().ImplementedBy<StockRecordProcessor>()
                    .LifestyleTransient());
            
            // web client wrapper
            container.Register(
                Component.For<IWebClientWrapper, IExceptionWebLogger>().ImplementedBy<WebClientWrapper>().LifestyleTransient());
            container.Register(
                Component.For<IPostResultHandler>().ImplementedBy<PostResultHandler>().LifestyleTransient());

            // tracking wrappers
            container.Register(
                Component.For<ITrackingManager, ILastProcessedChecker, IRunHistoryProvider>().ImplementedBy<TrackingManager>().LifestyleTransient());

            // helpers
            container.Register(
                Component.For<IExceptionLoggerHelper>().ImplementedBy<ExceptionLoggerHelper>().LifestyleTransient());
            
            // accounts package
            container.Register(Component.For<IAccountsPackageWrapper>().ImplementedBy<AccountsPackageWrapper>().LifestyleTransient());
            
            // Object for creating objects with windsor dependecy chain
            container.Register(Component.For<IObjectCreator>()
                .Instance(new ObjectCreator(container))
                .LifestyleTransient());
            
            // web client
            container.Install(new global::CytaNor.WebClient.Windsor.DependencyInjectionInstaller());    
            
            // accounts package
            container.Install(new global::AccountsPackage.Windsor.DependencyInjectionInstaller());
        }
    }
}
