using System;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine
{
    /// <summary>
    /// The outcome of posting one record, with the reason when it did not succeed.
    /// </summary>
    public class PostResult
    {
        public PostResult(PostResultStatus status, string message = null)
        {
            Status = status;
            Message = message;
        }

        public PostResult(PostResultStatus status, Exception exception) : this(status, exception.Message)
        {
            Exception = exception;
        }

        public PostResultStatus Status { get; }

        public string Message { get; }

        public Exception Exception { get; }
    }
}
