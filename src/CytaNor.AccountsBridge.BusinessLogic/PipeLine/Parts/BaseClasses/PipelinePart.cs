/*
 * Base for pipeline steps: subclasses implement Process and call HaltPipeline to stop all later
 * steps; ToString gives the class name that the runner writes in its logs.
 */
namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts.BaseClasses
{
    public abstract class PipelinePart : IPipelinePart
    {
        public abstract void Process(PipelineMessage message);

        protected void HaltPipeline(string reason, System.Exception exception = null)
        {
            throw new HaltPipelineException(reason, exception);
        }

        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
