/*
 * Builds the sales, purchase and stock records that the package tests post, and the Windsor
 * container in which the accounts packages are made. Nominal makes one line for each detail
 * string, each worth 100 net plus 20 VAT, and sets the header totals to match. PackageContainer
 * registers an object creator and a validation helper, then runs the packages' installer.
 */
using System;
using AccountsBridge.Common.Helpers;
using AccountsBridge.Common.Windsor;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Accounts.Abstract;
using Castle.MicroKernel.Registration;
using Castle.Windsor;

namespace AccountsBridge.Tests
{
    /// <summary>
    /// Builds the accounting records the tests post, and the container the packages are made in.
    /// </summary>
    public static class Records
    {
        /// <summary>
        /// Generic over the nominal transaction type, so one builder serves both sales and
        /// purchases. Each optional argument sets one field on every line, which lets tests break a
        /// single rule, such as an unknown tax code or nominal code.
        /// </summary>
        public static T Nominal<T>(string accountNo, InvoiceType type = InvoiceType.Invoice, long nominalCode = 4000,
            int taxCode = 1, string currency = "GBP", params string[] details) where T : NominalTransaction, new()
        {
            // With no details given, a single "Consulting services" line is used, so a transaction
            // always has at least one line.
            details = details.Length == 0 ? new[] {"Consulting services"} : details;
            var transaction = new T
            {
                RecordNo = 1, AccountNo = accountNo, InvoiceNo = "INV-1", InvoiceType = type, Ref = "REF-1",
                TransactionDate = new DateTime(2026, 12, 1), Details = "Sales invoice",
                Lines = Array.ConvertAll(details, detail => new NominalTransactionLine
                {
                    NominalCode = nominalCode, ItemDetail = detail, Value = 100, ValueCurrency = 100, VatValue = 20,
                    VatCurrency = 20, CurrencyCode = currency, ExchangeRate = 1, VatTplCode = taxCode, Login = "demo"
                })
            };
            // The totals follow the line count: two details give TotalValue and TotalCurrencyValue
            // of 240 and TotalVat and TotalCurrencyVat of 40, which is two lines of 100 plus 20
            // VAT each.
            transaction.TotalValue = transaction.TotalCurrencyValue = 120 * details.Length;
            transaction.TotalVat = transaction.TotalCurrencyVat = 20 * details.Length;
            return transaction;
        }

        /// <summary>
        /// By default 50 moves from nominal 1001 to 1002; tests pass an unknown code as the
        /// destination to reach the invalid-nominal path.
        /// </summary>
        public static StockNominalTransaction Stock(long from = 1001, long to = 1002) => new StockNominalTransaction
        {
            RecordNo = 1, Ref = "ST-1", FromNominalCode = from, ToNominalCode = to, Value = 50,
            Details = "Stock move", TransactionDate = new DateTime(2026, 12, 5)
        };

        /// <summary>The accounts package installer with the two services the business logic gives it.</summary>
        public static WindsorContainer PackageContainer()
        {
            var container = new WindsorContainer();
            // ObjectCreator is handed the container itself so it can resolve from it. Both
            // services are registered before Install, in place of what the business logic would
            // supply.
            container.Register(Component.For<IObjectCreator>().Instance(new ObjectCreator(container)),
                Component.For<IValidationHelper>().ImplementedBy<ValidationHelper>());
            container.Install(new AccountsPackage.Windsor.DependencyInjectionInstaller());
            return container;
        }
    }
}
