/*
 * Extends the token request details with a required API base URL, so one object carries both.
 */
using System.ComponentModel.DataAnnotations;
using CytaNor.WebClient.Authentication;

namespace CytaNor.WebClient.Api
{
	public class ApiConnectionDetails : TokenRequestDetails
	{
		#region Properties

		[Required]
		public string ApiBaseUrl { get; set; }

		#endregion
	}
}
