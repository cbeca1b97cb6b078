using System;

namespace CytaNor.WebClient.Client
{
    /// <summary>
    /// A failed API call: ErrorCode is the HTTP status, or 0 when no answer came back.
    /// </summary>
    public class ApiException : Exception
    {
        public ApiException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }
}
