/*
 * Holds the web client's settings: base path, default headers, API keys with optional prefixes,
 * timeout, user agent and credentials. It also holds a default factory that turns a failed
 * response into an ApiException. The token is not stored but read through the provider each time.
 */
using System.Collections.Generic;
using CytaNor.WebClient.Authentication;

namespace CytaNor.WebClient.Client
{
    /// <summary>
    /// Settings for DefaultApi; AccessToken asks the provider on every read, so each request
    /// carries the current token.
    /// </summary>
    public class Configuration : IReadableConfiguration
    {
        /// <summary>
        /// Gives an ApiException for an HTTP status of 400 or more, or when no answer came back.
        /// </summary>
        public static readonly ExceptionFactory DefaultExceptionFactory = (methodName, response) =>
        {
            var status = (int)response.StatusCode;
            if (status >= 400)
            {
                return new ApiException(status, $"Error calling {methodName}: {response.Content}");
            }

            // Statuses from 1 to 399 give null, meaning no error; status 0 has no content, so the
            // response's ErrorMessage is reported instead.
            return status == 0
                ? new ApiException(status, $"Error calling {methodName}: {response.ErrorMessage}")
                : null;
        };

        public IAccessTokenProvider AccessTokenProvider { get; set; }

        /// <summary>
        /// Null when no provider is set.
        /// </summary>
        public string AccessToken => AccessTokenProvider?.GetToken();

        public IDictionary<string, string> ApiKey { get; set; } = new Dictionary<string, string>();

        public IDictionary<string, string> ApiKeyPrefix { get; set; } = new Dictionary<string, string>();

        public string BasePath { get; set; }

        public string DateTimeFormat { get; set; } = "o";

        public IDictionary<string, string> DefaultHeader { get; set; } = new Dictionary<string, string>();

        public string TempFolderPath { get; set; }

        public int Timeout { get; set; } = 100000;

        public string UserAgent { get; set; } = "CytaNor.WebClient";

        public string Username { get; set; }

        public string Password { get; set; }

        public string GetApiKeyWithPrefix(string apiKeyIdentifier)
        {
            ApiKey.TryGetValue(apiKeyIdentifier, out var apiKey);
            // With key "abc" and prefix "Bearer" this gives "Bearer abc"; with no prefix, just
            // "abc"; with only a prefix, "Bearer ".
            return ApiKeyPrefix.TryGetValue(apiKeyIdentifier, out var prefix) ? prefix + " " + apiKey : apiKey;
        }
    }
}
