using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp;
using CytaNor.WebClient.Client;
using CytaNor.WebClient.Model;

namespace CytaNor.WebClient.Api
{   
    /// <summary>
    /// Each endpoint has four forms: a plain call, a WithHttpInfo call that returns an ApiResponse
    /// with the status and headers, and async versions of both. Request bodies default to null, so
    /// a call made without arguments still compiles and sends no body. Every form throws
    /// ApiException when the call fails, so callers of CytaNorWebClient should expect that
    /// exception rather than a return code.
    /// </summary>
    public interface IDefaultApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        void AccountsCustomerPut (List<CustomerDetail> body = null);

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> AccountsCustomerPutWithHttpInfo (List<CustomerDetail> body = null);
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        void AccountsSupplierPut (List<SupplierDetail> body = null);

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> AccountsSupplierPutWithHttpInfo (List<SupplierDetail> body = null);
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        void ExceptionLoggingPut (ExceptionDetail body = null);

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> ExceptionLoggingPutWithHttpInfo (ExceptionDetail body = null);
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;ProjectNominalTransaction&gt;</returns>
        List<ProjectNominalTransaction> NominalsProjectGet ();

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;ProjectNominalTransaction&gt;</returns>
        ApiResponse<List<ProjectNominalTransaction>> NominalsProjectGetWithHttpInfo ();
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        void NominalsProjectPut (NominalTransactionUpdate body = null);

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> NominalsProjectPutWithHttpInfo (NominalTransactionUpdate body = null);
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;NominalTransaction&gt;</returns>
        List<NominalTransaction> NominalsPurchaseGet ();

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;NominalTransaction&gt;</returns>
        ApiResponse<List<NominalTransaction>> NominalsPurchaseGetWithHttpInfo ();
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        void NominalsPurchasePut (NominalTransactionUpdate body = null);

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> NominalsPurchasePutWithHttpInfo (NominalTransactionUpdate body = null);
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;NominalTransaction&gt;</returns>
        List<NominalTransaction> NominalsSalesGet ();

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;NominalTransaction&gt;</returns>
        ApiResponse<List<NominalTransaction>> NominalsSalesGetWithHttpInfo ();
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        void NominalsSalesPut (NominalTransactionUpdate body = null);

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> NominalsSalesPutWithHttpInfo (NominalTransactionUpdate body = null);
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;StockNominalTransaction&gt;</returns>
        List<StockNominalTransaction> NominalsStockGet ();

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;StockNominalTransaction&gt;</returns>
        ApiResponse<List<StockNominalTransaction>> NominalsStockGetWithHttpInfo ();
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        void NominalsStockPut (NominalTransactionUpdate body = null);

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> NominalsStockPutWithHttpInfo (NominalTransactionUpdate body = null);
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        void ProjectListPut (List<ProjectDetail> body = null);

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> ProjectListPutWithHttpInfo (List<ProjectDetail> body = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task AccountsCustomerPutAsync (List<CustomerDetail> body = null);

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> AccountsCustomerPutAsyncWithHttpInfo (List<CustomerDetail> body = null);
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task AccountsSupplierPutAsync (List<SupplierDetail> body = null);

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> AccountsSupplierPutAsyncWithHttpInfo (List<SupplierDetail> body = null);
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task ExceptionLoggingPutAsync (ExceptionDetail body = null);

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> ExceptionLoggingPutAsyncWithHttpInfo (ExceptionDetail body = null);
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;ProjectNominalTransaction&gt;</returns>
        System.Threading.Tasks.Task<List<ProjectNominalTransaction>> NominalsProjectGetAsync ();

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;ProjectNominalTransaction&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<ProjectNominalTransaction>>> NominalsProjectGetAsyncWithHttpInfo ();
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task NominalsProjectPutAsync (NominalTransactionUpdate body = null);

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> NominalsProjectPutAsyncWithHttpInfo (NominalTransactionUpdate body = null);
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;NominalTransaction&gt;</returns>
        System.Threading.Tasks.Task<List<NominalTransaction>> NominalsPurchaseGetAsync ();

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;NominalTransaction&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<NominalTransaction>>> NominalsPurchaseGetAsyncWithHttpInfo ();
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task NominalsPurchasePutAsync (NominalTransactionUpdate body = null);

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> NominalsPurchasePutAsyncWithHttpInfo (NominalTransactionUpdate body = null);
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;NominalTransaction&gt;</returns>
        System.Threading.Tasks.Task<List<NominalTransaction>> NominalsSalesGetAsync ();

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;NominalTransaction&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<NominalTransaction>>> NominalsSalesGetAsyncWithHttpInfo ();
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task NominalsSalesPutAsync (NominalTransactionUpdate body = null);

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> NominalsSalesPutAsyncWithHttpInfo (NominalTransactionUpdate body = null);
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;StockNominalTransaction&gt;</returns>
        System.Threading.Tasks.Task<List<StockNominalTransaction>> NominalsStockGetAsync ();

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;StockNominalTransaction&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<StockNominalTransaction>>> NominalsStockGetAsyncWithHttpInfo ();
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task NominalsStockPutAsync (NominalTransactionUpdate body = null);

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> NominalsStockPutAsyncWithHttpInfo (NominalTransactionUpdate body = null);
        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task ProjectListPutAsync (List<ProjectDetail> body = null);

        /// <exception cref="CytaNor.WebClient.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> ProjectListPutAsyncWithHttpInfo (List<ProjectDetail> body = null);
        #endregion Asynchronous Operations
    }
  
}
