/*
 * Marks a connection failure caused by the username already being in use. PackageLinkTester
 * catches this type and treats that case as a passed test.
 */
namespace AccountsPackage.Sage.Line50.Exceptions
{
    using System;
    using AccountsPackage.Common.Exceptions.AccountingSystem;
    using AccountsPackage.Common.Model.Package;

    public class UsernameInUseException : AccountsApiLibraryConnectionFailureException
    {
        public UsernameInUseException(string message, IAccountsPackageIdentifier packageIdentifier, Exception innerException = null) 
            : base(message, packageIdentifier, innerException)
        {
        }
    }
}
