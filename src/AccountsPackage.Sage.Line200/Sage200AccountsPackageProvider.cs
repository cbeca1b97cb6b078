/*
 * Factory the host uses to get a Sage 200 package. CreatePackage checks that the given settings
 * are the Sage 200 type and pass validation, stores them in the settings holder, and only then has
 * the object creator build a Sage200AccountsPackage. Storing first matters because the package and
 * its helper read settings from the holder.
 */
using System.Collections.Generic;
using AccountsBridge.Common.Helpers;
using AccountsBridge.Common.Windsor;
using AccountsPackage.Common.Exceptions.AccountingSystem;
using AccountsPackage.Common.Interfaces;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Sage.Line200
{
    public class Sage200AccountsPackageProvider : IAccountsPackageProvider
    {
        private readonly AccountsPackageInfo _accountsPackageInfo;
        private readonly ISage200CurrentSettingsHolder _settingsHolder;
        private readonly IObjectCreator _objectCreator;
        private readonly IValidationHelper _validationHelper;

        public Sage200AccountsPackageProvider(ISage200CurrentSettingsHolder settingsHolder, IObjectCreator objectCreator,
            IValidationHelper validationHelper)
        {
            _settingsHolder = settingsHolder;
            _objectCreator = objectCreator;
            _validationHelper = validationHelper;

            // Built once per provider, so GetInfo returns the same instance every time.
            _accountsPackageInfo = new Sage200AccountsPackageInfo();
        }

        public string PackageId => _accountsPackageInfo.PackageId;

        public AccountsPackageInfo GetInfo()
        {
            return _accountsPackageInfo;
        }

        public IAccountsPackage CreatePackage(AccountsPackageSettings settings)
        {
            var convertedSettings = ConvertSettings(settings);
            // The holder is registered as a singleton, so this replaces the settings for
            // everything resolved from the same container.
            _settingsHolder.SetSettings(convertedSettings);

            var settingsParam = new KeyValuePair<string, object>("settings", convertedSettings);

            return _objectCreator.Create<Sage200AccountsPackage>(settingsParam);
        }

        /// <summary>
        /// The version id is not used; every version gets the same settings type.
        /// </summary>
        public AccountsPackageSettings CreateSettings(int versionId) => new Sage200AccountsPackageSettings();

        private Sage200AccountsPackageSettings ConvertSettings(AccountsPackageSettings settings)
        {
            // A null or differently typed settings object fails here as "Incorrect settings type".
            var sage200AccountsPackageSettings = settings as Sage200AccountsPackageSettings;
            if (sage200AccountsPackageSettings == null)
                throw new PackageSettingsException("Incorrect settings type", settings, null);

            var validationError = _validationHelper.Validate(sage200AccountsPackageSettings);
            // Validate returns error text, where null or empty means valid. Any message is
            // appended to "Invalid settings: ".
            if (!string.IsNullOrEmpty(validationError))
                throw new PackageSettingsException("Invalid settings: " + validationError, settings, null);

            return sage200AccountsPackageSettings;
        }
    }
}
