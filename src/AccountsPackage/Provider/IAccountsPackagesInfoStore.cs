using System.Collections.Generic;
using AccountsPackage.Common.Interfaces;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Provider
{
    /// <summary>
    /// Looks up package providers by id and lists metadata for the active packages.
    /// </summary>
    public interface IAccountsPackagesInfoStore
    {
        /// <summary>
        /// gets metadata about all available packages
        /// </summary>
        IEnumerable<AccountsPackageInfo> GetAccountsPackages();
        /// <summary>
        /// gets specific provider
        /// </summary>
        IAccountsPackageProvider GetAccountsPackageProvider(string packageId);
    }
}
