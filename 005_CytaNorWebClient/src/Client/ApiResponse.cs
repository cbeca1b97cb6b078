using System.Collections.Generic;

namespace CytaNor.WebClient.Client
{
    public class ApiResponse<T>
    {
        public ApiResponse(int statusCode, IDictionary<string, string> headers, T data)
        {
            StatusCode = statusCode;
            Headers = headers;
            Data = data;
        }

        public int StatusCode { get; }

        public IDictionary<string, string> Headers { get; }

        public T Data { get; }
    }
}
