/*
 * Contract for finding Sage suppliers by account reference. Callers can set refreshCached, which
 * defaults to false, to ask for a fresh list.
 */
using System.Collections.Generic;
using AccountsPackage.Common.Model.Accounts;

namespace AccountsPackage.Sage.Line50.Helpers
{
    public interface ISageSupplierHelper
    {
        SupplierDetail GetSupplier(string accountRef);
        List<SupplierDetail> GetSuppliers(bool refreshCached = false);
        bool CheckSupplierExists(string accountNo);
    }
}
