/*
 * Binds ExportPart to suppliers: each Process call stamps the Supplier run and reads suppliers
 * with GetSuppliers. It calls UploadSuppliers once with the full array, and only when that array
 * is non-empty.
 */
using AccountsPackage.Common.Model.Accounts;
using CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts.BaseClasses;
using CytaNor.AccountsBridge.BusinessLogic.WebAccess;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;
using CytaNor.AccountsBridge.BusinessLogic.Helpers;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts
{
    /// <summary>
    /// Reads suppliers from the accounts package and uploads them, tracking the run under
    /// RecordType.Supplier.
    /// </summary>
    public class SupplierDetailExportPart : ExportPart<SupplierDetail>
    {
        /// <summary>
        /// A failure in either delegate is logged to the cloud and replaces that stamp with the
        /// exception message.
        /// </summary>
        public SupplierDetailExportPart(IAccountsPackageWrapper accountsPackageWrapper, IWebClientWrapper webClientWrapper, ITrackingManager trackingManager, IExceptionLoggerHelper exceptionLoggerHelper) : base(RecordType.Supplier, accountsPackageWrapper.GetSuppliers, webClientWrapper.UploadSuppliers, trackingManager, exceptionLoggerHelper)
        {
        }
    }
}
