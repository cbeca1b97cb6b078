/*
 * Reads every row of the CURRENCY table through the base repository's Retrieve and the injected
 * currency mapper. The selected column names are the ones that mapper has to read, so renaming one
 * here needs the same change there.
 */
namespace AccountsPackage.Sage.Line50.Data.Currency
{
    using System.Collections.Generic;
    using AccountsPackage.Common.DataAccess;
    using AccountsPackage.Sage.Line50.Data.BaseClasses;

    public class SageCurrencyRepository : Sage50Repository<SageCurrency>, ISageCurrencyRepository
    {
        private readonly ISageCurrencyMapper _mapper;

        public SageCurrencyRepository(ISageConnectionProvider connectionProvider, ISageCurrencyMapper mapper) : base(connectionProvider)
        {
            _mapper = mapper;
        }

        public List<SageCurrency> GetCurrencies()
        {
            return Retrieve(@"SELECT 
                    CODE, 
                    NUMBER, 
                    BASE_CURRENCY 
                  FROM 
                    CURRENCY", _mapper);
        }
    }
}
