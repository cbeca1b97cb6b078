/*
 * Creates Sage 50 packages and their default settings. CreateSettings builds settings for one
 * version id: it derives the ODBC DSN name and reads the data path from that DSN's registry entry.
 * CreatePackage checks that the settings are Sage 50 settings and pass validation, and stores them
 * in the settings holder. It then has the object creator build a Sage50AccountsPackage, which
 * reads the settings back from that holder.
 */
using System.Collections.Generic;
using AccountsBridge.Common.Helpers;
using AccountsBridge.Common.Windsor;
using AccountsPackage.Common.Exceptions.AccountingSystem;
using AccountsPackage.Common.Interfaces;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Sage.Line50
{
    public class Sage50AccountsPackageProvider : IAccountsPackageProvider
    {
        private const string Sage50RegistryDataPath =
            @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\ODBC\ODBC.INI\SageLine50v";

        private readonly AccountsPackageInfo _accountsPackageInfo;
        private readonly ISage50CurrentSettingsHolder _settingsHolder;
        private readonly IObjectCreator _objectCreator;
        private readonly IValidationHelper _validationHelper;
        private readonly IWindowsRegistryHelper _windowsRegistryHelper;

        public Sage50AccountsPackageProvider(ISage50CurrentSettingsHolder settingsHolder,
            IObjectCreator objectCreator,
            IValidationHelper validationHelper,
            IWindowsRegistryHelper windowsRegistryHelper)
        {
            _settingsHolder = settingsHolder;
            _objectCreator = objectCreator;
            _validationHelper = validationHelper;
            _windowsRegistryHelper = windowsRegistryHelper;
            // Package info is built once per provider, and GetInfo returns that same instance
            // every time.
            _accountsPackageInfo = new Sage50AccountsPackageInfo();
        }

        public string PackageId => _accountsPackageInfo.PackageId;

        public AccountsPackageInfo GetInfo()
        {
            return _accountsPackageInfo;
        }

        public IAccountsPackage CreatePackage(AccountsPackageSettings settings)
        {
            var convertedSettings = ConvertSettings(settings);
            // The holder is registered as a singleton, so this call replaces the settings seen by
            // every package from the same container, including packages created earlier.
            _settingsHolder.SetSettings(convertedSettings);
            var parameter = new KeyValuePair<string, object>("settings", convertedSettings);
            return _objectCreator.Create<Sage50AccountsPackage>(parameter);
        }

        /// <summary>
        /// For version 24 this gives OdbcDsn "SageLine50v24" and the DataPathname value read from
        /// the registry key ending in SageLine50v24; Username and Password are left unset.
        /// </summary>
        public AccountsPackageSettings CreateSettings(int versionId)
        {
            return new Sage50AccountsPackageSettings
            {
                OdbcDsn = $"SageLine50v{versionId}",
                AppDataPath = GetAppDataPath(versionId),
            };
        }

        private string GetAppDataPath(int versionId)
        {
            var registryPath = Sage50RegistryDataPath + versionId;
            // An empty string is the default handed to the helper for when the value is absent.
            var appDataPath = _windowsRegistryHelper.GetValue(registryPath, "DataPathname", string.Empty);
            return appDataPath.ToString();
        }

        private Sage50AccountsPackageSettings ConvertSettings(AccountsPackageSettings settings)
        {
            // A null argument and settings of another package's type both end in the same
            // exception, since "as" yields null for either.
            var convertedSettings = settings as Sage50AccountsPackageSettings;

            if (convertedSettings == null)
            {
                throw new PackageSettingsException("Incorrect settings type", settings);
            }

            // Any non-empty error text from the validator rejects the settings, and that text is
            // appended to the message.
            var errors = _validationHelper.Validate(convertedSettings);

            if (!string.IsNullOrEmpty(errors))
            {
                throw new PackageSettingsException("Invalid settings: " + errors, settings);
            }

            return convertedSettings;
        }
    }
}
