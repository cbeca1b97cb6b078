/*
 * Sales version of ImportRecordProcessor: the already-processed check, validation and mapping of
 * errors to results come from the base class, and the post step is bound to the accounts package
 * wrapper's PostSaleTransaction method.
 */
using AccountsBridge.Common.Helpers;
using AccountsPackage.Common.Model.Accounts;
using CytaNor.AccountsBridge.BusinessLogic.PipeLine.SingleRecordProcessors.BaseClasses;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine.SingleRecordProcessors
{
    public class SalesRecordProcessor : ImportRecordProcessor<SalesNominalTransaction>, ISalesRecordProcessor
    {
        public SalesRecordProcessor(ILastProcessedChecker lastProcessedChecker, IAccountsPackageWrapper accountsPackageWrapper, IValidationHelper validationHelper) : base(lastProcessedChecker, accountsPackageWrapper.PostSaleTransaction, validationHelper)
        {
        }
    }
}
