/*
 * Registers the Sage 200 package's components with a Castle Windsor container. Every component is
 * transient, so each resolve gets new posters, providers and helpers, except the settings holder,
 * which is a singleton. The provider writes settings into that one holder, and every package and
 * helper resolved from the container reads the same instance.
 */
using AccountsPackage.Common.Interfaces;
using AccountsPackage.Sage.Line200.Handlers;
using AccountsPackage.Sage.Line200.Helpers;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;

namespace AccountsPackage.Sage.Line200.Windsor
{
    public class DependencyInjectionInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            container.Register(
                
                Component.For<IAccountsPackageProvider, Sage200AccountsPackageProvider>()
                    .ImplementedBy<Sage200AccountsPackageProvider>()
                    .LifestyleTransient(),

                Component.For<ISalesNominalPoster>().ImplementedBy<SalesNominalPoster>().LifestyleTransient(),
                Component.For<IPurchaseNominalPoster>().ImplementedBy<PurchaseNominalPoster>().LifestyleTransient(),
                Component.For<IStockNominalPoster>().ImplementedBy<StockNominalPoster>().LifestyleTransient(),
                Component.For<ICustomersProvider>().ImplementedBy<CustomersProvider>().LifestyleTransient(),
                Component.For<ISuppliersProvider>().ImplementedBy<SuppliersProvider>().LifestyleTransient(),
                
                Component.For<ISageApiApplicationHelper>().ImplementedBy<SageApiApplicationHelper>().LifestyleTransient(),
                
                Component.For<Sage200AccountsPackage>().LifestyleTransient(),
                Component.For<ISage200CurrentSettingsHolder>().ImplementedBy<Sage200CurrentSettingsHolder>().LifestyleSingleton()
            );
        }
    }
}
