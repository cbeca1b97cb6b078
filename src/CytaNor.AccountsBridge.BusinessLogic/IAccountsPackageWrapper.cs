using AccountsPackage.Common.Model.Accounts;

namespace CytaNor.AccountsBridge.BusinessLogic
{
    /// <summary>
    /// The accounts package named by the current settings, created afresh for each call.
    /// </summary>
    public interface IAccountsPackageWrapper
    {
        CustomerDetail[] GetCustomers();
        SupplierDetail[] GetSuppliers();
        void PostSaleTransaction(SalesNominalTransaction transaction);
        void PostPurchaseTransaction(PurchaseNominalTransaction transaction);
        void PostStockTransaction(StockNominalTransaction transaction);
    }
}
