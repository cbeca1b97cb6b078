/*
 * One step of a sync run, given the message shared by all steps.
 */
namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts.BaseClasses
{
    public interface IPipelinePart
    {
        void Process(PipelineMessage message);
    }
}
