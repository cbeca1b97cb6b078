namespace CytaNor.WebClient.Client
{
    public class ApiResponse<T>
    {
        public ApiResponse(int statusCode, T data)
        {
            StatusCode = statusCode;
            Data = data;
        }

        public int StatusCode { get; }

        public T Data { get; }
    }
}
