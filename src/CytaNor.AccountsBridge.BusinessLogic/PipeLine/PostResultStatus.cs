/*
 * Outcomes that ImportRecordProcessor assigns when posting one imported record.
 */
namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine
{
    public enum PostResultStatus
    {
        PostedInPreviousRun,
        Invalid,
        Succeeded,
        Failed
    }
}
