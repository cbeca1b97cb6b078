/*
 * Contract for copying fields from a data reader's current row into an existing TransactorDetail,
 * which is filled in place rather than returned.
 */
using System.Data;
using AccountsPackage.Common.Model.Accounts.Abstract;

namespace AccountsPackage.Sage.Line50.Data
{
    public interface ISageTransactorDetailPopulator
    {
        void PopulateTransactorDetail(IDataReader reader, TransactorDetail transactorDetail);
    }
}
