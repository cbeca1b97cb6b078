namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine
{
    /// <summary>
    /// The one message a run hands from part to part; nothing reads it yet, so it holds nothing.
    /// </summary>
    public class PipelineMessage
    {
    }
}
