using System;
using AccountsPackage.Common.Model.Package;
using CytaNor.AccountsBridge.BusinessLogic.Helpers;
using CytaNor.AccountsBridge.BusinessLogic.Persistence;

namespace CytaNor.AccountsBridge.BusinessLogic.Settings.AccountsPackage
{
    /// <summary>
    /// Keeps the accounts package settings encrypted; the file can be read as the generic settings
    /// or as the settings type of the package version.
    /// </summary>
    public class AccountsPackageSettingsStore : SecureObjectPersister<AccountsPackageSettings>, IAccountsPackageSettingsStore
    {
        public const string FileName = "settings_ap";

        public AccountsPackageSettingsStore(IEncryptionHelper encryptionHelper, IApplicationSettings appSettings) : base(FileName, encryptionHelper, appSettings)
        {
        }

        public AccountsPackageSettings GetSettings(Type settingsType) => (AccountsPackageSettings)LoadFromFile(FullFilePath, settingsType);
    }
}
