/*
 * Processes one sales nominal transaction and reports the post outcome as a PostResult.
 */
using AccountsPackage.Common.Model.Accounts;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine.SingleRecordProcessors
{
    public interface ISalesRecordProcessor
    {
        PostResult ProcessTransaction(SalesNominalTransaction transaction);
    }
}
