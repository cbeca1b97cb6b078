/*
 * Each test builds a ServiceHarness in a using block, saves Sage 200 or Sage 50 settings with
 * Save, runs Sync and checks what the run left behind. It inspects four outputs: the per-type
 * History, the accounts and requests seen by Cloud.Server, the Sage200.Postings and the
 * LastProcessed record numbers. Save has to come before Sync, because the settings it stores
 * decide whether a run proceeds at all. Record(kind, number) reads back the cloud's copy of a
 * pending nominal, so the status and notes the service reported can be checked.
 */
using System;
using System.Linq;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Package;
using Xunit;

namespace AccountsBridge.Tests
{
    /// <summary>
    /// One sync through the service's container against the stand-ins.
    /// </summary>
    public class SyncTests
    {
        /// <summary>
        /// These are the five record types a run is expected to leave a History entry for. The
        /// check at the assertion sorts both sides, so the order here does not matter.
        /// </summary>
        private static readonly RecordType[] SyncedTypes = {RecordType.Customer, RecordType.Supplier, RecordType.Sales, RecordType.Purchase, RecordType.Stock};

        /// <summary>
        /// Each case leaves out one requirement and expects its own reason on every type. For
        /// example, (true, false) saves valid Sage 200 settings to a harness with no identity
        /// server, so the expected reason is the missing IdentityServerUrl.
        /// </summary>
        [Theory]
        [InlineData(false, true, "CytaNor Settings not available or fully set")]
        [InlineData(true, false, "IdentityServerUrl is missing from the config file")]
        [InlineData(true, true, "Invalid or incomplete accounts settings")]
        public void A_run_halts_on_missing_settings_and_records_why(bool cloudSaved, bool identityServer, string reason)
        {
            using (var service = new ServiceHarness(identityServer))
            {
                // Empty AccountsPackageSettings are saved only when both flags are true. Otherwise
                // the valid Sage 200 settings are saved, so the failure comes from the missing
                // flag alone.
                service.Save(cloudSaved && identityServer ? new AccountsPackageSettings() : ServiceHarness.Sage200Settings(), cloudSaved);

                service.Sync();

                Assert.Equal(SyncedTypes.OrderBy(x => x).ToArray(), service.History.Keys.OrderBy(x => x).ToArray());
                Assert.All(service.History.Values, x => Assert.Equal(reason, x.ErrorMessage));
                // No accounts exported, no nominals requested and nothing posted: the run must
                // stop before any cloud or Sage work starts.
                Assert.Empty(service.Cloud.Server.Customers);
                Assert.DoesNotContain(service.Cloud.Server.Requests, x => x.Contains("nominals"));
                Assert.Empty(service.Sage200.Postings);
            }
        }

        [Fact]
        public void Exports_the_customers_and_suppliers_of_Sage_200()
        {
            using (var service = new ServiceHarness().Save(ServiceHarness.Sage200Settings()))
            {
                service.Sync();

                Assert.Equal(new[] {"C001", "C002"}, service.Cloud.Server.Customers.Select(x => (string)x["CustomerAccountNumber"]));
                // The second exported customer must carry its own currency code, EUR, through to
                // the cloud.
                Assert.Equal("EUR", (string)service.Cloud.Server.Customers[1]["CurrencyCode"]);
                Assert.Equal(new[] {"S001", "S002"}, service.Cloud.Server.Suppliers.Select(x => (string)x["SupplierAccountNumber"]));
                Assert.Null(service.History[RecordType.Customer].ErrorMessage);
                Assert.Null(service.History[RecordType.Supplier].ErrorMessage);
            }
        }

        [Fact]
        public void A_failed_read_leaves_its_message_in_the_run_history()
        {
            using (var service = new ServiceHarness().Save(ServiceHarness.Sage200Settings()))
            {
                // This points the Sage 200 data at a file that does not exist in the harness's app
                // data folder, so both account reads fail.
                Environment.SetEnvironmentVariable("SAGE200_DATA", service.AppDataFolder + "/missing.json");

                service.Sync();

                // Each failed read is recorded under its own record type rather than ending the
                // run silently.
                Assert.Equal("Failed to retrieve Customer list.", service.History[RecordType.Customer].ErrorMessage);
                Assert.Equal("Failed to retrieve Supplier list.", service.History[RecordType.Supplier].ErrorMessage);
            }
        }

