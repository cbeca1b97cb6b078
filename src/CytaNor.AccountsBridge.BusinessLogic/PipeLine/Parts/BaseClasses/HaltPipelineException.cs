/*
 * Thrown through PipelinePart.HaltPipeline to make PipelineRunner skip all remaining parts; any
 * other exception only ends the current part.
 */
using AccountsBridge.Common.Exceptions;
using System;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts.BaseClasses
{
    public class HaltPipelineException : AccountsBridgeException
    {
        public HaltPipelineException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
