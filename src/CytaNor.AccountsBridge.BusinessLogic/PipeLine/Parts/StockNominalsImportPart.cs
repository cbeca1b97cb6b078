/*
 * Wires ImportPart to stock nominals, with GetStockNominals as the source and the stock
 * processor's ProcessTransaction as the handler. It differs from the sales and purchase parts only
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
    /// Pulls stock nominals from the cloud API and posts each one through the stock record
    /// processor.
    /// </summary>
    public class StockNominalsImportPart : ImportPart<StockNominalTransaction>
    {
        /// <summary>
        /// The delegates capture these instances, so a null web client or processor fails here
        /// instead of during a run.
        /// </summary>
        public StockNominalsImportPart(IWebClientWrapper webClientWrapper, IStockRecordProcessor stockRecordProcessor, IPostResultHandler postResultHandler,
            ITrackingManager trackingManager, IExceptionLoggerHelper exceptionLoggerHelper) : base(RecordType.Stock,
            webClientWrapper.GetStockNominals, stockRecordProcessor.ProcessTransaction, postResultHandler, trackingManager, exceptionLoggerHelper)
        {
        }
    }
}
