using AccountsPackage.Common.DataAccess;
using AccountsPackage.Common.Model.Accounts;

namespace AccountsPackage.Sage.Line50.Data.Customer
{
    /// <summary>
    /// Builds one CustomerDetail from the reader's current row.
    /// </summary>
    public interface ISageCustomerMapper : IDataReaderMapper<CustomerDetail>
    {
    }
}
