/*
 * Gives the bridge one way into the accounts package. Each public call reads the current settings,
 * has the provider create a package from them, runs one operation on it and disposes it before
 * returning. No package is kept between calls, and the settings are fetched again for every call.
 * The void operations go through the Action overload of Use, which wraps each one as a function
 * returning a throwaway true, so one generic path handles both creation and disposal.
 */
using System;
using AccountsPackage.Common.Interfaces;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Provider;
using CytaNor.AccountsBridge.BusinessLogic.Setup;

namespace CytaNor.AccountsBridge.BusinessLogic
{
    public class AccountsPackageWrapper : IAccountsPackageWrapper
    {
        private readonly IAccountsPackagesProvider _accountsPackagesProvider;
        private readonly IAccountsPackageCurrentSettingsProvider _currentSettingsProvider;

        public AccountsPackageWrapper(IAccountsPackagesProvider accountsPackagesProvider, IAccountsPackageCurrentSettingsProvider currentSettingsProvider)
        {
            _accountsPackagesProvider = accountsPackagesProvider;
            _currentSettingsProvider = currentSettingsProvider;
        }

        public CustomerDetail[] GetCustomers() => Use(package => package.GetCustomers());

        public SupplierDetail[] GetSuppliers() => Use(package => package.GetSuppliers());

        public void PostSaleTransaction(SalesNominalTransaction transaction) => Use(package => package.PostSaleTransaction(transaction));

        public void PostPurchaseTransaction(PurchaseNominalTransaction transaction) => Use(package => package.PostPurchaseTransaction(transaction));

        public void PostStockTransaction(StockNominalTransaction transaction) => Use(package => package.PostStockTransaction(transaction));

        private void Use(Action<IAccountsPackage> action) => Use(package =>
        {
            action(package);
            return true;
        });

        /// <summary>
        /// The using block disposes the package even when func throws, and the exception still
        /// reaches the caller.
        /// </summary>
        private T Use<T>(Func<IAccountsPackage, T> func)
        {
            using (var package = _accountsPackagesProvider.CreateAccountsPackage(_currentSettingsProvider.GetCurrentSettings()))
            {
                return func(package);
            }
        }
    }
}
