/*
 * Contract for loading the list of Sage currencies.
 */
using System.Collections.Generic;

namespace AccountsPackage.Sage.Line50.Data.Currency
{
    public interface ISageCurrencyRepository
    {
        List<SageCurrency> GetCurrencies();
    }
}
