using System;
using System.Text;
using AccountsPackage.Common.Model.Accounts.Abstract;
using CytaNor.AccountsBridge.BusinessLogic.WebAccess;

namespace CytaNor.AccountsBridge.BusinessLogic.Helpers
{
    /// <summary>
    /// Sends an exception to the cloud's exception log, with the record it concerns.
    /// </summary>
    public class ExceptionLoggerHelper : IExceptionLoggerHelper
    {
        private readonly IExceptionWebLogger _exceptionWebLogger;

        public ExceptionLoggerHelper(IExceptionWebLogger exceptionWebLogger)
        {
            _exceptionWebLogger = exceptionWebLogger;
        }

        public bool LogToCloud(Exception exception, IAccountsRecord record = null) =>
            _exceptionWebLogger.TryPostException(CreateDetail(exception, record), exception.StackTrace);

        /// <summary>
        /// The record, when there is one, then the message of the exception and of each inner one.
        /// </summary>
        public string CreateDetail(Exception exception, IAccountsRecord record)
        {
            var detail = new StringBuilder();
            if (record != null)
            {
                detail.AppendLine(record.ToString());
            }

            for (var e = exception; e != null; e = e.InnerException)
            {
                detail.AppendLine(e.Message);
            }

            return detail.ToString().TrimEnd();
        }
    }
}
