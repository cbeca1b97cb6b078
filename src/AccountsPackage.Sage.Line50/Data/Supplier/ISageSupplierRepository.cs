/*
 * Contract for reading supplier records from Sage as SupplierDetail objects.
 */
using System.Collections.Generic;
using AccountsPackage.Common.Model.Accounts;

namespace AccountsPackage.Sage.Line50.Data.Supplier
{
    public interface ISageSupplierRepository
    {
        List<SupplierDetail> GetSuppliers();
    }
}
