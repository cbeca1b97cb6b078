/*
 * Holds an access token stored with a lifetime in minutes, and can clear it.
 */
namespace CytaNor.WebClient.Authentication
{
	public interface IAccessTokenCache
	{
		string GetToken();
		void StoreToken(string accessToken, int timeInMinutes);
		void ClearCache();
	}
}
