/*
 * Passes settings reads and saves straight to the encrypted store, and checks settings with the
 * validation helper.
 */
using System;
using AccountsBridge.Common.Helpers;
using AccountsPackage.Common.Model.Package;

namespace CytaNor.AccountsBridge.BusinessLogic.Settings.AccountsPackage
{
    public class AccountsPackageSettingsManager : IAccountsPackageSettingsManager
    {
        private readonly IAccountsPackageSettingsStore _store;
        private readonly IValidationHelper _validationHelper;

        public AccountsPackageSettingsManager(IAccountsPackageSettingsStore store, IValidationHelper validationHelper)
        {
            _store = store;
            _validationHelper = validationHelper;
        }

        /// <summary>
        /// Reads the file as the base settings type, which carries the package and version ids used
        /// to pick the specific type.
        /// </summary>
        public AccountsPackageSettings GetGenericSettings() => _store.GetSettings();

        public AccountsPackageSettings GetTypeSpecificSettings(Type settingsType) => _store.GetSettings(settingsType);

        public void SaveSettings(AccountsPackageSettings settings) => _store.SaveSettings(settings);

        /// <summary>
        /// Valid means the helper returned no error text: null or empty counts as passing, and any
        /// other text as failing.
        /// </summary>
        public bool ValidateSettings(AccountsPackageSettings settings) => string.IsNullOrEmpty(_validationHelper.Validate(settings));
    }
}
