/*
 * Registers the service's components with the Windsor container, mapping each interface to its
 * implementation; Program picks this installer up by scanning this assembly.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using CytaNor.AccountsBridge.BusinessLogic.PipeLine;

namespace CytaNor.AccountsBridge.WinService
{
    public class DependencyInjectionInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            // Windsor's default lifestyle is singleton, so the manager, the timer and the runner
            // are each shared as one instance.
            container.Register(
                Component.For<BridgeService>(),
                Component.For<IBridgeServiceManager>().ImplementedBy<BridgeServiceManager>(),
                Component.For<ISyncJobRunner>().ImplementedBy<SyncJobRunner>(),
                Component.For<ITimerWrapper>().ImplementedBy<TimerWrapper>(),
                Component.For<ISyncJobRunner>().ImplementedBy<ISyncJobRunner>(),
                Component.For<IServiceSettings>().ImplementedBy<ServiceSettings>(),
                Component.For<IAppVersionManager>().ImplementedBy<AppVersionManager>());
        }
    }
}
