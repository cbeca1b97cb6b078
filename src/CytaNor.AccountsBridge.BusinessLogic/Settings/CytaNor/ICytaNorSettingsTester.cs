/*
 * Checks that the API can be reached, either from a raw address and key or from prepared
 * connection details.
 */
using CytaNor.WebClient.Api;

namespace CytaNor.AccountsBridge.BusinessLogic.Settings.CytaNor
{
    public interface ICytaNorSettingsTester
    {
        void TestApiConnection(string serviceAddress, string apiKey, IApiConnectionDetailsBuilder apiConnectionDetailsBuilder);
        void TestApiConnection(ApiConnectionDetails apiConnectionDetails);
    }
}
