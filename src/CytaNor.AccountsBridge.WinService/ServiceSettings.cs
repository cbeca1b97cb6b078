/*
 * Fixed interval of 20 minutes, which the timer turns into 1,200,000 milliseconds.
 */
namespace CytaNor.AccountsBridge.WinService
{
    public class ServiceSettings : IServiceSettings
    {
        public int ServiceIntervalMinutes => 20;
    }
}
