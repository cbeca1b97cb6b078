/*
 * Generic pipeline step that pulls records through one delegate and pushes them with another,
 * recording the outcome for its record type in the tracking manager. Process stamps the last run,
 * reads the records, and uploads only when at least one record came back. Read and upload failures
 * are caught inside the part, logged remotely and stored as the last-run failure message, so the
 * runner simply moves on to the next part.
 */
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Accounts.Abstract;
using NLog;
using CytaNor.AccountsBridge.BusinessLogic.Helpers;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;
using System;
using System.Linq;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts.BaseClasses
{
    public abstract class ExportPart<T> : PipelinePart where T : IExportableRecord
    {
        private readonly RecordType _recordType;
        /// <summary>
        /// Both delegates come from the subclass constructor; the first supplies the records, the
        /// second receives the whole array in one call.
        /// </summary>
        private readonly Func<T[]> _getRecordsDelegate;
        private readonly Action<T[]> _uploadRecordsDelegate;

        private readonly ITrackingManager _trackingManager;
        private readonly IExceptionLoggerHelper _exceptionLoggerHelper;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        protected ExportPart(RecordType recordType, Func<T[]> getRecordsDelegate, Action<T[]> uploadRecordsDelegate, ITrackingManager trackingManager, IExceptionLoggerHelper exceptionLoggerHelper)
        {
            _recordType = recordType;
            _getRecordsDelegate = getRecordsDelegate;
            _uploadRecordsDelegate = uploadRecordsDelegate;

            _trackingManager = trackingManager;
            _exceptionLoggerHelper = exceptionLoggerHelper;
        }

        public override void Process(PipelineMessage message)
        {
            // Stamped as a success first, so a read or upload failure records its message over it.
            _trackingManager.UpdateLastRun(_recordType);

            // After a read failure this is an empty array, so the log shows 0 and no upload is
            // attempted.
            var records = GetRecords();
            Logger.Info($"Got {records.Length} records from Accounting System");

            if (records.Any())
            {
                ProcessUpload(records);
            }
        }

        private void ProcessUpload(T[] records)
        {
            try
            {
                Logger.Info("Upload records started");
                _uploadRecordsDelegate(records);
                Logger.Info("Upload records done");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error uploading records");
                _exceptionLoggerHelper.LogToCloud(ex);
                // Overwrites the success stamp written at the start of Process with this failure
                // message.
                _trackingManager.UpdateLastRun(_recordType, ex.Message);
            }
        }

        /// <summary>
        /// Unlike the upload, a read failure is not written to the NLog log here, only to the
        /// remote logger and the tracking store.
        /// </summary>
        private T[] GetRecords()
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

            // An empty array rather than null keeps records.Length and Any usable in Process.
            return Enumerable.Empty<T>().ToArray();
        }
    }
}
