/*
 * Registers the Sage 50 package's components with a Castle Windsor container. Mappers,
 * repositories, posters, the link tester, the connection provider and the package class itself are
 * transient, so each resolve yields a new instance. The settings holder, the workspace provider
 * and the customer, currency, supplier and nominal code helpers are singletons shared by
 * everything resolved from the container. The holder's single lifetime is what links the provider,
 * which writes the settings, to each package, which reads them.
 */
using AccountsPackage.Common.Interfaces;
using AccountsPackage.Sage.Line50.Data;
using AccountsPackage.Sage.Line50.Data.Currency;
using AccountsPackage.Sage.Line50.Data.Customer;
using AccountsPackage.Sage.Line50.Data.NominalCode;
using AccountsPackage.Sage.Line50.Data.Supplier;
using AccountsPackage.Sage.Line50.Handlers;
using AccountsPackage.Sage.Line50.Helpers;
using AccountsPackage.Sage.Line50.SageDataObjectWrappers;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;

namespace AccountsPackage.Sage.Line50.Windsor
{
    public class DependencyInjectionInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            // Registered under both the interface and its concrete type, so either can be resolved
            // and both give this implementation.
            container.Register(Component.For<IAccountsPackageProvider, Sage50AccountsPackageProvider>()
                .ImplementedBy<Sage50AccountsPackageProvider>().LifestyleTransient());

            container.Register(Component.For<ISageCustomerMapper>().ImplementedBy<SageCustomerMapper>()
                .LifestyleTransient());

            container.Register(Component.For<ISageSupplierMapper>().ImplementedBy<SageSupplierMapper>()
                .LifestyleTransient());

            container.Register(Component.For<ISageCurrencyMapper>().ImplementedBy<SageCurrencyMapper>()
                .LifestyleTransient());

            container.Register(Component.For<ISageNominalCodeMapper>().ImplementedBy<SageNominalCodeMapper>()
                .LifestyleTransient());

            // One registration serves both interfaces, so the SageConnectionProvider class handles
            // both connecting and connection testing.
            container.Register(Component.For<ISageConnectionProvider, ISageConnectionTester>()
                .ImplementedBy<SageConnectionProvider>().LifestyleTransient());

            container.Register(Component.For<ISageCustomerRepository>().ImplementedBy<SageCustomerRepository>()
                .LifestyleTransient());

            container.Register(Component.For<ISageSupplierRepository>().ImplementedBy<SageSupplierRepository>()
                .LifestyleTransient());

            container.Register(Component.For<ISageCurrencyRepository>().ImplementedBy<SageCurrencyRepository>()
                .LifestyleTransient());

            container.Register(Component.For<ISageNominalCodeRepository>().ImplementedBy<SageNominalCodeRepository>()
                .LifestyleTransient());

            container.Register(Component.For<ISageTransactorDetailPopulator>()
                .ImplementedBy<SageTransactorDetailPopulator>().LifestyleTransient());

            container.Register(Component.For<ISalesNominalPoster>().ImplementedBy<SalesNominalPoster>()
                .LifestyleTransient());

            container.Register(
                Component.For<IPurchaseNominalPoster>().ImplementedBy<PurchaseNominalPoster>().LifestyleTransient());

            container.Register(
                Component.For<IStockNominalPoster>().ImplementedBy<StockNominalPoster>().LifestyleTransient());

            container.Register(
                Component.For<IPackageLinkTester>().ImplementedBy<PackageLinkTester>().LifestyleTransient());

            // The package is registered as its own concrete type with no interface; this is the
            // type the provider asks the object creator to build.
            container.Register(Component.For<Sage50AccountsPackage>().LifestyleTransient());

            // Must stay a singleton: a transient holder would give each package a fresh holder
            // whose Settings is still null, instead of the one the provider filled.
            container.Register(Component.For<ISage50CurrentSettingsHolder>()
                .ImplementedBy<Sage50CurrentSettingsHolder>().LifestyleSingleton());

            // A single workspace provider serves every package from this container, so any state
            // it keeps is shared across posts.
            container.Register(Component.For<ISageWorkSpaceProvider>().ImplementedBy<SageWorkSpaceProvider>()
                .LifestyleSingleton());

            container.Register(Component.For<ISageCustomerHelper>().ImplementedBy<SageCustomerHelper>()
                .LifestyleSingleton());

            container.Register(Component.For<ISageCurrencyHelper>().ImplementedBy<SageCurrencyHelper>()
                .LifestyleSingleton());

            container.Register(Component.For<ISageSupplierHelper>().ImplementedBy<SageSupplierHelper>()
                .LifestyleSingleton());

            container.Register(Component.For<ISageNominalCodeHelper>().ImplementedBy<SageNominalCodeHelper>()
                .LifestyleSingleton());
        }
    }
}
