/*
 * Declares a contract to push customer and supplier details out, pull sales, purchase and stock
 * nominal transactions in, and report each record's outcome.
 */
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Accounts.Abstract;

namespace CytaNor.AccountsBridge.BusinessLogic.WebAccess
{
    public interface IWebClientWrapper:IExceptionWebLogger
    {
        void UploadCustomers(CustomerDetail[] customers);
        void UploadSuppliers(SupplierDetail[] suppliers);
        SalesNominalTransaction[] GetSalesNominals();
        PurchaseNominalTransaction[] GetPurchaseNominals();
        StockNominalTransaction[] GetStockNominals();
        void PostSuccess(IAccountsRecord record);
        /// <summary>
        /// Unlike PostSuccess, a failure report also carries free-text notes with the record.
        /// </summary>
        void PostFailure(IAccountsRecord record, string notes);
    }
}
