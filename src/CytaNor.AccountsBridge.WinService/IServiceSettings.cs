/*
 * Exposes the timer interval, in minutes, between scheduled sync passes.
 */
namespace CytaNor.AccountsBridge.WinService
{
    public interface IServiceSettings
    {
        int ServiceIntervalMinutes { get; }
    }
}
