/*
 * Tests the Sage 50 package in two ways. Reads go through a real package created from ODBC
 * settings. Posts call the sales, purchase and stock posters directly, with FakeWorkSpace in place
 * of the Data Objects workspace and engine. Every TransactionPost it creates is stored as a
 * FakeRecord whose header and items are plain dictionaries, so assertions read back the exact
 * field names and values the posters wrote, and whether Update ran. The workspace's Postable flag
 * decides, for each record created after it is set, whether IsPostable succeeds and which
 * LastError is reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AccountsPackage.Common.Exceptions.Transaction;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Accounts.Abstract;
using AccountsPackage.Provider;
using AccountsPackage.Sage.Line50;
using AccountsPackage.Sage.Line50.Handlers;
using AccountsPackage.Sage.Line50.SageDataObjectWrappers;
using Castle.Windsor;
using Xunit;

namespace AccountsBridge.Tests
{
    /// <summary>
    /// Reads go through the ODBC stand-in (stubs/Sage50/setup.sh); posts through the package's own
    /// posters, helpers and repositories into a test double of the Data Objects record.
    /// </summary>
    public class Sage50Tests : IDisposable
    {
        /// <summary>
        /// New for each test, as are the workspace and the settings; the settings match
        /// ServiceHarness.Sage50Settings.
        /// </summary>
        private readonly WindsorContainer _container = Records.PackageContainer();
        private readonly FakeWorkSpace _workSpace = new FakeWorkSpace();
        private readonly Sage50AccountsPackageSettings _settings = new Sage50AccountsPackageSettings
        {
            PackageId = Sage50AccountsPackageInfo.Sage50PackageId, VersionId = 24, OdbcDsn = "SageLine50v24",
            Username = "manager", AppDataPath = "/srv/sage50/ACCDATA"
        };

        public void Dispose() => _container.Dispose();

        /// <summary>
        /// CreateAccountsPackage is called for its effect on the container before the poster is
        /// resolved, and the package it returns is thrown away. In the rejection test the stock
        /// poster is resolved directly because Poster has already run by then.
        /// </summary>
        private T Poster<T>()
        {
            _container.Resolve<IAccountsPackagesProvider>().CreateAccountsPackage(_settings);
            return _container.Resolve<T>();
        }

        [Fact]
        public void Reads_customers_and_suppliers_through_odbc()
        {
            var package = _container.Resolve<IAccountsPackagesProvider>().CreateAccountsPackage(_settings);

            var customers = package.GetCustomers();
            var suppliers = package.GetSuppliers();

            Assert.Equal(new[] {"C001", "C002"}, customers.Select(x => x.CustomerAccountNumber));
            Assert.Equal(new[] {"GBP", "EUR"}, customers.Select(x => x.CurrencyCode));
            // OnStop comes back as 0 or 1, not as a bool.
            Assert.Equal(new[] {0, 1}, customers.Select(x => x.OnStop));
            Assert.Equal("United Kingdom", customers[0].Country);
            // Telephone numbers come back whole, unlike Sage 200's split area code.
            Assert.Equal(new[] {"01614960000", "+49 30 1234567"}, customers.Select(x => x.MainTelephoneSubscriberNumber));
            Assert.Equal(new[] {"S001", "S002"}, suppliers.Select(x => x.SupplierAccountNumber));
            Assert.Equal(new[] {"1", "20"}, suppliers.Select(x => x.VatCode));
        }

        [Fact]
        public void Posts_one_split_per_line_with_details_cut_to_60_characters()
        {
            var longDetail = new string('x', 75);
            // Two lines, the second one 75 characters long, posted as a credit note.
            Poster<ISalesNominalPoster>().Post(Records.Nominal<SalesNominalTransaction>("C001", InvoiceType.Credit, details: new[] {"Consulting", longDetail}), _workSpace, _settings);

            var record = _workSpace.Records.Single();
            Assert.True(record.Updated);
            Assert.Equal((byte)TransactionPostType.SalesCredit, record.Header["Type"]);
            Assert.Equal("C001", record.Header["Account_Ref"]);
            // NET_AMOUNT adds up the line nets (2 × 100 = 200) and NO_OF_SPLIT counts the lines.
            Assert.Equal(200m, record.Header["NET_AMOUNT"]);
            Assert.Equal(2, record.Header["NO_OF_SPLIT"]);
            Assert.Equal(new object[] {"4000", "4000"}, record.Items.Select(x => x["NOMINAL_CODE"]));
            // DETAILS keeps only the first 60 of the 75 characters; the shorter detail passes
            // through unchanged.
            Assert.Equal(new object[] {"Consulting", longDetail.Substring(0, 60)}, record.Items.Select(x => x["DETAILS"]));
        }

        [Fact]
        public void Posts_a_stock_move_as_a_credit_and_a_debit_journal()
        {
            // One stock move gives two records: a credit journal on 1001, then a debit journal on
            // 1002, each with a single split and each updated.
            Poster<IStockNominalPoster>().Post(Records.Stock(), _workSpace, _settings);

            Assert.Equal(new object[] {(byte)TransactionPostType.JournalCredit, (byte)TransactionPostType.JournalDebit},
                _workSpace.Records.Select(x => x.Header["Type"]));
            Assert.Equal(new object[] {"1001", "1002"}, _workSpace.Records.Select(x => x.Items.Single()["NOMINAL_CODE"]));
            Assert.All(_workSpace.Records, x => Assert.True(x.Updated));
        }

        [Fact]
        public void Refuses_what_the_ledger_would_not_take()
        {
            var poster = Poster<ISalesNominalPoster>();
            // The empty Records check below shows these three are refused before
            // CreateTransactionPost is called.
            Assert.Throws<InvalidAccountNoException>(() => poster.Post(Records.Nominal<SalesNominalTransaction>("X999"), _workSpace, _settings));
            Assert.Throws<InvalidCurrencyCodeForAccountException>(() => poster.Post(Records.Nominal<SalesNominalTransaction>("C001", currency: "EUR"), _workSpace, _settings));
            Assert.Throws<InvalidNominalCodeException>(() => _container.Resolve<IStockNominalPoster>().Post(Records.Stock(to: 9999), _workSpace, _settings));
            Assert.Empty(_workSpace.Records);

            // From here on, every new record reports that it can't be posted, and LastError gives
            // code 12.
            _workSpace.Postable = false;
            var error = Assert.Throws<InvalidTransactionException>(() => Poster<IPurchaseNominalPoster>().Post(Records.Nominal<PurchaseNominalTransaction>("S001", nominalCode: 5000), _workSpace, _settings));
            // The message combines the engine's description with its code in brackets.
            Assert.Equal("Nominal code is closed. SageErrorCode: [12]", error.Message);
            // The record was created, but Update was never called.
            Assert.False(_workSpace.Records.Single().Updated);
        }

        #region test double of the Data Objects engine's record

        /// <summary>
        /// Acts as both workspace and engine; CreateWorkSpace returns the same object, so posters
        /// reach the same Records list through either interface.
        /// </summary>
        public class FakeWorkSpace : ISageWorkSpace, ISageEngine
        {
            public List<FakeRecord> Records { get; } = new List<FakeRecord>();
            public bool Postable { get; set; } = true;
            /// <summary>
            /// Code 0 with empty text while Postable is true, otherwise code 12 with its
            /// description.
            /// </summary>
            public SageEngineError LastError => Postable ? new SageEngineError(0, "") : new SageEngineError(12, "Nominal code is closed");
            public string ProgrammaticId => "SDOEngine.24";

            public TransactionPost CreateTransactionPost()
            {
                // Postable is a bool and is copied onto the record when it is created, so changing
                // the workspace later doesn't affect records already made.
                Records.Add(new FakeRecord {Postable = Postable});
                // The TransactionPost wraps the record just added, which is the last one in
                // Records.
                return new TransactionPost(Records.Last(), this);
            }

            public ISageWorkSpace CreateWorkSpace(string workSpaceName) => this;
            public void Connect(Sage50AccountsPackageSettings settings) { }
            public void Disconnect() { }
            public void Dispose() { }
        }

        public class FakeRecord
        {
            public FakeFields Header { get; } = new FakeFields();
            public FakeItems Items { get; } = new FakeItems();
            public bool Postable { get; set; }
            public bool Updated { get; private set; }
            public bool IsPostable() => Postable;
            /// <summary>
            /// Sets Updated and returns true, so Update always reports success; Updated records
            /// whether it was called at all.
            /// </summary>
            public bool Update() => Updated = true;
        }

        public class FakeItems : List<FakeFields>
        {
            /// <summary>
            /// Adds a new empty item and returns it for the caller to fill.
            /// </summary>
            public FakeFields Add()
            {
                base.Add(new FakeFields());
                return this.Last();
            }
        }

        public class FakeFields : Dictionary<string, object>
        {
            /// <summary>
            /// Each call returns a new FakeField over the same dictionary, so writes through Value
            /// land in this FakeFields.
            /// </summary>
            public FakeField Fields(string name) => new FakeField(this, name);
        }

        public class FakeField
        {
            private readonly FakeFields _fields;
            private readonly string _name;
            public FakeField(FakeFields fields, string name) => (_fields, _name) = (fields, name);

            public object Value
            {
                // Reading a field that was never written throws KeyNotFoundException, as
                // Dictionary's indexer does.
                get => _fields[_name];
                set => _fields[_name] = value;
            }
        }

        #endregion
    }
}
