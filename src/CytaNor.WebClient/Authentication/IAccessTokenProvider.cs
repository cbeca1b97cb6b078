namespace CytaNor.WebClient.Authentication
{
	/// <summary>
	/// CytaNorWebClient passes it ApiConnectionDetails, a subtype of TokenRequestDetails, every
	/// time the connection details change.
	/// </summary>
	public interface IAccessTokenProvider
	{
		string GetToken();
		void SetTokenRequestDetails(TokenRequestDetails details);
	}
}
