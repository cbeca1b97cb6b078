/*
 * A disposable work space that connects using the package settings, creates transaction posts and
 * disconnects.
 */
using System;

namespace AccountsPackage.Sage.Line50.SageDataObjectWrappers
{
    public interface ISageWorkSpace : IDisposable
    {
        void Connect(Sage50AccountsPackageSettings settings);
        TransactionPost CreateTransactionPost();
        void Disconnect();
    }
}
