/*
 * Updates tracking state: the last processed record, and the last-run status either per record
 * type, where the pipeline parts pass a failure message on error, or for all types at once.
 */
using AccountsPackage.Common.Model.Accounts;
using AccountsPackage.Common.Model.Accounts.Abstract;

namespace CytaNor.AccountsBridge.BusinessLogic.Tracking
{
    public interface ITrackingManager
    {
        void UpdateLastProcessedRecord(IAccountsRecord record);
        void UpdateLastRun(RecordType recordType, string failureMessage = null);
        void UpdateLastRunForAll(string message);
    }
}
