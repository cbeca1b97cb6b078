/*
 * Supplies the parts for one sync; the runner executes them in array order.
 */
using CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts.BaseClasses;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine
{
    public interface IPipelineFactory
    {
        IPipelinePart[] GetParts();
    }
}
