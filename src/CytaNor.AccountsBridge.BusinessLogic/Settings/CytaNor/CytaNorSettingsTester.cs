/*
 * Checks that a cloud address and key work. Connection details are built from them, validated, set
 * on the web client, and then proven by fetching the sales nominals.
 */
using System;
using AccountsBridge.Common;
using AccountsBridge.Common.Exceptions;
using AccountsBridge.Common.Helpers;
using CytaNor.WebClient.Api;

namespace CytaNor.AccountsBridge.BusinessLogic.Settings.CytaNor
{
    /// <summary>
    /// Tests a connection with one authenticated read; any failure is an AccountsBridgeException
    /// with MessageConstants.ApiConnectionFailed and the cause.
    /// </summary>
    public class CytaNorSettingsTester : ICytaNorSettingsTester
    {
        private readonly ICytaNorWebClient _webClient;
        private readonly IValidationHelper _validationHelper;

        public CytaNorSettingsTester(ICytaNorWebClient webClient, IValidationHelper validationHelper)
        {
            _webClient = webClient;
            _validationHelper = validationHelper;
        }

        public void TestApiConnection(string serviceAddress, string apiKey, IApiConnectionDetailsBuilder apiConnectionDetailsBuilder)
        {
            // Only the address and key are set on the settings; the builder adds the token address
            // and client id just as it does for real use.
            TestApiConnection(apiConnectionDetailsBuilder.BuildApiConnectionDetails(new CytaNorSettings {ServiceAddress = serviceAddress, ApiKey = apiKey}));
        }

        public void TestApiConnection(ApiConnectionDetails apiConnectionDetails)
        {
            try
            {
                // Validation errors are thrown inside the try, so they come out wrapped the same
                // way as network failures.
                var errors = _validationHelper.Validate(apiConnectionDetails);
                if (!string.IsNullOrEmpty(errors))
                {
                    throw new ArgumentException(errors);
                }

                _webClient.SetConnectionDetails(apiConnectionDetails);
                // The fetched nominals are discarded; the call only shows that the address and
                // token request work.
                _webClient.GetSalesNominals();
            }
            catch (Exception e)
            {
                throw new AccountsBridgeException(MessageConstants.ApiConnectionFailed, e);
            }
        }
    }
}
