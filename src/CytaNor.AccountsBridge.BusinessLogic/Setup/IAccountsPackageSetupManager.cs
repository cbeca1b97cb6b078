/*
 * Setup operations for accounts packages: listing the supported packages, creating a settings
 * object for a package id and version, and testing settings, on top of reading the current
 * settings.
 */
using AccountsPackage.Common.Model.Package;
using System.Collections.Generic;

namespace CytaNor.AccountsBridge.BusinessLogic.Setup
{
    public interface IAccountsPackageSetupManager : IAccountsPackageCurrentSettingsProvider
    {
        List<AccountsPackageInfo> GetAccountsPackagesSupported();
        AccountsPackageSettings CreateSettingsObject(string packageId, int version);
        AccountsPackageSettingsStatus TestSettings(AccountsPackageSettings settings);
    }
}
