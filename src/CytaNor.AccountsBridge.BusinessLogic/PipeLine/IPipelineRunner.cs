/*
 * Runs parts in sequence against one shared message; PipelineRunner stops early when a part halts.
 */
using CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts.BaseClasses;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine
{
    public interface IPipelineRunner
    {
        void Run(IPipelinePart[] pipelineParts, PipelineMessage pipelineMessage);
    }
}
