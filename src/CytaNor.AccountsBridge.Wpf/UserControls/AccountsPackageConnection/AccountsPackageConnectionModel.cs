/*
 * Backs the accounts package connection control. It lists supported packages and their versions
 * from the setup manager, builds a settings object for a chosen package and version, and tests it.
 * The supported list is fetched once and cached, so later package and version queries reuse it. A
 * passing test saves the settings through the settings manager, and a failing one shows its notes
 * in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using AccountsBridge.Common.Helpers;
using AccountsPackage.Common.Model.Package;
using CytaNor.AccountsBridge.BusinessLogic.Setup;
using CytaNor.AccountsBridge.BusinessLogic.Settings.AccountsPackage;

namespace CytaNor.AccountsBridge.Wpf.UserControls.AccountsPackageConnection
{
    public class AccountsPackageConnectionModel : IAccountsPackageConnectionModel
    {
        private readonly IAccountsPackageSetupManager _setupManager;
        private readonly IAccountsPackageSettingsManager _settingsManager;
        private IEnumerable<AccountsPackageInfo> _accountsPackageInfos;
        private readonly IValidationHelper _validationHelper;

        public AccountsPackageConnectionModel(IAccountsPackageSetupManager setupManager, IAccountsPackageSettingsManager settingsManager, IValidationHelper validationHelper)
        {
            _setupManager = setupManager;
            _settingsManager = settingsManager;
            _validationHelper = validationHelper;
        }

        public AccountsPackageSettings GetSettings()
        {
            return _setupManager.GetCurrentSettings();
        }

        public IEnumerable<PackageInfo> GetPackages()
        {
            return AccountsPackageInfos
                .Select(x => new PackageInfo
                {
                    Id = x.PackageId,
                    Name = x.Name
                });
        }

        /// <summary>
        /// Returns the chosen package's versions sorted by descending id, so ids 1, 3, 2 come back
        /// as 3, 2, 1.
        /// </summary>
        public IEnumerable<VersionInfo> GetVersions(string packageId)
        {
            // Single throws if no package or more than one matches, so callers must pass an id
            // taken from GetPackages.
            return AccountsPackageInfos
                .Single(p => p.PackageId.Equals(packageId))
                .Versions
                .Select(v => new VersionInfo
                {
                    Id = v.VersionId,
                    Name = v.Name,
                    SettingsType = v.SettingsType
                }).OrderByDescending(x=>x.Id);
        }

        public AccountsPackageSettings GetSettings(string packageId, int versionId)
        {
            return _setupManager.CreateSettingsObject(packageId, versionId);
        }

        public void TestConnection(AccountsPackageSettings settings)
        {
            // The result is stored on the settings object, so the caller reads the outcome from
            // settings.TestStatus.
            settings.TestStatus = _setupManager.TestSettings(settings);
            if (settings.TestStatus.Status == AccountsPackageSettingsStatus.Statuses.Ok)
            {
                // Only an Ok result is saved here.
                _settingsManager.SaveSettings(settings);
            }
            else if(!string.IsNullOrEmpty(settings.TestStatus.Notes))
            {
                MessageBox.Show(settings.TestStatus.Notes);
            }
        }

        public bool CheckAllValuesProvided(AccountsPackageSettings settings)
        {
            // A null or empty validation message counts as all values provided.
            return string.IsNullOrEmpty(_validationHelper.Validate(settings));
        }

        private IEnumerable<AccountsPackageInfo> AccountsPackageInfos
        {
            // Fetched on first use and kept for the model's lifetime; a null result is fetched
            // again on the next read.
            get { return _accountsPackageInfos ?? (_accountsPackageInfos = _setupManager.GetAccountsPackagesSupported()); }
        }
    }
}
