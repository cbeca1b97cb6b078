using System;

// ReSharper disable once CheckNamespace
namespace CytaNor.WebClient.Authentication
{
    /// <summary>
    /// Keeps one token until the minutes it was stored with run out; after that GetToken gives null.
    /// </summary>
    public class AccessTokenCache : IAccessTokenCache
    {
        private string _accessToken;
        private DateTime _expiresAt;

        public string GetToken() => DateTime.UtcNow < _expiresAt ? _accessToken : null;

        public void StoreToken(string accessToken, int timeInMinutes)
        {
            _accessToken = accessToken;
            _expiresAt = DateTime.UtcNow.AddMinutes(timeInMinutes);
        }

        public void ClearCache()
        {
            _accessToken = null;
            _expiresAt = DateTime.MinValue;
        }
    }
}
