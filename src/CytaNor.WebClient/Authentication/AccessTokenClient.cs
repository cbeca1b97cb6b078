/*
 * Gets an OAuth client-credentials access token from a token endpoint through IdentityModel. The
 * caller first stores request details with SetTokenRequestDetails, then calls the parameterless
 * RequestToken. That method builds a TokenClient from the stored details, waits synchronously for
 * the response and maps it to an AccessTokenDetail. AccountsBridgeException instances are rethrown
 * unchanged; any other failure is wrapped in AccessTokenException.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Security.Authentication;
using System.Threading;
using AccountsBridge.Common.Exceptions;
using IdentityModel.Client;

// ReSharper disable once CheckNamespace
namespace CytaNor.WebClient.Authentication
{
    public class AccessTokenClient : IAccessTokenClient
    {
        /// <summary>
        /// Shared state between the two public methods: it stays null until details are set, and
        /// each later call to SetTokenRequestDetails replaces it.
        /// </summary>
        private TokenRequestDetails _tokenRequestDetails;

        public void SetTokenRequestDetails(TokenRequestDetails details) => 
            _tokenRequestDetails = details ?? throw new ArgumentNullException(nameof(details));

        public AccessTokenDetail RequestToken() => RequestToken(_tokenRequestDetails);
        
        /// <summary>
        /// Sends a client-credentials request and blocks on the result; any failure surfaces as
        /// AccessTokenException.
        /// </summary>
        private AccessTokenDetail RequestToken(TokenRequestDetails details)
        {
            // Reached when RequestToken is called before SetTokenRequestDetails.
            if (details == null)
            {
                throw new ArgumentNullException(nameof(details));
            }

            try
            {
                // A new handler and invoker are created for each request and disposed when the try
                // block exits.
                using var client = new HttpMessageInvoker(new HttpClientHandler());

                var clientTokenOption = new TokenClientOptions
                {
                    Address = details.AuthUrl,
                    ClientId = details.ClientId,
                    ClientSecret = details.Secret 
                };

                var tokenClient = new TokenClient(client, clientTokenOption);
                // Result blocks the calling thread and wraps task failures in AggregateException,
                // which the general catch below turns into AccessTokenException.
                var response = tokenClient
                        .RequestClientCredentialsTokenAsync(details.Scope, cancellationToken: new CancellationToken())
                        .Result;

                // IsError reports endpoint and protocol errors in the response instead of throwing
                // them, so they are raised explicitly here.
                if (response.IsError)
                {
                    throw new AccessTokenException("Failed to obtain Access token", response.Exception);
                }

                return new AccessTokenDetail
                {
                    AccessToken = response.AccessToken, 
                    ExpiresInSeconds = response.ExpiresIn
                };
            }
            catch (AccountsBridgeException)
            {
                // A bare throw keeps the original stack trace and type.
                throw;
            }
            catch (Exception ex)
            {
                throw new AccessTokenException("Failed to obtain Access token", ex);
            }
        }
    }
}
