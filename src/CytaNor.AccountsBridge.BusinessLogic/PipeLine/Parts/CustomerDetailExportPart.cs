/*
 * Binds ExportPart to customers: each Process call reads them with GetCustomers and passes the
 * whole array to UploadCustomers in one call, but only when the array is non-empty.
 */
using AccountsPackage.Common.Model.Accounts;
using CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts.BaseClasses;
using CytaNor.AccountsBridge.BusinessLogic.WebAccess;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;
using CytaNor.AccountsBridge.BusinessLogic.Helpers;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts
{
    /// <summary>
    /// Reads customers from the accounts package and uploads them, tracking the run under
    /// RecordType.Customer.
    /// </summary>
    public class CustomerDetailExportPart : ExportPart<CustomerDetail>
    {
        /// <summary>
        /// The method groups bind to these instances here, so a null wrapper fails at construction
        /// rather than on the first run.
        /// </summary>
        public CustomerDetailExportPart(IAccountsPackageWrapper accountsPackageWrapper, IWebClientWrapper webClientWrapper, ITrackingManager trackingManager, IExceptionLoggerHelper exceptionLoggerHelper) : base(RecordType.Customer,  accountsPackageWrapper.GetCustomers, webClientWrapper.UploadCustomers, trackingManager, exceptionLoggerHelper)
        {
        }
    }
}
