/*
 * Maps each record type to the record number last processed for it.
 */
using System.Collections.Generic;
using AccountsPackage.Common.Model.Accounts;

namespace CytaNor.AccountsBridge.BusinessLogic.Tracking
{
    public class LastProcessedRecords : Dictionary<RecordType, long>
    {
    }
}