        [Fact]
        public void Imports_posts_and_reports_the_pending_nominals()
        {
            using (var service = new ServiceHarness().Save(ServiceHarness.Sage200Settings()))
            {
                service.Sync();

                // Records 101 and 102 are reported as Success; 103 is reported as Failure with the
                // posting error in its notes.
                Assert.Equal(new[] {"Success", "Success", "Failure"}, new[] {101, 102, 103}.Select(x => (string)service.Record("sales", x)["Status"]));
                Assert.Equal("Invalid Customer Account Number", (string)service.Record("sales", 103)["Notes"]);
                Assert.Equal("Success", (string)service.Record("purchase", 201)["Status"]);
                Assert.Equal("Success", (string)service.Record("stock", 301)["Status"]);
                // Four postings in this order, with nothing for sales record 103: two sales
                // documents, one purchase invoice and one stock journal.
                Assert.Equal(new[] {"SalesInvoiceInstrument", "SalesCreditNoteInstrument", "PurchaseInvoiceInstrument", "NominalManualJournalInstrument"},
                    service.Sage200.Postings.Select(x => (string)x["Kind"]));
                // Sales stops at 102 even though 103 was read, so the failed record does not
                // advance the last processed number.
                Assert.Equal(102, service.LastProcessed[RecordType.Sales]);
                Assert.Equal(201, service.LastProcessed[RecordType.Purchase]);
                Assert.Equal(301, service.LastProcessed[RecordType.Stock]);
                // The sales history keeps the failure note of record 103 even though the other
                // sales records succeeded.
                Assert.Equal("Invalid Customer Account Number", service.History[RecordType.Sales].ErrorMessage);
                Assert.Null(service.History[RecordType.Stock].ErrorMessage);
            }
        }

        [Fact]
        public void A_record_posted_before_is_skipped_and_reported_again()
        {
            using (var service = new ServiceHarness().Save(ServiceHarness.Sage200Settings()))
            {
                // After this first run, four postings exist and record 102 is reported as Success.
                service.Sync();
                // The cloud lost the report of the last record posted.
                service.Record("sales", 102)["Status"] = null;

                // Clearing the status makes 102 pending in the cloud again, so this run sees it
                // once more.
                service.Sync();

                Assert.Equal("Success", (string)service.Record("sales", 102)["Status"]);
                // The count is still four, so 102 is reported again without being posted a second
                // time.
                Assert.Equal(4, service.Sage200.Postings.Count);
            }
        }

        [Fact]
        public void Sage_50_exports_through_odbc_and_failures_reach_the_cloud_exception_log()
        {
            // Accounts still export with Sage 50 settings, but the purchase and stock posts fail
            // with the engine creation message.
            using (var service = new ServiceHarness().Save(ServiceHarness.Sage50Settings()))
            {
                service.Sync();

                Assert.Equal(new[] {"C001", "C002"}, service.Cloud.Server.Customers.Select(x => (string)x["CustomerAccountNumber"]));
                Assert.Equal(new[] {"S001", "S002"}, service.Cloud.Server.Suppliers.Select(x => (string)x["SupplierAccountNumber"]));
                var engineMessage = "Failed to create Sage Data Object Engine. ProgrammaticId: [SDOEngine.24]";
                Assert.Equal(engineMessage, (string)service.Record("purchase", 201)["Notes"]);
                Assert.Equal("Failure", (string)service.Record("stock", 301)["Status"]);
                // The exception detail starts with the record type and number, then a newline,
                // then the error message.
                Assert.Contains(service.Cloud.Server.Exceptions, x => ((string)x["Detail"]).StartsWith("Stock RecordNo: 301" + Environment.NewLine + engineMessage));
                Assert.Equal(engineMessage, service.History[RecordType.Stock].ErrorMessage);
            }
        }
    }
}
