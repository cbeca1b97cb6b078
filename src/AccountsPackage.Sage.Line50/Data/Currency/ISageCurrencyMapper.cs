/*
 * Contract for turning one data reader row into a SageCurrency, extending the generic
 * IDataReaderMapper<SageCurrency>.
 */
using System.Data;

using AccountsPackage.Common.DataAccess;

namespace AccountsPackage.Sage.Line50.Data.Currency
{
    public interface ISageCurrencyMapper : IDataReaderMapper<SageCurrency>
    {
        SageCurrency FromDataReader(IDataReader reader);
    }
}
