/*
 * Entry point that performs one full synchronization run through the pipeline.
 */
namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine
{
    public interface ISyncManager
    {
        void RunSynchronization();
    }
}
