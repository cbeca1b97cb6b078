/*
 * Contract for reading customer records from Sage as CustomerDetail objects.
 */
using System.Collections.Generic;
using AccountsPackage.Common.Model.Accounts;

namespace AccountsPackage.Sage.Line50.Data.Customer
{
    public interface ISageCustomerRepository
    {
        List<CustomerDetail> GetCustomers();
    }
}
