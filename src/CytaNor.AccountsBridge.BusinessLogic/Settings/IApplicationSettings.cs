/*
 * Application configuration: identity server URL, and the folder where ObjectPersister keeps its
 * files.
 */
namespace CytaNor.AccountsBridge.BusinessLogic.Settings
{
    public interface IApplicationSettings
    {
        string IdentityServerUrl { get; }
        string AppDataFolder { get; }
    }
}
