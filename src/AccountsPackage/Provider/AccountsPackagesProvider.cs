/*
 * Turns a package id into settings and then into a package by passing each call to the provider
 * the info store finds for that id; settings from CreateSettings carry the id that
 * CreateAccountsPackage later looks up.
 */
using AccountsPackage.Common.Interfaces;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Provider
{
    public class AccountsPackagesProvider : IAccountsPackagesProvider
    {
        private readonly IAccountsPackagesInfoStore _accountsPackagesInfoStore;

        public AccountsPackagesProvider(IAccountsPackagesInfoStore accountsPackagesInfoStore)
        {
            _accountsPackagesInfoStore = accountsPackagesInfoStore;
        }

        public IAccountsPackage CreateAccountsPackage(AccountsPackageSettings settings)
        {
            var provider = _accountsPackagesInfoStore.GetAccountsPackageProvider(settings.PackageId);
            // Null when no provider has the settings' package id.
            return provider?.CreatePackage(settings);
        }

        public AccountsPackageSettings CreateSettings(string packageId, int versionId)
        {
            var provider = _accountsPackagesInfoStore.GetAccountsPackageProvider(packageId);
            var settings = provider?.CreateSettings(versionId);
            if (settings != null)
            {
                settings.PackageId = packageId;
                settings.VersionId = versionId;
            }
            return settings;
        }
    }
}
