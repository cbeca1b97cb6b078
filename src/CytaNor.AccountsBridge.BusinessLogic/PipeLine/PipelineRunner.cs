/*
 * Executes pipeline parts in array order against one message, logging the start and end of each. A
 * HaltPipelineException stops the run after the current part; any other exception is logged and
 * the run continues with the next part.
 */
using NLog;
using CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts.BaseClasses;
using System;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine
{
    public class PipelineRunner : IPipelineRunner
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public void Run(IPipelinePart[] pipelineParts, PipelineMessage pipelineMessage)
        {
            // Both arguments are checked before anything is logged, so a null reaches the caller
            // as an exception instead of being handled per part.
            if (pipelineParts == null)
            {
                throw new ArgumentNullException(nameof(pipelineParts));
            }

            if (pipelineMessage == null)
            {
                throw new ArgumentNullException(nameof(pipelineMessage));
            }

            Logger.Info("Pipeline run started");

            foreach (var part in pipelineParts)
            {
                var proceed = Run(part, pipelineMessage);

                if (!proceed)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Returns false only for a halt, and that stops the loop in the public Run; the finally
        /// block logs the part's end in every case, halted or not.
        /// </summary>
        private bool Run(IPipelinePart pipelinePart, PipelineMessage pipelineMessage)
        {
            try
            {
                Logger.Info(""); // blank line
                Logger.Info($"Part {pipelinePart} start");

                pipelinePart.Process(pipelineMessage);
            }
            catch (HaltPipelineException e)
            {
                Logger.Error(e, $"Part {pipelinePart} HALTED pipeline: {e.Message}");

                return false;
            }
            catch (Exception e)
            {
                Logger.Error(e);             
            }
            finally
            {
                Logger.Info($"Part {pipelinePart} end");
            }

            return true;
        }
    }
}
