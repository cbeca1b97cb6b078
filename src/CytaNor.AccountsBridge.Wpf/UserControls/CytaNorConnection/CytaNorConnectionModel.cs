/*
 * Connects the connection panel to the settings manager. It reads the stored address, key and
 * connection flag into a CytaNorConnectionDetails. It can also test a new address and key, and it
 * saves them as the current settings only when that test passes. Validation runs before the test
 * and throws on missing input, while failures during the test or the save come back as false.
 */
using System;
using CytaNor.AccountsBridge.BusinessLogic.Settings.CytaNor;

namespace CytaNor.AccountsBridge.Wpf.UserControls.CytaNorConnection
{
    public class CytaNorConnectionModel : ICytaNorConnectionModel
    {
        private readonly ICytaNorSettingsManager _cytaNorSettingsManager;

        public CytaNorConnectionModel(ICytaNorSettingsManager cytaNorSettingsManager)
        {
            _cytaNorSettingsManager = cytaNorSettingsManager ?? throw new ArgumentNullException(nameof(cytaNorSettingsManager));
        }

        /// <summary>
        /// Returns a new details object on each call, copied from the stored settings.
        /// </summary>
        public CytaNorConnectionDetails GetConnectionDetails()
        {
            CytaNorSettings settings = _cytaNorSettingsManager.GetSettings();
            return new CytaNorConnectionDetails()
            {
                Address = settings.ServiceAddress,
                ApiKey = settings.ApiKey,
                ConnectionOk = settings.ConnectionOk
            };
        }

        public bool TestConnection(CytaNorConnectionDetails connectionDetails)
        {
            // Validate sits outside the try, so missing details throw ArgumentNullException to the
            // caller instead of returning false.
            Validate(connectionDetails);
            try
            {
                CytaNorSettings testSettings = new CytaNorSettings()
                {
                    ServiceAddress = connectionDetails.Address,
                    ApiKey = connectionDetails.ApiKey
                };
                if (_cytaNorSettingsManager.TestSettings(testSettings))
                {
                    // The saved object holds only the tested address, the key and ConnectionOk =
                    // true; a failed or throwing test saves nothing.
                    testSettings.ConnectionOk = true;
                    _cytaNorSettingsManager.SaveSettings(testSettings);
                    return true;
                }
            }
            catch (Exception)
            {
                // no logging available so swallow exception.
            }
            return false;
        }

        private void Validate(CytaNorConnectionDetails connectionDetails)
        {
            if (connectionDetails == null)
            {
                throw new ArgumentNullException(nameof(connectionDetails));
            }
            // Whitespace-only values count as missing: an Address of "  " throws with the
            // parameter name Address.
            if (string.IsNullOrWhiteSpace(connectionDetails.Address))
            {
                throw new ArgumentNullException(nameof(connectionDetails.Address));
            }
            if (string.IsNullOrWhiteSpace(connectionDetails.ApiKey))
            {
                throw new ArgumentNullException(nameof(connectionDetails.ApiKey));
            }
        }
    }

    public class CytaNorConnectionDetails
    {
        public string Address { get; set; }
        public string ApiKey { get; set; }
        public bool ConnectionOk { get; set; }
    }
}
