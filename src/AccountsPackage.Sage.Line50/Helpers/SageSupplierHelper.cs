/*
 * Looks up Sage suppliers by account number in the same way as the customer helper: the list is
 * fetched once and reused until GetSuppliers is asked to refresh it.
 */
using System.Collections.Generic;
using System.Linq;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Sage.Line50.Data.Supplier;

namespace AccountsPackage.Sage.Line50.Helpers
{
    public class SageSupplierHelper : ISageSupplierHelper
    {
        private readonly ISageSupplierRepository _supplierRepository;
        private List<SupplierDetail> _suppliers;

        public SageSupplierHelper(ISageSupplierRepository supplierRepository)
        {
            this._supplierRepository = supplierRepository;
        }

        private IEnumerable<SupplierDetail> Suppliers => _suppliers ?? (_suppliers = _supplierRepository.GetSuppliers());

        public SupplierDetail GetSupplier(string accountRef)
        {
            // Exact, case-sensitive match. Returns null when absent, and throws
            // InvalidOperationException if two suppliers share the number.
            return Suppliers.SingleOrDefault(x => x.SupplierAccountNumber.Equals(accountRef));
        }

        public List<SupplierDetail> GetSuppliers(bool refreshCached = false)
        {
            if (refreshCached)
            {
                // Clearing the cache makes the next access reload, so later GetSupplier calls see
                // the fresh data too.
                _suppliers = null;
            }
            // ToList returns a new list, so a caller changing it leaves the cache untouched.
            return Suppliers.ToList();
        }

        public bool CheckSupplierExists(string accountNo)
        {
            return GetSupplier(accountNo) != null;
        }
    }
}
