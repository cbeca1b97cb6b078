/*
 * Defines a PackageSettingsException subtype whose single constructor forwards a message and
 * package identifier to the base, passing null as the third argument.
 */
using AccountsPackage.Common.Exceptions.AccountingSystem;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Sage.Line200.Exceptions
{
    public class CompanyNotFoundException : PackageSettingsException
    {
        public CompanyNotFoundException(string message, IAccountsPackageIdentifier packageIdentifier)
            : base(message, packageIdentifier, null)
        {
        }
    }
}
