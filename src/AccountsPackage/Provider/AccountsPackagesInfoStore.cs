/*
 * Lists the active packages reported by the injected providers and finds the provider for a
 * package id, which AccountsPackagesProvider relies on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AccountsPackage.Common.Interfaces;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Provider
{
    public class AccountsPackagesInfoStore : IAccountsPackagesInfoStore
    {
        private readonly IEnumerable<IAccountsPackageProvider> _accountsPackageProviders;

        private IEnumerable<AccountsPackageInfo> _accountsPackageInfos;

        public AccountsPackagesInfoStore(IEnumerable<IAccountsPackageProvider> accountsPackageProviders)
        {
            _accountsPackageProviders = accountsPackageProviders;
        }

        public IEnumerable<AccountsPackageInfo> GetAccountsPackages()
        {
            // The stored value is a deferred LINQ query, so GetInfo runs again each time the
            // result is enumerated; when the providers are null, nothing is stored and an empty
            // sequence is returned.
            if (_accountsPackageInfos == null && _accountsPackageProviders != null)
            {
                var infos = _accountsPackageProviders.Select(x => x.GetInfo());
                _accountsPackageInfos = infos.Where(x => x.Active);
            }
            return _accountsPackageInfos ?? Enumerable.Empty<AccountsPackageInfo>();
        }

        public IAccountsPackageProvider GetAccountsPackageProvider(string packageId)
        {
            // Inactive providers still match here; no match gives null, and two providers sharing
            // an id throw.
            return _accountsPackageProviders.SingleOrDefault(x => x.PackageId.Equals(packageId));
        }
    }
}
