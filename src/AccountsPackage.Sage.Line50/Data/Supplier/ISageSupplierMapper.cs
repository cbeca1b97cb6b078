using AccountsPackage.Common.DataAccess;
using AccountsPackage.Common.Model.Accounts;

namespace AccountsPackage.Sage.Line50.Data.Supplier
{
    /// <summary>
    /// Builds one SupplierDetail from the reader's current row.
    /// </summary>
    public interface ISageSupplierMapper : IDataReaderMapper<SupplierDetail>
    {
    }
}
