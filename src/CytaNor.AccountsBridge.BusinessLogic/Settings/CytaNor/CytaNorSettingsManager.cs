/*
 * Loads and saves the cloud settings and turns them into the connection details the web client
 * needs. Testing hands the settings to the tester with this manager as the builder, so the test
 * uses details built the same way as a real run. Any exception from the test is logged and becomes
 * false.
 */
using System;
using CytaNor.WebClient.Api;
using NLog;

namespace CytaNor.AccountsBridge.BusinessLogic.Settings.CytaNor
{
    public class CytaNorSettingsManager : ICytaNorSettingsManager
    {
        /// <summary>
        /// The one client name the bridge asks the identity server for tokens under.
        /// </summary>
        public const string ClientId = "AccountsBridge";

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly ICytaNorSettingsStore _store;
        private readonly ICytaNorSettingsTester _tester;
        private readonly IApplicationSettings _applicationSettings;

        public CytaNorSettingsManager(ICytaNorSettingsStore store, ICytaNorSettingsTester tester, IApplicationSettings applicationSettings)
        {
            _store = store;
            _tester = tester;
            _applicationSettings = applicationSettings;
        }

        public ApiConnectionDetails BuildApiConnectionDetails() => BuildApiConnectionDetails(GetSettings());

        public ApiConnectionDetails BuildApiConnectionDetails(CytaNorSettings settings)
        {
            // The token address is the configured identity server address followed by
            // /connect/token, and the API key serves as the client secret under the fixed
            // ClientId.
            return new ApiConnectionDetails
            {
                ApiBaseUrl = settings.ServiceAddress,
                AuthUrl = _applicationSettings.IdentityServerUrl + "/connect/token",
                ClientId = ClientId,
                Secret = settings.ApiKey
            };
        }

        /// <summary>
        /// Returns false rather than throwing, so callers learn only pass or fail; the cause is
        /// written to the error log.
        /// </summary>
        public bool TestSettings(CytaNorSettings cytaNorSettings)
        {
            try
            {
                _tester.TestApiConnection(cytaNorSettings.ServiceAddress, cytaNorSettings.ApiKey, this);
                return true;
            }
            catch (Exception e)
            {
                Logger.Error(e, "Cloud connection test failed");
                return false;
            }
        }

        public void SaveSettings(CytaNorSettings cytaNorSettings) => _store.SaveSettings(cytaNorSettings);

        public CytaNorSettings GetSettings() => _store.GetSettings();
    }
}
