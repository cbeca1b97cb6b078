/*
 * Contract for posting a purchase nominal transaction, with the package identifier passed
 * alongside it.
 */
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Sage.Line200.Handlers
{
    public interface IPurchaseNominalPoster
    {
        void Post(PurchaseNominalTransaction transaction, IAccountsPackageIdentifier packageIdentifier);
    }
}
