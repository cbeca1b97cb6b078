/*
 * Processes one stock nominal transaction and reports the post outcome as a PostResult.
 */
using AccountsPackage.Common.Model.Accounts;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine.SingleRecordProcessors
{
    public interface IStockRecordProcessor
    {
        PostResult ProcessTransaction(StockNominalTransaction transaction);
    }
}
