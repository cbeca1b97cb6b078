/*
 * Builds API connection details, either with no input or from a given CytaNorSettings instance.
 */
using CytaNor.WebClient.Api;

namespace CytaNor.AccountsBridge.BusinessLogic.Settings.CytaNor
{
    public interface IApiConnectionDetailsBuilder
    {
        ApiConnectionDetails BuildApiConnectionDetails();
        ApiConnectionDetails BuildApiConnectionDetails(CytaNorSettings settings);
    }
}
