/*
 * Turns one record's post outcome into logging, cloud reports and tracking updates, choosing the
 * actions by the result's status. Only a success moves the last processed record forward. Invalid
 * and failed records instead store their message against their record type's last run, and a
 * failed one also sends its exception to the cloud exception log.
 */
using AccountsPackage.Common.Model.Accounts.Abstract;
using CytaNor.AccountsBridge.BusinessLogic.Helpers;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;
using CytaNor.AccountsBridge.BusinessLogic.WebAccess;
using NLog;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine
{
    /// <summary>
    /// Reports each record's outcome to the cloud and keeps the tracking up to date.
    /// </summary>
    public class PostResultHandler : IPostResultHandler
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly IWebClientWrapper _webClientWrapper;
        private readonly ITrackingManager _trackingManager;
        private readonly IExceptionLoggerHelper _exceptionLoggerHelper;

        public PostResultHandler(IWebClientWrapper webClientWrapper, ITrackingManager trackingManager, IExceptionLoggerHelper exceptionLoggerHelper)
        {
            _webClientWrapper = webClientWrapper;
            _trackingManager = trackingManager;
            _exceptionLoggerHelper = exceptionLoggerHelper;
        }

        /// <summary>
        /// Every outcome is first written to the info log. A status not named in the switch gets no
        /// further action.
        /// </summary>
        public void Handle(IAccountsRecord record, PostResult status)
        {
            Logger.Info($"{record}: {status.Status} {status.Message}");
            switch (status.Status)
            {
                // The tracking update comes before the cloud report, so if the report throws, the
                // record is already marked as processed.
                case PostResultStatus.Succeeded:
                    _trackingManager.UpdateLastProcessedRecord(record);
                    _webClientWrapper.PostSuccess(record);
                    break;
                case PostResultStatus.PostedInPreviousRun:
                    // The earlier report may have been lost, so success is reported again.
                    _webClientWrapper.PostSuccess(record);
                    break;
                case PostResultStatus.Invalid:
                    _webClientWrapper.PostFailure(record, status.Message);
                    _trackingManager.UpdateLastRun(record.RecordType, status.Message);
                    break;
                // Failed results carry the exception, which goes to the local error log and to the
                // cloud exception log before the failure itself is reported.
                case PostResultStatus.Failed:
                    Logger.Error(status.Exception, $"{record} failed to post");
                    _exceptionLoggerHelper.LogToCloud(status.Exception, record);
                    _webClientWrapper.PostFailure(record, status.Message);
                    _trackingManager.UpdateLastRun(record.RecordType, status.Message);
                    break;
            }
        }
    }
}
