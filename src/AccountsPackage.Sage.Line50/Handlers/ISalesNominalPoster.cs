/*
 * Contract for posting a sales nominal transaction into Sage through a work space that the caller
 * supplies, together with the identifier of the accounts package.
 */
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Package;
using AccountsPackage.Sage.Line50.SageDataObjectWrappers;

namespace AccountsPackage.Sage.Line50.Handlers
{
    public interface ISalesNominalPoster
    {
        void Post(SalesNominalTransaction transaction, ISageWorkSpace sageWorkSpace,
            IAccountsPackageIdentifier packageIdentifier);
    }
}
