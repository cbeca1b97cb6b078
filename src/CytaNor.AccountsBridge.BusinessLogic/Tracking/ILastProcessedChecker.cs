/*
 * Tells ImportRecordProcessor whether a record was already posted in a previous run.
 */
using AccountsPackage.Common.Model.Accounts.Abstract;

namespace CytaNor.AccountsBridge.BusinessLogic.Tracking
{
    public interface ILastProcessedChecker
    {
        bool CheckProcessedAlready(IAccountsRecord record);
    }
}
