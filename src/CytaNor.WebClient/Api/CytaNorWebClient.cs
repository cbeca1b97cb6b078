    /*
     * Wraps a generated API client behind ICytaNorWebClient. PUT calls turn arrays into lists, and
     * GET results turn lists back into arrays. SetConnectionDetails must run before any other
     * call: it stores the base URL, drops any cached API client and passes the same details to the
     * token provider. The DefaultApi property then builds the API client lazily on first use and
     * shares the injected token provider through its Configuration.
     */
    using System;
using System.Linq;
using CytaNor.WebClient.Authentication;
using CytaNor.WebClient.Client;
using CytaNor.WebClient.Model;

namespace CytaNor.WebClient.Api
{
	public class CytaNorWebClient : ICytaNorWebClient
    {
		#region Private Fields

        /// <summary>
        /// Cached client, which stays null until first use and is reset whenever the connection
        /// details change.
        /// </summary>
        private IDefaultApi _defaultApi;

		private readonly IAccessTokenProvider _accessTokenProvider;

		private string _baseUrl;

		#endregion
		
		#region Constructor

		public CytaNorWebClient(IAccessTokenProvider accessTokenProvider)
        {
	        _accessTokenProvider = accessTokenProvider;
        }

		#endregion

		#region Private Properties

		private IDefaultApi DefaultApi
        {
            get
            {
                // Calling any API method before SetConnectionDetails, or with an empty ApiBaseUrl,
                // fails here with a plain Exception.
                if (String.IsNullOrEmpty(_baseUrl))
                {
                    throw new Exception("Base Url not set");
                }

                if (_defaultApi == null)
                {
	                var configuration = new Configuration
	                {
		                BasePath = _baseUrl,
		                AccessTokenProvider = _accessTokenProvider
	                };

	                _defaultApi = new DefaultApi {Configuration = configuration};
                }

                return _defaultApi;
            }
        }

		#endregion

		#region Public Methods
        
        public void PutCustomers(CustomerDetail[] customers)
        {
            // customers.ToList() throws on a null array before any request is sent.
            DefaultApi.AccountsCustomerPut(customers.ToList());
        }

        public void PutSuppliers(SupplierDetail[] suppliers)
        {
            DefaultApi.AccountsSupplierPut(suppliers.ToList());
        }

        public void PutExceptionLogging(ExceptionDetail exceptionDetail)
        {
            DefaultApi.ExceptionLoggingPut(exceptionDetail);
        }

        public NominalTransaction[] GetSalesNominals()
        {
            return DefaultApi.NominalsSalesGet().ToArray();
        }

        public NominalTransaction[] GetPurchaseNominals()
        {
            return DefaultApi.NominalsPurchaseGet().ToArray();
        }

        public StockNominalTransaction[] GetStockNominals()
        {
            return DefaultApi.NominalsStockGet().ToArray();
        }

        public void UpdateSalesNominalStatus(NominalTransactionUpdate detail)
        {
            DefaultApi.NominalsSalesPut(detail);
        }

        public void UpdatePurchaseNominalStatus(NominalTransactionUpdate detail)
        {
            DefaultApi.NominalsPurchasePut(detail);
        }

        public void UpdateStockNominalStatus(NominalTransactionUpdate detail)
        {
            DefaultApi.NominalsStockPut(detail);
        }

        public void SetConnectionDetails(ApiConnectionDetails details)
        {
	        if (details == null)
	        {
		        throw new ArgumentNullException(nameof(details));
	        }

            _baseUrl = details.ApiBaseUrl;
	        // Clearing the cache forces the next call to rebuild the client with the new base URL;
	        // without this, the old URL would stay in use.
	        _defaultApi = null;

			_accessTokenProvider.SetTokenRequestDetails(details);
        }
		#endregion
	}
}
