/*
 * Turns one currency row from a data reader into a SageCurrency with its code, number and base
 * flag.
 */
namespace AccountsPackage.Sage.Line50.Data.Currency
{
    using System.Data;
    using AccountsPackage.Common.DataAccess;
    
    public class SageCurrencyMapper : ISageCurrencyMapper
    {
        /// <summary>
        /// Both casts need short columns; any other type, or a null number, throws
        /// InvalidCastException.
        /// </summary>
        public SageCurrency FromDataReader(IDataReader reader)
        {
            // Any nonzero BASE_CURRENCY marks the base currency.
            var record = new SageCurrency
            {
                Code = reader["CODE"].ToString(),
                Number = (short)reader["NUMBER"],
                IsBaseCurrency = (short)reader["BASE_CURRENCY"] != 0
            };

            return record;
        }
    }
}
