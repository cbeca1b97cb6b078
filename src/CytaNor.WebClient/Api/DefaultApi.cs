/*
 * Client for the cloud REST API. Each endpoint has a plain form, a WithHttpInfo form returning an
 * ApiResponse, and two async forms. All requests go through the private Call, which builds a fresh
 * RestSharp client and request from Configuration, adds the bearer token and default headers, and
 * serializes any body as JSON. It then sends the request, lets ExceptionFactory turn a bad
 * response into an exception, and deserializes the content. GET endpoints return the deserialized
 * list, while PUT endpoints send a body and return no data. Configuration and ExceptionFactory can
 * be replaced at any time and are read again on each call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CytaNor.WebClient.Client;
using CytaNor.WebClient.Model;
using Newtonsoft.Json;
using RestSharp;

namespace CytaNor.WebClient.Api
{
    /// <summary>
    /// Every form of an endpoint goes through Call: the plain form returns its data, the async
    /// forms run it on the thread pool.
    /// </summary>
    public class DefaultApi : IDefaultApi
    {
        #region Properties

        /// <summary>
        /// Holds the base path, token, timeout, user agent and default headers. Call reads them on
        /// each request, so a change applies from the next request.
        /// </summary>
        public Configuration Configuration { get; set; } = new Configuration();

        /// <summary>
        /// Decides which responses are errors. If it is set to null, no response is treated as an
        /// error and the content is deserialized whatever the status.
        /// </summary>
        public ExceptionFactory ExceptionFactory { get; set; } = Configuration.DefaultExceptionFactory;

        public string GetBasePath() => Configuration.BasePath;

        #endregion

        #region Synchronous Operations

        /// <summary>
        /// The plain PUT forms discard the response, so a caller sees a failure only as an
        /// exception from Call.
        /// </summary>
        public void AccountsCustomerPut(List<CustomerDetail> body = null) => AccountsCustomerPutWithHttpInfo(body);

        /// <summary>
        /// T is Object for PUT endpoints, which makes Call skip deserialization and return an
        /// ApiResponse with null data.
        /// </summary>
        public ApiResponse<Object> AccountsCustomerPutWithHttpInfo(List<CustomerDetail> body = null) =>
            Call<Object>(Method.PUT, "accounts/customer", body, nameof(AccountsCustomerPut));

        public void AccountsSupplierPut(List<SupplierDetail> body = null) => AccountsSupplierPutWithHttpInfo(body);

        public ApiResponse<Object> AccountsSupplierPutWithHttpInfo(List<SupplierDetail> body = null) =>
            Call<Object>(Method.PUT, "accounts/supplier", body, nameof(AccountsSupplierPut));

        public void ExceptionLoggingPut(ExceptionDetail body = null) => ExceptionLoggingPutWithHttpInfo(body);

        public ApiResponse<Object> ExceptionLoggingPutWithHttpInfo(ExceptionDetail body = null) =>
            Call<Object>(Method.PUT, "exceptionLogging", body, nameof(ExceptionLoggingPut));

        /// <summary>
        /// Returns the response's Data, the list deserialized from the JSON content of the GET.
        /// </summary>
        public List<ProjectNominalTransaction> NominalsProjectGet() => NominalsProjectGetWithHttpInfo().Data;

        public ApiResponse<List<ProjectNominalTransaction>> NominalsProjectGetWithHttpInfo() =>
            Call<List<ProjectNominalTransaction>>(Method.GET, "nominals/project", null, nameof(NominalsProjectGet));

        public void NominalsProjectPut(NominalTransactionUpdate body = null) => NominalsProjectPutWithHttpInfo(body);

        public ApiResponse<Object> NominalsProjectPutWithHttpInfo(NominalTransactionUpdate body = null) =>
            Call<Object>(Method.PUT, "nominals/project", body, nameof(NominalsProjectPut));

        public List<NominalTransaction> NominalsPurchaseGet() => NominalsPurchaseGetWithHttpInfo().Data;

        public ApiResponse<List<NominalTransaction>> NominalsPurchaseGetWithHttpInfo() =>
            Call<List<NominalTransaction>>(Method.GET, "nominals/purchase", null, nameof(NominalsPurchaseGet));

        public void NominalsPurchasePut(NominalTransactionUpdate body = null) => NominalsPurchasePutWithHttpInfo(body);

        public ApiResponse<Object> NominalsPurchasePutWithHttpInfo(NominalTransactionUpdate body = null) =>
            Call<Object>(Method.PUT, "nominals/purchase", body, nameof(NominalsPurchasePut));

        public List<NominalTransaction> NominalsSalesGet() => NominalsSalesGetWithHttpInfo().Data;

        public ApiResponse<List<NominalTransaction>> NominalsSalesGetWithHttpInfo() =>
            Call<List<NominalTransaction>>(Method.GET, "nominals/sales", null, nameof(NominalsSalesGet));

        public void NominalsSalesPut(NominalTransactionUpdate body = null) => NominalsSalesPutWithHttpInfo(body);

        public ApiResponse<Object> NominalsSalesPutWithHttpInfo(NominalTransactionUpdate body = null) =>
            Call<Object>(Method.PUT, "nominals/sales", body, nameof(NominalsSalesPut));

        public List<StockNominalTransaction> NominalsStockGet() => NominalsStockGetWithHttpInfo().Data;

        public ApiResponse<List<StockNominalTransaction>> NominalsStockGetWithHttpInfo() =>
            Call<List<StockNominalTransaction>>(Method.GET, "nominals/stock", null, nameof(NominalsStockGet));

        public void NominalsStockPut(NominalTransactionUpdate body = null) => NominalsStockPutWithHttpInfo(body);

        public ApiResponse<Object> NominalsStockPutWithHttpInfo(NominalTransactionUpdate body = null) =>
            Call<Object>(Method.PUT, "nominals/stock", body, nameof(NominalsStockPut));

        public void ProjectListPut(List<ProjectDetail> body = null) => ProjectListPutWithHttpInfo(body);

        public ApiResponse<Object> ProjectListPutWithHttpInfo(List<ProjectDetail> body = null) =>
            Call<Object>(Method.PUT, "project/list", body, nameof(ProjectListPut));

        #endregion

        #region Asynchronous Operations

        /// <summary>
        /// The async forms start the synchronous call on the thread pool with Task.Run, so the
        /// request still blocks a pool thread. Exceptions from Call surface when the task is
        /// awaited.
        /// </summary>
        public Task AccountsCustomerPutAsync(List<CustomerDetail> body = null) => AccountsCustomerPutAsyncWithHttpInfo(body);

        /// <summary>
        /// The body is captured by the lambda and serialized only when the task runs, so any change
        /// made to the list before then is what gets sent.
        /// </summary>
        public Task<ApiResponse<Object>> AccountsCustomerPutAsyncWithHttpInfo(List<CustomerDetail> body = null) =>
            Task.Run(() => AccountsCustomerPutWithHttpInfo(body));

        public Task AccountsSupplierPutAsync(List<SupplierDetail> body = null) => AccountsSupplierPutAsyncWithHttpInfo(body);

        public Task<ApiResponse<Object>> AccountsSupplierPutAsyncWithHttpInfo(List<SupplierDetail> body = null) =>
            Task.Run(() => AccountsSupplierPutWithHttpInfo(body));

        public Task ExceptionLoggingPutAsync(ExceptionDetail body = null) => ExceptionLoggingPutAsyncWithHttpInfo(body);

        public Task<ApiResponse<Object>> ExceptionLoggingPutAsyncWithHttpInfo(ExceptionDetail body = null) =>
            Task.Run(() => ExceptionLoggingPutWithHttpInfo(body));

        /// <summary>
        /// A method group is passed to Task.Run, which picks the Func overload and yields a Task of
        /// the list.
        /// </summary>
        public Task<List<ProjectNominalTransaction>> NominalsProjectGetAsync() => Task.Run(NominalsProjectGet);

        public Task<ApiResponse<List<ProjectNominalTransaction>>> NominalsProjectGetAsyncWithHttpInfo() =>
            Task.Run(NominalsProjectGetWithHttpInfo);

        /// <summary>
        /// The async PUT forms return the Task of ApiResponse as a plain Task, which hides the
        /// response from the caller.
        /// </summary>
        public Task NominalsProjectPutAsync(NominalTransactionUpdate body = null) => NominalsProjectPutAsyncWithHttpInfo(body);

        public Task<ApiResponse<Object>> NominalsProjectPutAsyncWithHttpInfo(NominalTransactionUpdate body = null) =>
            Task.Run(() => NominalsProjectPutWithHttpInfo(body));

        public Task<List<NominalTransaction>> NominalsPurchaseGetAsync() => Task.Run(NominalsPurchaseGet);

        public Task<ApiResponse<List<NominalTransaction>>> NominalsPurchaseGetAsyncWithHttpInfo() =>
            Task.Run(NominalsPurchaseGetWithHttpInfo);

        public Task NominalsPurchasePutAsync(NominalTransactionUpdate body = null) => NominalsPurchasePutAsyncWithHttpInfo(body);

        public Task<ApiResponse<Object>> NominalsPurchasePutAsyncWithHttpInfo(NominalTransactionUpdate body = null) =>
            Task.Run(() => NominalsPurchasePutWithHttpInfo(body));

        public Task<List<NominalTransaction>> NominalsSalesGetAsync() => Task.Run(NominalsSalesGet);

        public Task<ApiResponse<List<NominalTransaction>>> NominalsSalesGetAsyncWithHttpInfo() =>
            Task.Run(NominalsSalesGetWithHttpInfo);

        public Task NominalsSalesPutAsync(NominalTransactionUpdate body = null) => NominalsSalesPutAsyncWithHttpInfo(body);

        public Task<ApiResponse<Object>> NominalsSalesPutAsyncWithHttpInfo(NominalTransactionUpdate body = null) =>
            Task.Run(() => NominalsSalesPutWithHttpInfo(body));

        public Task<List<StockNominalTransaction>> NominalsStockGetAsync() => Task.Run(NominalsStockGet);

        public Task<ApiResponse<List<StockNominalTransaction>>> NominalsStockGetAsyncWithHttpInfo() =>
            Task.Run(NominalsStockGetWithHttpInfo);

        public Task NominalsStockPutAsync(NominalTransactionUpdate body = null) => NominalsStockPutAsyncWithHttpInfo(body);

        public Task<ApiResponse<Object>> NominalsStockPutAsyncWithHttpInfo(NominalTransactionUpdate body = null) =>
            Task.Run(() => NominalsStockPutWithHttpInfo(body));

        public Task ProjectListPutAsync(List<ProjectDetail> body = null) => ProjectListPutAsyncWithHttpInfo(body);

        public Task<ApiResponse<Object>> ProjectListPutAsyncWithHttpInfo(List<ProjectDetail> body = null) =>
            Task.Run(() => ProjectListPutWithHttpInfo(body));

        #endregion

        #region Private Methods

        /// <summary>
        /// Sends one request under BasePath with the current bearer token and a JSON body when one is
        /// given; a response the ExceptionFactory turns into an exception is thrown.
        /// </summary>
        private ApiResponse<T> Call<T>(Method method, string path, object body, string methodName)
        {
            // A new RestClient is built per request, so no client state carries over between
            // calls.
            var client = new RestClient(Configuration.BasePath) {Timeout = Configuration.Timeout, UserAgent = Configuration.UserAgent};
            var request = new RestRequest(path, method);
            // Call does no token refresh; it sends whatever AccessToken holds at this moment.
            request.AddHeader("Authorization", "Bearer " + Configuration.AccessToken);
            // Default headers from Configuration are added to every request after the
            // authorization header.
            foreach (var header in Configuration.DefaultHeader)
            {
                request.AddHeader(header.Key, header.Value);
            }

            // GET calls pass a null body, so no content is sent; a PUT given a null body also goes
            // out with no content.
            if (body != null)
            {
                // The body is serialized with Newtonsoft default settings and added as the request
                // body with content type application/json.
                request.AddParameter("application/json", JsonConvert.SerializeObject(body), ParameterType.RequestBody);
            }

            var response = client.Execute(request);
            // methodName is the public method's name, passed to the factory along with the raw
            // response.
            var exception = ExceptionFactory?.Invoke(methodName, response);
            if (exception != null)
            {
                throw exception;
            }

            // For example, for NominalsSalesGet T is a List of NominalTransaction and the content
            // is deserialized. For any PUT, T is Object, so data stays null and the content is
            // never read.
            var data = typeof(T) == typeof(Object) ? default : JsonConvert.DeserializeObject<T>(response.Content);
            return new ApiResponse<T>(data);
        }

        #endregion
    }
}
