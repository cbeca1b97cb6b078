/*
 * The body of an exception report: the error text and its stack trace.
 */
namespace CytaNor.WebClient.Model
{
    public class ExceptionDetail
    {
        public string Detail { get; set; }
        public string StackTrace { get; set; }
    }
}
