/*
 * Runs one sync pass and reports whether a pass is in progress.
 */
namespace CytaNor.AccountsBridge.WinService
{
    public interface ISyncJobRunner
    {
        void Run();
        bool IsRunning { get; }
    }
}
