/*
 * Contract for a source of customer details, returned as a sequence by GetList.
 */
using AccountsPackage.Common.Model.Accounts;
using System.Collections.Generic;

namespace AccountsPackage.Sage.Line200.Handlers
{
    public interface ICustomersProvider
    {
        IEnumerable<CustomerDetail> GetList();
    }
}
