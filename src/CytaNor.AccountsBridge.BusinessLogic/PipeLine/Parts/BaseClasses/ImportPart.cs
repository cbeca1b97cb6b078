/*
 * Generic pipeline step that fetches records through a source delegate, posts them one at a time
 * in RecordNo order, and hands each outcome to the post result handler. A fetch failure is logged
 * remotely and stored as the last-run failure, which leaves nothing to post. Exceptions thrown
 * while posting or handling a record are not caught here; they leave Process and reach the runner,
 * so the records after that one are not posted in this run.
 */
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Accounts.Abstract;
using NLog;
using CytaNor.AccountsBridge.BusinessLogic.Helpers;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts.BaseClasses
{
    public abstract class ImportPart<T> : PipelinePart where T : IAccountsRecord, IImportableRecord
    {
        private readonly RecordType _recordType;
        private readonly Func<T[]> _getRecordsDelegate;
        private readonly Func<T, PostResult> _postRecordDelegate;
        private readonly IPostResultHandler _postResultHandler;

        private readonly ITrackingManager _trackingManager;
        private readonly IExceptionLoggerHelper _exceptionLoggerHelper;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        protected ImportPart(RecordType recordType, Func<T[]> getRecordsDelegate, Func<T, PostResult> postRecordDelegate, IPostResultHandler postResultHandler, 
            ITrackingManager trackingManager, IExceptionLoggerHelper exceptionLoggerHelper)
        {
            _recordType = recordType;
            _getRecordsDelegate = getRecordsDelegate;
            _postRecordDelegate = postRecordDelegate;
            _postResultHandler = postResultHandler;

            _trackingManager = trackingManager;
            _exceptionLoggerHelper = exceptionLoggerHelper;
        }

        public override void Process(PipelineMessage message)
        {
            // Sorted ascending, so records 7, 3, 5 are posted as 3, 5, 7; ToList materialises the
            // sequence once, so the count and the loop see the same records.
            var transactions = GetTransactions().OrderBy(x => x.RecordNo).ToList();
            Logger.Info($"{transactions.Count()} Records obtained from Cloud API");

            foreach (var transaction in transactions)
            {
                // Each record is posted and its result handled before the next record starts.
                var status = _postRecordDelegate(transaction);
                _postResultHandler.Handle(transaction, status);
            }
        }

        private IEnumerable<T> GetTransactions()
        {
            try
            {
                return _getRecordsDelegate();
            }
            catch (Exception ex)
            {
                _exceptionLoggerHelper.LogToCloud(ex);
                _trackingManager.UpdateLastRun(_recordType, ex.Message);
            }

            return Enumerable.Empty<T>();
        }
    }
}
