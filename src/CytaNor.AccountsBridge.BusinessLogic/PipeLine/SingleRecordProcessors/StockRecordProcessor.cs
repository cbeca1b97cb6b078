/*
 * Stock version of ImportRecordProcessor: the already-processed check, validation and mapping of
 * errors to results come from the base class, and the post step is bound to the accounts package
 * wrapper's PostStockTransaction method.
 */
using AccountsBridge.Common.Helpers;
using AccountsPackage.Common.Model.Accounts;
using CytaNor.AccountsBridge.BusinessLogic.PipeLine.SingleRecordProcessors.BaseClasses;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine.SingleRecordProcessors
{
    public class StockRecordProcessor : ImportRecordProcessor<StockNominalTransaction>, IStockRecordProcessor
    {
        public StockRecordProcessor(ILastProcessedChecker lastProcessedChecker, IAccountsPackageWrapper accountsPackageWrapper, IValidationHelper validationHelper) : base(lastProcessedChecker, accountsPackageWrapper.PostStockTransaction, validationHelper)
        {
        }
    }
}
