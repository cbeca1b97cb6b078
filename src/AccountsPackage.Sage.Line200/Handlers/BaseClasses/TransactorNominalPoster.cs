/*
 * Builds a Sage trading instrument from a NominalTransaction for a trader account. Subclasses
 * supply three things: finding the trader, attaching it to the posting, and creating the posting
 * object for the transaction's InvoiceType. ValidateTransaction rejects an unknown account or a
 * currency that differs from the account's currency. CreateAndPopulatePostingInstrument fills the
 * header first, then adds one nominal analysis item and one tax analysis item for each transaction
 * line. It uses foreign-currency amounts whenever the transaction currency is not the company base
 * currency. Tax codes are loaded once per instance and reused for every lookup.
 */
using System;
using System.Linq;
using Sage.Accounting.Common;
using Sage.Accounting.NominalLedger;
using AccountsPackage.Common.Exceptions.Transaction;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Accounts.Abstract;
using AccountsPackage.Common.Model.Package;
using Sage.Accounting.SystemManager;
using Sage.Accounting.TaxModule;
using Sage.Accounting.TradeLedger;

namespace AccountsPackage.Sage.Line200.Handlers.BaseClasses
{
    public abstract class TransactorNominalPoster<T> : NominalPoster<T>
        where T : NominalTransaction
    {
        protected abstract void PopulateTrader(string accountNo, TradingNotificationInstrument posting);

        protected abstract Trader GetTrader(string accountNo);

        protected abstract TradingNotificationInstrument CreatePostingObject(InvoiceType invoiceType);

        /// <summary>
        /// Filled lazily by the TaxCodes property on first use, then shared by all tax-code lookups
        /// made through this instance.
        /// </summary>
        private TaxCodes _taxCodes;

        /// <summary>
        /// Label used only in validation messages; "Customer", for example, yields "Invalid
        /// Customer Account Number".
        /// </summary>
        private readonly string _transactorType;

        protected TransactorNominalPoster(string transactorType)
        {
            _transactorType = transactorType;
        }

        protected override Instrument CreateAndPopulatePostingInstrument(T transaction, IAccountsPackageIdentifier packageIdentifier)
        {
            var posting = CreatePostingObject(transaction.InvoiceType);

            posting.SuppressExceedsCreditLimitException = true;

            PopulateTrader(transaction.AccountNo, posting);

            posting.InstrumentNo = transaction.InvoiceNo;

            posting.SecondReferenceNo = transaction.Ref;

            posting.InstrumentDate = transaction.TransactionDate;

            // Uses the local date at run time, independent of the transaction's own date.
            posting.PostedDate = DateTime.Today;

            posting.DiscountPercent = decimal.Zero;

            // True when the transaction currency code differs from the company base currency code;
            // the currency amount fields are then used for the header and for every line.
            var isForeignCurrency = CheckIsForeignCurrencyTransaction(transaction);

            if (isForeignCurrency)
            {
                // Header amounts are posted unsigned, so a net currency value of -250.00 becomes
                // 250.00.
                posting.NetValue = Math.Abs(transaction.NetCurrencyValue);
                posting.TaxValue = Math.Abs(transaction.TotalCurrencyVat);
                // Update the currency coordinator
                var currencyCoordinator = posting.CurrencyCoordinator;
                // The rate is posted as given, so 1.23456 stays 1.23456.
                currencyCoordinator.DefinedCurrencyFromRate = transaction.ExchangeRate;

                // Must follow the assignment of DefinedCurrencyFromRate, so that the calculated
                // rates copied into the document-to-base rate reflect the transaction's exchange
                // rate.
                posting.DocumentToBaseCurrencyRate.Copy(currencyCoordinator.CalculateCurrencyRates());
            }
            else
            {
                posting.NetValue = Math.Abs(transaction.NetValue);
                posting.TaxValue = Math.Abs(transaction.TotalVat);
            }

            // Runs after the header is complete and receives the same foreign-currency decision,
            // so line and header amounts come from the same currency.
            ProcessTransactionLines(posting, transaction, isForeignCurrency, packageIdentifier);

            return posting;
        }

        protected override void ValidateTransaction(T transaction, IAccountsPackageIdentifier packageIdentifier)
        {
            // A null trader means the account number matched nothing and is reported as an invalid
            // account.
            var trader = GetTrader(transaction.AccountNo);

            if (trader == null)
            {
                throw new InvalidAccountNoException("Invalid " + _transactorType + " Account Number", transaction, packageIdentifier);
            }

            // Compares ISO code strings exactly, so an account in GBP with a transaction code of
            // "EUR" (or "gbp") throws.
            if (trader.TradingAccount.Currency.CurrencyISOCode.Code != transaction.CurrencyCode)
            {
                throw new InvalidCurrencyCodeForAccountException("Invalid Currency for " + _transactorType + " Account", transaction, packageIdentifier);
            }
        }

        private void ProcessTransactionLines(TradingInstrument posting, T transaction, bool isMultiCurrency, IAccountsPackageIdentifier packageIdentifier)
        {
            // The posting's existing items at index 0 serve the first line. Setting the locals to
            // null after each use makes every later line add a new item, so three lines give the
            // original item plus two new ones in each list.
            var nominalItem = posting.NominalAnalysisItems[0];
            var taxAnalysisItem = posting.TaxAnalysisItems[0];
            foreach (var line in transaction.Lines)
            {
                // Each line's goods and tax amounts are taken in currency or in base values,
                // following the header's choice.
                var goodsValue = isMultiCurrency ? line.ValueCurrency : line.Value;
                var taxValue = isMultiCurrency ? line.VatCurrency : line.VatValue;

                if (nominalItem == null)
                {
                    nominalItem = (NominalAnalysisItem)posting.NominalAnalysisItems.AddNew();
                }

                PopulateNominalAnalysis(nominalItem, line, goodsValue, transaction, packageIdentifier);

                nominalItem = null;

                if (taxAnalysisItem == null)
                {
                    taxAnalysisItem = (TaxAnalysisItem)posting.TaxAnalysisItems.AddNew();
                }

                PopulateTaxAnalysis(taxAnalysisItem, line, goodsValue, taxValue, transaction, packageIdentifier);

                taxAnalysisItem = null;
            }
        }

        private void PopulateTaxAnalysis(TaxAnalysisItem taxAnalysisItem, NominalTransactionLine transactionLine,
          decimal goodsValue, decimal taxValue, IAccountsRecord accountsRecord, IAccountsPackageIdentifier packageIdentifier)
        {
            // A VatTplCode with no matching Sage tax code stops the posting with
            // InvalidTaxCodeException that names the code.
            var taxCode = GetSageTaxCode(transactionLine.VatTplCode);

            if (taxCode == null)
            {
                throw new InvalidTaxCodeException(String.Format("Invalid Tax Code '{0}'", transactionLine.VatTplCode), accountsRecord, packageIdentifier);
            }

            taxAnalysisItem.TaxCode = taxCode;
            // Goods and tax are stored unsigned, the same way as the header amounts.
            taxAnalysisItem.Goods = Math.Abs(goodsValue);
            taxAnalysisItem.TaxAmount = Math.Abs(taxValue);
        }

        private TaxCodes TaxCodes
        {
            get
            {
                // The null-coalescing assignment creates the collection only on the first access.
                return _taxCodes ?? (_taxCodes = TaxCodesFactory.Factory.CreateNew());
            }
        }

        /// <summary>
        /// Scans the collection and returns the first tax code whose Code equals the given value,
        /// or null when none matches.
        /// </summary>
        private TaxCode GetSageTaxCode(int tplTaxCode)
        {
            return TaxCodes
                .Cast<TaxCode>()
                .FirstOrDefault(taxCode => taxCode.Code == tplTaxCode);
        }

        private void PopulateNominalAnalysis(NominalAnalysisItem analysis, NominalTransactionLine line,
          decimal value, IAccountsRecord accountsRecord, IAccountsPackageIdentifier packageIdentifier)
        {
            // All three line values are used together to find the nominal code; a null result
            // reports all of them in the exception message.
            var nominalCode = FindNominalCode(line.NominalCode, line.CostCentre, line.DepartmentCode);

            if (nominalCode == null)
            {
                throw new InvalidNominalCodeException(
                    String.Format(
                        "Invalid Nominal parameters encountered: NominalCode: '{0}', CostCentre: '{1}', DepartmentCode: '{2}'",
                        line.NominalCode, line.CostCentre, line.DepartmentCode), accountsRecord, packageIdentifier);
            }

            analysis.NominalSpecification = nominalCode.NominalSpecification;
            // The line's ItemDetail becomes the narrative on the analysis item.
            analysis.Narrative = line.ItemDetail;
            analysis.Amount = value;
        }

        private static bool CheckIsForeignCurrencyTransaction(T transaction)
        {
            // Reads the base currency from a new FinancialCurrencies object created on each call.
            var baseCurrencyCode = FinancialCurrenciesFactory.Factory.CreateNew().BaseCurrency.CurrencyISOCode.Code;

            return transaction.CurrencyCode != baseCurrencyCode;
        }
    }
}
