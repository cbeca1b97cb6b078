/*
 * Registers the web client and its token parts in a Castle Windsor container when the installer
 * runs, for example through container.Install. The client, the token provider and the token client
 * are transient, so each resolve builds a new one. The token cache is the one singleton, so every
 * resolve of IAccessTokenCache returns the same instance and state stored through one part is seen
 * by the others.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using CytaNor.WebClient.Api;
using CytaNor.WebClient.Authentication;

namespace CytaNor.WebClient.Windsor
{
    public class DependencyInjectionInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            container.Register(Component.For<ICytaNorWebClient>().ImplementedBy<CytaNorWebClient>().LifestyleTransient());
            container.Register(Component.For<IAccessTokenProvider>().ImplementedBy<AccessTokenProvider>().LifestyleTransient());
            container.Register(Component.For<IAccessTokenClient>().ImplementedBy<AccessTokenClient>().LifestyleTransient());
            // One cache for the container, but each client's SetConnectionDetails clears it, so every
            // part fetches a new token.
            container.Register(Component.For<IAccessTokenCache>().ImplementedBy<AccessTokenCache>().LifestyleSingleton());
        }
    }
}
