/*
 * Contract the service host calls on start and stop, and queries for pending or busy state.
 */
namespace CytaNor.AccountsBridge.WinService
{
    public interface IBridgeServiceManager
    {
        void OnServiceStart(string[] args);
        void OnServiceStop();
        bool HasPendingRun { get; }
        bool IsBusy { get; }
    }
}
