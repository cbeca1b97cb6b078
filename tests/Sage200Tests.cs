/*
 * Runs the Sage 200 accounts package against a copy of sage200.json made for each test by
 * Sage200StandIn. The tests read customers and suppliers and post sales, purchase and stock
 * records. Assertions read the Postings array back from that file, so a test sees only its own
 * postings in the order they were made. Dispose releases the container, then removes the copy and
 * clears SAGE200_DATA. The rejection test also confirms that no refused record left a posting
 * behind.
 */
using System;
using System.Linq;
using AccountsPackage.Common.Exceptions.Transaction;
using AccountsPackage.Common.Interfaces;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Accounts.Abstract;
using AccountsPackage.Provider;
using AccountsPackage.Sage.Line200;
using AccountsPackage.Sage.Line200.Exceptions;
using Castle.Windsor;
using Xunit;

namespace AccountsBridge.Tests
{
    public class Sage200Tests : IDisposable
    {
        /// <summary>
        /// Field initializers run for each test, so SAGE200_DATA points at a fresh copy before any
        /// package is made; the variable belongs to the whole process, which is one reason the
        /// assembly turns off parallel tests.
        /// </summary>
        private readonly Sage200StandIn _sage = new Sage200StandIn();
        private readonly WindsorContainer _container = Records.PackageContainer();

        public void Dispose()
        {
            _container.Dispose();
            _sage.Dispose();
        }

        /// <summary>
        /// Makes a new package on every call. Both "demo ltd" here and "Demo Ltd" in
        /// ServiceHarness.Sage200Settings find the seeded company, so the name is matched without
        /// regard to case.
        /// </summary>
        private IAccountsPackage Package(string company = "demo ltd") =>
            _container.Resolve<IAccountsPackagesProvider>().CreateAccountsPackage(new Sage200AccountsPackageSettings
            {
                PackageId = Sage200AccountsPackageInfo.Sage200PackageId, VersionId = 2018, CompanyName = company
            });

        [Fact]
        public void Lists_customers_and_suppliers()
        {
            // Two separate packages are enough here, because reading posts nothing.
            var customers = Package().GetCustomers();
            var suppliers = Package().GetSuppliers();

            Assert.Equal(new[] {"C001", "C002"}, customers.Select(x => x.CustomerAccountNumber));
            Assert.Equal("EUR", customers[1].CurrencyCode);
            Assert.Equal(30, customers[0].PaymentTermsInDays);
            // Sage 200 splits the phone number: area code 161 and subscriber number "496 0000".
            Assert.Equal(161, customers[0].MainTelephoneAreaCode);
            Assert.Equal("496 0000", customers[0].MainTelephoneSubscriberNumber);
            Assert.Equal("Manchester", customers[0].City);
            Assert.Equal(new[] {"S001", "S002"}, suppliers.Select(x => x.SupplierAccountNumber));
            Assert.Equal("1", suppliers[0].VatCode);
        }

        [Fact]
        public void Posts_invoices_credit_notes_and_stock_journals()
        {
            // All five posts go through one package, and Postings keeps them in the order they
            // were made; the Kind sequence below depends on that order.
            var package = Package();
            package.PostSaleTransaction(Records.Nominal<SalesNominalTransaction>("C001"));
            package.PostSaleTransaction(Records.Nominal<SalesNominalTransaction>("C001", InvoiceType.Credit));
            package.PostPurchaseTransaction(Records.Nominal<PurchaseNominalTransaction>("S001", nominalCode: 5000));
            package.PostStockTransaction(Records.Stock());
            var euroSale = Records.Nominal<SalesNominalTransaction>("C002", currency: "EUR");
            // Only the first line's rate is changed, and the fifth posting's
            // DocumentToBaseCurrencyRate carries 0.00756.
            euroSale.Lines[0].ExchangeRate = 0.00756m;
            package.PostSaleTransaction(euroSale);

            var postings = _sage.Postings;
            Assert.Equal(new[] {"SalesInvoiceInstrument", "SalesCreditNoteInstrument", "PurchaseInvoiceInstrument", "NominalManualJournalInstrument", "SalesInvoiceInstrument"},
                postings.Select(x => (string)x["Kind"]));
            Assert.Equal("C001", (string)postings[0]["CustomerReference"]);
            // NetValue is the line's 100 without its 20 VAT.
            Assert.Equal(100m, (decimal)postings[0]["NetValue"]);
            Assert.Equal("4000", (string)postings[0]["NominalAnalysisItems"][0]["NominalSpecification"]["Reference"]);
            Assert.Equal(20m, (decimal)postings[1]["TaxAnalysisItems"][0]["TaxAmount"]);
            Assert.Equal("S001", (string)postings[2]["SupplierReference"]);
            // The stock move becomes one journal with two items: 1001 credited 50 and 1002 debited
            // 50, each with zero on the other side.
            var journal = postings[3]["NominalJournalInstrumentItems"];
            Assert.Equal(new[] {"1001", "1002"}, journal.Select(x => (string)x["NominalSpecification"]["Reference"]));
            Assert.Equal(new[] {50m, 0m}, journal.Select(x => (decimal)x["CreditAmount"]));
            Assert.Equal(new[] {0m, 50m}, journal.Select(x => (decimal)x["DebitAmount"]));
            Assert.Equal(0.00756m, (decimal)postings[4]["DocumentToBaseCurrencyRate"]["Rate"]);
        }

        [Fact]
        public void Refuses_unknown_accounts_codes_and_companies()
        {
            var package = Package();
            // Each post breaks one rule: X999 is no account, EUR is not C001's currency, tax code
            // 9 and nominal 7777 are unknown.
            Assert.Throws<InvalidAccountNoException>(() => package.PostSaleTransaction(Records.Nominal<SalesNominalTransaction>("X999")));
            Assert.Throws<InvalidCurrencyCodeForAccountException>(() => package.PostSaleTransaction(Records.Nominal<SalesNominalTransaction>("C001", currency: "EUR")));
            Assert.Throws<InvalidTaxCodeException>(() => package.PostSaleTransaction(Records.Nominal<SalesNominalTransaction>("C001", taxCode: 9)));
            Assert.Throws<InvalidNominalCodeException>(() => package.PostPurchaseTransaction(Records.Nominal<PurchaseNominalTransaction>("S001", nominalCode: 7777)));
            Assert.Throws<InvalidNominalCodeException>(() => package.PostStockTransaction(Records.Stock(to: 7777)));
            // The company check is reached through GetCustomers on a package made for a name that
            // isn't in the data.
            Assert.Throws<CompanyNotFoundException>(() => Package("No Such Company").GetCustomers());
            // None of the refused records left a posting in the file.
            Assert.Empty(_sage.Postings);
        }
    }
}
