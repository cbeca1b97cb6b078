/*
 * These tests run the ICytaNorWebClient resolved from a Windsor container, set up by the web
 * client's DependencyInjectionInstaller, against a CloudStandIn server. xUnit builds a new
 * instance for each test, so every test gets its own container and cloud, and Dispose releases
 * both. Connection details must be set through Connect before any API call. The tests cover
 * reading pending nominals, sending accounts, exceptions and status updates, reusing tokens, and
 * the two exception types for failures.
 */
using System;
using System.Linq;
using Castle.Windsor;
using CytaNor.AccountsBridge.BusinessLogic.Mapping;
using CytaNor.WebClient.Api;
using CytaNor.WebClient.Authentication;
using CytaNor.WebClient.Client;
using CytaNor.WebClient.Model;
using SalesNominalTransaction = AccountsPackage.Common.Model.Accounts.SalesNominalTransaction;
using Xunit;

namespace AccountsBridge.Tests
{
    public class WebClientTests : IDisposable
    {
        private readonly CloudStandIn _cloud = new CloudStandIn();
        private readonly WindsorContainer _container = new WindsorContainer();

        public WebClientTests() => _container.Install(new CytaNor.WebClient.Windsor.DependencyInjectionInstaller());

        public void Dispose()
        {
            // The container is disposed before the cloud server it talks to.
            _container.Dispose();
            _cloud.Dispose();
        }

        /// <summary>
        /// The secret defaults to the one CloudStandIn accepts; pass any other value to get the
        /// token request refused.
        /// </summary>
        private ICytaNorWebClient Connect(string secret = CloudStandIn.Secret)
        {
            var client = _container.Resolve<ICytaNorWebClient>();
            // The token endpoint is the cloud's IdentityServerUrl plus /connect/token.
            client.SetConnectionDetails(new ApiConnectionDetails
            {
                ApiBaseUrl = _cloud.BaseUrl,
                AuthUrl = _cloud.IdentityServerUrl + "/connect/token",
                ClientId = CloudStandIn.ClientId,
                Secret = secret
            });
            return client;
        }

        [Fact]
        public void Reads_the_pending_nominals()
        {
            var client = Connect();

            var sales = client.GetSalesNominals();
            var stock = client.GetStockNominals().Single();

            Assert.Equal(new long[] {101, 102, 103}, sales.Select(x => x.RecordNo));
            Assert.Equal("Credit", sales[1].InvoiceType);
            Assert.Equal(new DateTime(2026, 12, 2), sales[1].InvoiceDate);
            // Details is read from the SalesNominalTransaction produced by MappingConfig, so this
            // line also tests the mapping set-up.
            Assert.Equal("Consulting services refund", MappingConfig.CreateMapper().Map<SalesNominalTransaction>(sales[1]).Details);
            Assert.Equal(4000, sales[1].Lines.Single().NominalCode);
            Assert.Equal("S001", client.GetPurchaseNominals().Single().AccountNo);
            Assert.Equal(1001, stock.FromNominalCode);
            Assert.Equal(50.00m, stock.Value);
        }

        [Fact]
        public void Sends_accounts_updates_and_exceptions()
        {
            var client = Connect();

            client.PutCustomers(new[] {new CustomerDetail {CustomerAccountNumber = "C001", CurrencyCode = "GBP"}});
            client.PutSuppliers(new[] {new SupplierDetail {SupplierAccountNumber = "S001"}});
            client.PutExceptionLogging(new ExceptionDetail {Detail = "boom", StackTrace = "at here"});
            client.UpdateSalesNominalStatus(new NominalTransactionUpdate {RecordNo = 101, Status = NominalTransactionUpdate.StatusEnum.Success, Notes = ""});
            client.UpdateStockNominalStatus(new NominalTransactionUpdate {RecordNo = 301, Status = NominalTransactionUpdate.StatusEnum.Failure, Notes = "bad code"});

            Assert.Equal("GBP", (string)_cloud.Server.Customers.Single()["CurrencyCode"]);
            Assert.Equal("S001", (string)_cloud.Server.Suppliers.Single()["SupplierAccountNumber"]);
            Assert.Equal("at here", (string)_cloud.Server.Exceptions.Single()["StackTrace"]);
            Assert.DoesNotContain(client.GetSalesNominals(), x => x.RecordNo == 101);
            // The stock failure is stored on the server's first stock record, 301, with its status
            // and notes.
            Assert.Equal("Failure", (string)_cloud.Server.Data["stock"][0]["Status"]);
            Assert.Equal("bad code", (string)_cloud.Server.Data["stock"][0]["Notes"]);
        }

        [Fact]
        public void A_token_is_reused_until_the_connection_details_change()
        {
            var client = Connect();
            client.GetSalesNominals();
            client.GetStockNominals();
            // Two calls on the same connection share one token.
            Assert.Equal(1, _cloud.Server.TokensIssued);

            // Setting the connection details again causes one more token to be issued, bringing
            // the count to two.
            Connect().GetSalesNominals();
            Assert.Equal(2, _cloud.Server.TokensIssued);
        }

        [Fact]
        public void A_refused_token_request_ends_in_AccessTokenException()
        {
            // The refusal surfaces on the first API call, because Connect itself makes no request.
            Assert.Throws<AccessTokenException>(() => Connect("wrong").GetSalesNominals());
        }

        [Fact]
        public void An_error_status_ends_in_ApiException()
        {
            // Record 999 is unknown to the server, so the update gets a 404, which arrives as
            // ApiException.ErrorCode.
            var error = Assert.Throws<ApiException>(() => Connect().UpdatePurchaseNominalStatus(
                new NominalTransactionUpdate {RecordNo = 999, Status = NominalTransactionUpdate.StatusEnum.Success}));
            Assert.Equal(404, error.ErrorCode);
        }
    }
}
