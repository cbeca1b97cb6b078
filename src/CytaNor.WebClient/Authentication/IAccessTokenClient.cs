/*
 * Takes token request details, then uses them to request a new access token.
 */
namespace CytaNor.WebClient.Authentication
{
	public interface IAccessTokenClient
	{
		void SetTokenRequestDetails(TokenRequestDetails details);
		AccessTokenDetail RequestToken();
	}
}
