/*
 * Returns the current accounts package settings object.
 */
using AccountsPackage.Common.Model.Package;

namespace CytaNor.AccountsBridge.BusinessLogic.Setup
{
    public interface IAccountsPackageCurrentSettingsProvider
    {
        AccountsPackageSettings GetCurrentSettings();
    }
}
