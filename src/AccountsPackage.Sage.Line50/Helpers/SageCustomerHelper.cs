/*
 * Looks up Sage customers by account number in a list fetched once from the repository and cached
 * until GetCustomers is asked to refresh it.
 */
using System.Collections.Generic;
using System.Linq;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Sage.Line50.Data.Customer;

namespace AccountsPackage.Sage.Line50.Helpers
{
    public class SageCustomerHelper : ISageCustomerHelper
    {
        private readonly ISageCustomerRepository _customerRepository;
        private List<CustomerDetail> _customers;

        public SageCustomerHelper(ISageCustomerRepository customerRepository)
        {
            this._customerRepository = customerRepository;
        }

        private IEnumerable<CustomerDetail> Customers => _customers ?? (_customers = _customerRepository.GetCustomers());

        public CustomerDetail GetCustomer(string accountRef)
        {
            // Exact, case-sensitive match. Returns null when absent, and throws
            // InvalidOperationException if two customers share the number.
            return Customers.SingleOrDefault(x => x.CustomerAccountNumber.Equals(accountRef));
        }

        public List<CustomerDetail> GetCustomers(bool refreshCached = false)
        {
            if (refreshCached)
            {
                // Clearing the cache makes the next access reload from the repository, so later
                // GetCustomer calls see the fresh data too.
                _customers = null;
            }
            // ToList returns a new list, so a caller changing it leaves the cache untouched.
            return Customers.ToList();
        }

        public bool CheckCustomerExists(string accountNo)
        {
            return GetCustomer(accountNo) != null;
        }
    }
}
