/*
 * Checks a transaction's currency code against the currency of the customer or supplier it names.
 * It also answers base-currency and code-to-number questions from a currency list read once from
 * the repository. ValidateCurrency picks the customer or supplier helper by record type, looks up
 * the account, then compares codes; the other public methods search the cached list. The list is
 * loaded on first use and kept for the helper's lifetime, so this instance does not see currencies
 * added in Sage afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using AccountsPackage.Common.Exceptions.AccountingSystem;
using AccountsPackage.Common.Exceptions.Transaction;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Accounts.Abstract;
using AccountsPackage.Common.Model.Package;
using AccountsPackage.Sage.Line50.Data.Currency;

namespace AccountsPackage.Sage.Line50.Helpers
{
    public class SageCurrencyHelper: ISageCurrencyHelper
    {
        private readonly ISageCustomerHelper _customerHelper;
        private readonly ISageSupplierHelper _supplierHelper;

        private readonly ISageCurrencyRepository _currencyRepository;
        private readonly ISage50CurrentSettingsHolder _sage50CurrentSettingsHolder;
        /// <summary>
        /// Filled lazily by Currencies and never cleared in this class; null means not loaded yet.
        /// </summary>
        private List<SageCurrency> _currencies;

        public SageCurrencyHelper(ISageCustomerHelper customerHelper,
            ISageSupplierHelper supplierHelper,
            ISageCurrencyRepository currencyRepository,
            ISage50CurrentSettingsHolder sage50CurrentSettingsHolder)
            
        {
            this._customerHelper = customerHelper;
            this._currencyRepository = currencyRepository;
            this._sage50CurrentSettingsHolder = sage50CurrentSettingsHolder;
            this._supplierHelper = supplierHelper;
        }

        private IEnumerable<SageCurrency> Currencies => _currencies ?? (_currencies = _currencyRepository.GetCurrencies());

        public void ValidateCurrency(NominalTransaction transaction, IAccountsPackageIdentifier packageIdentifier)
        {
            // Skipping currency check if nothing is specified in the transaction.
            // This means we will use the Sage account's default currency.
            // This will happen with Nominal Journals or normal Sales or Purchase Invoices
            // in Accounts that only use one currency


            if (string.IsNullOrEmpty(transaction.CurrencyCode)) 
                return;

            // Reached only when a currency code is present. An empty account number leaves no
            // account to compare against, so it is rejected rather than skipped.
            if (string.IsNullOrEmpty(transaction.AccountNo)) 
                throw new System.ArgumentNullException(nameof(transaction.AccountNo));

            // Sales are checked against the customer and purchases against the supplier; any other
            // record type throws ArgumentOutOfRangeException.
            var account = GetAccount(transaction);

            if (account == null)
            {
                throw new InvalidAccountNoException("Invalid Account No: [" + transaction.AccountNo + "]", transaction, packageIdentifier);
            }

            // Ordinal, case-sensitive comparison: a transaction in "eur" against an account in
            // "EUR" throws.
            if (transaction.CurrencyCode != account.CurrencyCode)
            {
                throw new InvalidCurrencyCodeForAccountException("Currency on transaction does not match Account currency", transaction, packageIdentifier);
            }

        }

        /// <summary>
        /// Customer and Sales both use the customer list, and Supplier and Purchase use the
        /// supplier list. Either helper returns null for an unknown account number, which
        /// ValidateCurrency turns into InvalidAccountNoException.
        /// </summary>
        private TransactorDetail GetAccount(ITransactorIdentifier accountIdentifier)
        {
            switch (accountIdentifier.RecordType)
            {
                case RecordType.Customer:
                case RecordType.Sales:
                    return _customerHelper.GetCustomer(accountIdentifier.AccountNo);
                case RecordType.Supplier:
                case RecordType.Purchase:
                    return _supplierHelper.GetSupplier(accountIdentifier.AccountNo);
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(accountIdentifier.RecordType));
            }
        }

        public SageCurrency GetBaseCurrency()
        {
            // SingleOrDefault returns null when no currency is flagged as base, and throws
            // InvalidOperationException if more than one is.
            var currency = Currencies.SingleOrDefault(x => x.IsBaseCurrency);

            if (currency == null)
            {
                throw new BaseCurrencyNotFoundException($"No base currency found in Accounting Package", _sage50CurrentSettingsHolder.Settings);
            }

            return currency;
        }

        public short ConvertToSageCurrency(string currencyCode)
        {
            // Exact, case-sensitive match on the code; a code that appears twice makes
            // SingleOrDefault throw instead of picking one.
            var currency = Currencies.SingleOrDefault(x => x.Code.Equals(currencyCode));

            if (currency == null)
            {
                throw new System.Exception($"Invalid currency code [{currencyCode}]");
            }

            return currency.Number;
        }

        public bool CheckIsForeignCurrency(string transactionCurrencyCode)
        {
            // Throws when no base currency exists. Any code other than the base code gives true,
            // including null and empty: with base "GBP", both "EUR" and null give true, while
            // "GBP" gives false.
            var baseCurrency = GetBaseCurrency();
            return transactionCurrencyCode != baseCurrency.Code;
        }
    }
}
