/*
 * Keeps sync progress in two persisted stores: the last record number processed for each record
 * type, and the time and any error of the last run for each type. Each update reads the whole
 * store, changes one entry and saves it back. UpdateLastProcessedRecord stores the number and then
 * stamps a successful run, while CheckProcessedAlready compares a record with the stored number.
 * Changes reported by the last-run store are passed on as RunHistoryChanged.
 */
using System;
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Accounts.Abstract;
using JetBrains.Annotations;

namespace CytaNor.AccountsBridge.BusinessLogic.Tracking
{
    public class TrackingManager : ITrackingManager, ILastProcessedChecker, IRunHistoryProvider
    {
        private readonly ILastProcessedStore _lastProcessedStore;
        private readonly ILastRunStore _lastRunStore;

        public TrackingManager([NotNull] ILastProcessedStore lastProcessedStore, [NotNull] ILastRunStore lastRunStore)
        {
            _lastProcessedStore = lastProcessedStore;
            _lastRunStore = lastRunStore;

            // With LastRunStore, DataChanged only fires once that store is watching its file,
            // which RunHistoryChangedEventActive reports; before that, no RunHistoryChanged is
            // raised.
            _lastRunStore.DataChanged += (sender, args) => OnDataChanged();
        }

        private void OnDataChanged()
        {
            RunHistoryChanged?.Invoke(this, EventArgs.Empty);
        }

        public void UpdateLastProcessedRecord([NotNull] IAccountsRecord record)
        {
            LastProcessedRecords lastProcessedRecords = _lastProcessedStore.GetSettings();
            if (lastProcessedRecords.ContainsKey(record.RecordType))
                lastProcessedRecords[record.RecordType] = record.RecordNo;
            else
                lastProcessedRecords.Add(record.RecordType, record.RecordNo);
            _lastProcessedStore.SaveSettings(lastProcessedRecords);

            // A null failure message here overwrites any error previously stored for this type.
            UpdateLastRun(record.RecordType);
        }

        public void UpdateLastRun(RecordType recordType, string failureMessage = null)
        {
            var data = _lastRunStore.GetSettings();

            var timeStamp = DateTime.Now;

            if (data.ContainsKey(recordType))
            {
                data[recordType].TimeStamp = timeStamp;
                data[recordType].ErrorMessage = failureMessage;
            }
            else
                data.Add(recordType, new LastRunDetail
                {
                    TimeStamp = timeStamp,
                    ErrorMessage = failureMessage
                });

            _lastRunStore.SaveSettings(data);
        }

        /// <summary>
        /// Stamps the last run of every record type the pipeline syncs with the same message.
        /// </summary>
        public void UpdateLastRunForAll(string message)
        {
            foreach (var recordType in new[] {RecordType.Customer, RecordType.Supplier, RecordType.Sales, RecordType.Purchase, RecordType.Stock})
            {
                UpdateLastRun(recordType, message);
            }
        }

        public bool CheckProcessedAlready(IAccountsRecord record)
        {
            var lastProcessedRecords = _lastProcessedStore.GetSettings();
            // This is an exact match, not an ordering test: with 42 stored for Sales, a Sales
            // record numbered 42 is reported as processed but one numbered 41 is not.
            return lastProcessedRecords.ContainsKey(record.RecordType) &&
                   lastProcessedRecords[record.RecordType] == record.RecordNo;
        }

        public LastRunRecords GetRunHistory()
        {
            return _lastRunStore.GetSettings();
        }

        public event EventHandler RunHistoryChanged;

        public bool RunHistoryChangedEventActive => _lastRunStore.DataChangedEventActive;
    }
}
