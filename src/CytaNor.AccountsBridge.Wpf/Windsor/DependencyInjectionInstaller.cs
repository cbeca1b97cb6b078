/*
 * Registers the WPF layer's models, view models and localization helper with Windsor, then
 * installs the business-logic installer into the same container.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using CytaNor.AccountsBridge.Wpf.Helpers;
using CytaNor.AccountsBridge.Wpf.UserControls.AccountsPackageConnection;
using CytaNor.AccountsBridge.Wpf.UserControls.CytaNorConnection;
using CytaNor.AccountsBridge.Wpf.UserControls.ServiceStatus;

namespace CytaNor.AccountsBridge.Wpf.Windsor
{
    public class DependencyInjectionInstaller : IWindsorInstaller
    {
        public void Install(global::Castle.Windsor.IWindsorContainer container, IConfigurationStore store)
        {
            // Models and panel view models are transient, so each resolve creates a new one.
            // MainWindowViewModel uses Windsor's default singleton lifestyle, and one
            // LocalizationHelper is shared by every view model.
            container.Register(
                Component.For<MainWindowViewModel>(),
                Component.For<ICytaNorConnectionModel>().ImplementedBy<CytaNorConnectionModel>().LifestyleTransient(),
                Component.For<ICytaNorConnectionViewModel>().ImplementedBy<CytaNorConnectionViewModel>().LifestyleTransient(),
                Component.For<IAccountsPackageConnectionModel>().ImplementedBy<AccountsPackageConnectionModel>().LifestyleTransient(),
                Component.For<IAccountsPackageConnectionViewModel>().ImplementedBy<AccountsPackageConnectionViewModel>().LifestyleTransient(),
                Component.For<IServiceStatusModel>().ImplementedBy<ServiceStatusModel>().LifestyleTransient(),
                Component.For<IServiceStatusViewModel>().ImplementedBy<ServiceStatusViewModel>().LifestyleTransient(),
                Component.For<ILocalizationHelper>().ImplementedBy<LocalizationHelper>().LifestyleSingleton()
            );
            // Components registered by this nested installer can satisfy constructor parameters of
            // the types above. Windsor checks dependencies at resolve time, so installing it after
            // the registrations works.
            container.Install(new global::CytaNor.AccountsBridge.BusinessLogic.Windsor.DependencyInjectionInstaller());
        }
    }
}
