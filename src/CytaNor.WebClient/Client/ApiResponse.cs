/*
 * Wraps the result of an API call in Data, which is set once when the response is built.
 */
namespace CytaNor.WebClient.Client
{
    public class ApiResponse<T>
    {
        public ApiResponse(T data)
        {
            Data = data;
        }

        public T Data { get; }
    }
}
