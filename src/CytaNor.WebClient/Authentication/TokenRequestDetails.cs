/*
 * Holds the auth URL, client id, secret and scope for a token request, with each property marked
 * Required so that DataAnnotations validation rejects missing values.
 */
using System.ComponentModel.DataAnnotations;

// ReSharper disable once CheckNamespace
namespace CytaNor.WebClient.Authentication
{
    public class TokenRequestDetails
    {
        [Required]
        public string AuthUrl { get; set; }
        [Required]
        public string ClientId { get; set; }
        [Required]
        public string Secret { get; set; }
        /// <summary>
        /// Scope has no setter, so it stays "keyAPI" for every instance.
        /// </summary>
        [Required]
        public string Scope { get; } = "keyAPI";
        
        public TokenRequestDetails() {}
        
        public TokenRequestDetails(string authUrl, string clientId, string secret)
        {
            AuthUrl = authUrl;
            ClientId = clientId;
            Secret = secret;
        }
    }
}
