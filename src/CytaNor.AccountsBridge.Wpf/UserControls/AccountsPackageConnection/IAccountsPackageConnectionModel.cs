/*
 * Model contract for the package connection control: saved settings, package and version lists,
 * building settings for a selection, testing them, and a completeness check.
 */
using System.Collections.Generic;
using AccountsPackage.Common.Model.Package;

namespace CytaNor.AccountsBridge.Wpf.UserControls.AccountsPackageConnection
{
    public interface IAccountsPackageConnectionModel
    {
        AccountsPackageSettings GetSettings();

        IEnumerable<PackageInfo> GetPackages();

        IEnumerable<VersionInfo> GetVersions(string packageId);

        AccountsPackageSettings GetSettings(string packageId, int versionId);

        void TestConnection(AccountsPackageSettings settings);

        bool CheckAllValuesProvided(AccountsPackageSettings settings);
    }
}
