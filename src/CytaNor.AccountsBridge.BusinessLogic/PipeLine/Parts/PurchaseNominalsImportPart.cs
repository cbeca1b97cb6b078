/*
 * Wires ImportPart to purchase nominals: the web client's GetPurchaseNominals is the source and
 * the purchase processor's ProcessTransaction is the handler. The post result handler, tracking
 * manager and exception logger pass through unchanged.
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
    /// Pulls purchase nominals from the cloud API and posts each one through the purchase record
    /// processor.
    /// </summary>
    public class PurchaseNominalsImportPart : ImportPart<PurchaseNominalTransaction>
    {
        /// <summary>
        /// Both method groups bind to these instances here, so a null web client or processor fails
        /// at construction rather than during a run.
        /// </summary>
        public PurchaseNominalsImportPart(IWebClientWrapper webClientWrapper, IPurchaseRecordProcessor purchaseRecordProcessor, IPostResultHandler postResultHandler,
            ITrackingManager trackingManager, IExceptionLoggerHelper exceptionLoggerHelper) : base(RecordType.Purchase,
            webClientWrapper.GetPurchaseNominals, purchaseRecordProcessor.ProcessTransaction, postResultHandler, trackingManager, exceptionLoggerHelper)
        {
        }
    }
}
