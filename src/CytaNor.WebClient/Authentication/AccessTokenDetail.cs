// ReSharper disable once CheckNamespace
namespace CytaNor.WebClient.Authentication
{
    public class AccessTokenDetail
    {
        public string AccessToken { get; set; }
        /// <summary>
        /// Seconds, while AccessTokenCache.StoreToken takes whole minutes, so a caller must
        /// convert.
        /// </summary>
        public int ExpiresInSeconds { get; set; }
    }
}
