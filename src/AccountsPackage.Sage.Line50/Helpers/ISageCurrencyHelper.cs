/*
 * Contract for currency handling: it checks a nominal transaction's currency against the accounts
 * package and maps text currency codes onto Sage's numeric currencies relative to the base
 * currency.
 */
using AccountsPackage.Common.Model.Accounts.Abstract;
using AccountsPackage.Common.Model.Package;
using AccountsPackage.Sage.Line50.Data.Currency;

namespace AccountsPackage.Sage.Line50.Helpers
{
    public interface ISageCurrencyHelper
    {
        void ValidateCurrency(NominalTransaction transaction, IAccountsPackageIdentifier packageIdentifier);
        SageCurrency GetBaseCurrency();
        /// <summary>
        /// Sage identifies a currency by a short number rather than by the text code.
        /// </summary>
        short ConvertToSageCurrency(string currencyCode);
        bool CheckIsForeignCurrency(string transactionCurrencyCode);
    }
}
