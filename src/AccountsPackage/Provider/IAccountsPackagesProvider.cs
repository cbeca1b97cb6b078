using AccountsPackage.Common.Interfaces;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Provider
{
    public interface IAccountsPackagesProvider
    {
        /// <summary>
        /// Builds the package whose PackageId is in settings; returns null if no such package is
        /// registered.
        /// </summary>
        IAccountsPackage CreateAccountsPackage(AccountsPackageSettings settings);

        /// <summary>
        /// Create settings for a package, used for sharing paramaters to the package, and also as a way of getting input from the UI
        /// providing packages with specific functionality
        /// </summary>
        /// <param name="packageId">Id of the package which this settings class will apply to</param>
        /// <param name="versionId">Version of the accounts package to actually load</param>
        /// <returns>Instance of settings class which can be passed back in to instantiate an AccountsPackage</returns>
        AccountsPackageSettings CreateSettings(string packageId, int versionId);
    }
}
