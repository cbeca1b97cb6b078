/*
 * Runs one synchronization by asking the factory for the parts and passing them, together with a
 * new message, to the runner, with banner log lines before and after.
 */
using NLog;
using CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts.BaseClasses;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine
{
    public class SyncManager : ISyncManager
    {
        private readonly IPipelineFactory _pipeLineFactory;
        private readonly IPipelineRunner _pipeLineRunner;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public SyncManager(IPipelineFactory pipeLineFactory, IPipelineRunner pipeLineRunner)
        {
            _pipeLineFactory = pipeLineFactory;
            _pipeLineRunner = pipeLineRunner;
        }

        public void RunSynchronization()
        {
            // A new message is made on every call, so nothing placed in it by one sync carries
            // over into the next.
            var pipelineMessage = new PipelineMessage();

            IPipelinePart[] parts = _pipeLineFactory.GetParts();
            Logger.Info("**********************************************New sync start******************************");
            _pipeLineRunner.Run(parts, pipelineMessage);
            Logger.Info("**********************************************Sync end******************************");
        }
    }
}
