/*
 * Wires ImportPart to sales nominals, with GetSalesNominals as the source and the sales
 * processor's ProcessTransaction as the handler. It differs from the purchase and stock parts only
 * in these two delegates, the record type and the transaction type.
 */
using AccountsPackage.Common.Model.Accounts;
using CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts.BaseClasses;
using CytaNor.AccountsBridge.BusinessLogic.PipeLine.SingleRecordProcessors;
using CytaNor.AccountsBridge.BusinessLogic.WebAccess;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;
using CytaNor.AccountsBridge.BusinessLogic.Helpers;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts
{
    /// <summary>
    /// Pulls sales nominals from the cloud API and posts each one through the sales record
    /// processor.
    /// </summary>
    public class SalesNominalsImportPart : ImportPart<SalesNominalTransaction>
    {
        /// <summary>
        /// The delegates capture these instances, so a null web client or processor fails here
        /// instead of during a run.
        /// </summary>
        public SalesNominalsImportPart(IWebClientWrapper webClientWrapper, ISalesRecordProcessor salesRecordProcessor, IPostResultHandler postResultHandler,
            ITrackingManager trackingManager, IExceptionLoggerHelper exceptionLoggerHelper) : base(RecordType.Sales,
            webClientWrapper.GetSalesNominals, salesRecordProcessor.ProcessTransaction, postResultHandler, trackingManager, exceptionLoggerHelper)
        {
        }
    }
}
