/*
 * Builds the container, then either hosts the service under the service control manager or, when
 * the first argument is "debug", calls OnDebug and keeps the process alive itself.
 */
using System.ServiceProcess;
using Castle.Windsor;
using Castle.Windsor.Installer;

namespace CytaNor.AccountsBridge.WinService
{
    static class Program
    {
        static void Main(string[] args)
        {
            var service = RegisterDependencies().Resolve<BridgeService>();
            if (args.Length > 0 && args[0] == "debug")
            {
                service.OnDebug();
                // Blocks the main thread forever so the process stays alive for timer-driven work.
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            else
            {
                ServiceBase.Run(service);
            }
        }

        private static IWindsorContainer RegisterDependencies()
        {
            return new WindsorContainer().Install(
                FromAssembly.This(),
                FromAssembly.Named("CytaNor.AccountsBridge.BusinessLogic"));
        }
    }
}
