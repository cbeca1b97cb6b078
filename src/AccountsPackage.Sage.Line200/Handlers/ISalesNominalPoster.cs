/*
 * Contract for posting a sales nominal transaction together with its package identifier.
 */
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Sage.Line200.Handlers
{
    public interface ISalesNominalPoster
    {
        void Post(SalesNominalTransaction transaction, IAccountsPackageIdentifier packageIdentifier);
    }
}
