/*
 * Persistence contract for accounts package settings, read back either generically or as a given
 * runtime settings type.
 */
using AccountsPackage.Common.Model.Package;
using System;

namespace CytaNor.AccountsBridge.BusinessLogic.Settings.AccountsPackage
{
    public interface IAccountsPackageSettingsStore
    {
        void SaveSettings(AccountsPackageSettings settings);
        AccountsPackageSettings GetSettings();
        AccountsPackageSettings GetSettings(Type settingsType);
    }
}
