/*
 * Contract for a source of supplier details, returned as a sequence by GetList.
 */
using AccountsPackage.Common.Model.Accounts;
using System.Collections.Generic;

namespace AccountsPackage.Sage.Line200.Handlers
{
    public interface ISuppliersProvider
    {
        IEnumerable<SupplierDetail> GetList();
    }
}
