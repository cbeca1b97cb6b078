/*
 * Backs the package setup. It lists supported packages from the info store and has the provider
 * build an empty settings object for a package and version. It tests settings by basic validation,
 * then by creating the package and calling TestLink. It also supplies the current settings to the
 * rest of the bridge: the stored file is read first as generic settings and, when the stored ids
 * match a known version, read again as that version's settings type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AccountsBridge.Common.Helpers;
using AccountsPackage.Common.Exceptions.AccountingSystem;
using AccountsPackage.Common.Model.Package;
using AccountsPackage.Provider;
using CytaNor.AccountsBridge.BusinessLogic.Settings.AccountsPackage;
using Statuses = AccountsPackage.Common.Model.Package.AccountsPackageSettingsStatus.Statuses;

namespace CytaNor.AccountsBridge.BusinessLogic.Setup
{
    /// <summary>
    /// Lists the packages on offer, makes and tests their settings, and reads the stored ones as
    /// the settings type of the version they name.
    /// </summary>
    public class AccountsPackageSetupManager : IAccountsPackageSetupManager, IAccountsPackageCurrentSettingsProvider
    {
        private readonly IAccountsPackagesInfoStore _infoStore;
        private readonly IAccountsPackagesProvider _packagesProvider;
        private readonly IAccountsPackageSettingsManager _settingsManager;
        private readonly IValidationHelper _validationHelper;

        public AccountsPackageSetupManager(IAccountsPackagesInfoStore infoStore, IAccountsPackagesProvider packagesProvider,
            IAccountsPackageSettingsManager settingsManager, IValidationHelper validationHelper)
        {
            _infoStore = infoStore;
            _packagesProvider = packagesProvider;
            _settingsManager = settingsManager;
            _validationHelper = validationHelper;
        }

        public List<AccountsPackageInfo> GetAccountsPackagesSupported() => _infoStore.GetAccountsPackages().ToList();

        public AccountsPackageSettings CreateSettingsObject(string packageId, int version) => _packagesProvider.CreateSettings(packageId, version);

        /// <summary>
        /// Returns a status instead of throwing. The catch clauses map exception types to statuses,
        /// and anything unmatched is reported as Invalid with its message.
        /// </summary>
        public AccountsPackageSettingsStatus TestSettings(AccountsPackageSettings settings)
        {
            var errors = _validationHelper.Validate(settings);
            if (!string.IsNullOrEmpty(errors))
            {
                return new AccountsPackageSettingsStatus(Statuses.FailedBasicValidation, errors);
            }

            try
            {
                // The package is disposed before the Ok status is built, so a failure while
                // disposing is caught and reported like a failed link test.
                using (var package = _packagesProvider.CreateAccountsPackage(settings))
                {
                    package.TestLink();
                }

                return new AccountsPackageSettingsStatus(Statuses.Ok);
            }
            catch (PackageSettingsException e)
            {
                return new AccountsPackageSettingsStatus(Statuses.Invalid, e.Message);
            }
            catch (Exception e) when (e is AccountsApiLibraryInstantiationFailureException || e is AccountsApiLibraryConnectionFailureException)
            {
                return new AccountsPackageSettingsStatus(Statuses.InvalidApiLibraryDetails, e.Message);
            }
            catch (AccountsDatabaseConnectionFailureException e)
            {
                return new AccountsPackageSettingsStatus(Statuses.InvalidDatabaseConnectionDetails, e.Message);
            }
            catch (Exception e)
            {
                return new AccountsPackageSettingsStatus(Statuses.Invalid, e.Message);
            }
        }

        /// <summary>
        /// For example, stored ids naming a package and version listed in the info store give the
        /// settings read again as that version's SettingsType. Ids that match nothing give the
        /// generic settings as first read. In the matched case the file is read twice.
        /// </summary>
        public AccountsPackageSettings GetCurrentSettings()
        {
            var settings = _settingsManager.GetGenericSettings();
            var version = _infoStore.GetAccountsPackages().FirstOrDefault(x => x.PackageId == settings.PackageId)?
                .Versions.FirstOrDefault(x => x.VersionId == settings.VersionId);
            return version == null ? settings : _settingsManager.GetTypeSpecificSettings(version.SettingsType);
        }
    }
}
