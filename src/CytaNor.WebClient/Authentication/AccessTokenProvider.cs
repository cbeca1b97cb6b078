// ReSharper disable once CheckNamespace
namespace CytaNor.WebClient.Authentication
{
    public class AccessTokenProvider: IAccessTokenProvider
    {
        public const int TimeToSubtractFromExpiryInMinutes = 3;
        private readonly IAccessTokenCache _accessTokenCache;
        private readonly IAccessTokenClient _accessTokenClient;

        public AccessTokenProvider(IAccessTokenClient accessTokenClient, IAccessTokenCache accessTokenCache) =>
            (_accessTokenClient, _accessTokenCache) = (accessTokenClient, accessTokenCache);

        /// <summary>
        /// Returns a cached token if present, otherwise fetches and caches one; returns null when
        /// the service gives back an empty token.
        /// </summary>
        public string GetToken()
        {
            //get token from cache
            var accessToken = TryGetFromCache();

            if (string.IsNullOrWhiteSpace(accessToken) == false)
            {
                return accessToken;
            }

            //if not in cache, get from identity store
            var tokenResponse = RequestFromIdentityStore();

            accessToken = tokenResponse?.AccessToken;

            if (string.IsNullOrWhiteSpace(accessToken))
            {
                return null;
            }

            //cache the token
            StoreInCache(tokenResponse);

            return accessToken;
        }

        public void SetTokenRequestDetails(TokenRequestDetails details)
        {
            _accessTokenClient.SetTokenRequestDetails(details);
            // Clears the cache so a token obtained with the old details is not returned after the
            // details change.
            _accessTokenCache.ClearCache();
        }

        private void StoreInCache(AccessTokenDetail tokenResponse)
        {
            //Subtract a few minutes from expiry to be trip safe
            var minutesToCache = tokenResponse.ExpiresInSeconds / 60 - TimeToSubtractFromExpiryInMinutes;
            
            // Short-lived tokens are still returned to the caller, just fetched again on the next
            // call.
            if (minutesToCache <= 0) //if less than or equals to 0 then we don't want to cache
            {
                return;
            }

            _accessTokenCache.StoreToken(tokenResponse.AccessToken, minutesToCache);
        }

        private AccessTokenDetail RequestFromIdentityStore() => _accessTokenClient.RequestToken();

        private string TryGetFromCache() => _accessTokenCache.GetToken();
    }
}
