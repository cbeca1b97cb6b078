/*
 * Loads, saves and validates accounts package settings, either generic or as a given settings
 * type; the settings check part uses GetGenericSettings and ValidateSettings.
 */
using AccountsPackage.Common.Model.Package;
using System;

namespace CytaNor.AccountsBridge.BusinessLogic.Settings.AccountsPackage
{
    public interface IAccountsPackageSettingsManager
    {
        AccountsPackageSettings GetGenericSettings();
        AccountsPackageSettings GetTypeSpecificSettings(Type settingsType);
        void SaveSettings(AccountsPackageSettings settings);
        bool ValidateSettings(AccountsPackageSettings settings);
    }
}
