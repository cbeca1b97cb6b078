/*
 * Saves and loads the last processed records tracking object.
 */
namespace CytaNor.AccountsBridge.BusinessLogic.Tracking
{
    public interface ILastProcessedStore
    {
        void SaveSettings(LastProcessedRecords records);
        LastProcessedRecords GetSettings();
    }
}
