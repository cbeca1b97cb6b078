/*
 * Registers the package provider, info store and registry helper as transient, so each resolved
 * package provider gets a new info store with its own cache, then adds the two package installers.
 */
using AccountsBridge.Common.Helpers;
using AccountsPackage.Provider;
using Castle.Core;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;

namespace AccountsPackage.Windsor
{
    public class DependencyInjectionInstaller: IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            container.Register(
                Component.For<IAccountsPackagesProvider>().ImplementedBy<AccountsPackagesProvider>().LifeStyle.Transient,
                Component.For<IAccountsPackagesInfoStore>().ImplementedBy<AccountsPackagesInfoStore>().LifeStyle.Transient,
                Component.For<IWindowsRegistryHelper>().ImplementedBy<WindowsRegistryHelper>().LifeStyle.Transient   
            );

            // Lets Windsor inject IEnumerable<IAccountsPackageProvider> as every registered
            // implementation; true permits an empty collection instead of a resolution failure.
            container.Kernel.Resolver.AddSubResolver(new CollectionResolver(container.Kernel, true));

            // Registrations from these installers join the same container.
            container.Install(new IWindsorInstaller[] { new Sage.Line50.Windsor.DependencyInjectionInstaller() });
            container.Install(new IWindsorInstaller[] { new Sage.Line200.Windsor.DependencyInjectionInstaller() });

        }
    }
}
