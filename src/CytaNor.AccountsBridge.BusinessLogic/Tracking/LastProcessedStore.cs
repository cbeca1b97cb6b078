/*
 * Persists LastProcessedRecords through ObjectPersister, which receives the fixed name tracker_lp
 * and the application settings; this class adds nothing beyond that.
 */
using JetBrains.Annotations;
using CytaNor.AccountsBridge.BusinessLogic.Persistence;
using CytaNor.AccountsBridge.BusinessLogic.Settings;

namespace CytaNor.AccountsBridge.BusinessLogic.Tracking
{
    public class LastProcessedStore : ObjectPersister<LastProcessedRecords>, ILastProcessedStore
    {
        public const string FileName = "tracker_lp";

        public LastProcessedStore([NotNull] IApplicationSettings appSettings) : base(FileName, appSettings)
        {
        }   
    }
}
