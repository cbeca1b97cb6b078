/*
 * Contract for finding Sage customers by account reference. Callers can set refreshCached, which
 * defaults to false, to ask for a fresh list.
 */
using System.Collections.Generic;
using AccountsPackage.Common.Model.Accounts;

namespace AccountsPackage.Sage.Line50.Helpers
{
    public interface ISageCustomerHelper
    {
        CustomerDetail GetCustomer(string accountRef);
        List<CustomerDetail> GetCustomers(bool refreshCached = false);
        bool CheckCustomerExists(string accountNo);
    }
}
