/*
 * Contract for posting a stock nominal transaction together with its package identifier.
 */
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Sage.Line200.Handlers
{
    public interface IStockNominalPoster
    {
        void Post(StockNominalTransaction transaction, IAccountsPackageIdentifier packageIdentifier);
    }
}
