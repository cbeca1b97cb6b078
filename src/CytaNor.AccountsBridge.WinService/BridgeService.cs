using System.ServiceProcess;

namespace CytaNor.AccountsBridge.WinService
{
    /// <summary>
    /// The Windows service; start and stop are handed to the manager, which runs the schedule.
    /// </summary>
    public class BridgeService : ServiceBase
    {
        private readonly IBridgeServiceManager _bridgeServiceManager;

        public BridgeService(IBridgeServiceManager bridgeServiceManager)
        {
            _bridgeServiceManager = bridgeServiceManager;
            ServiceName = "CytaNor.AccountsBridge";
        }

        protected override void OnStart(string[] args) => _bridgeServiceManager.OnServiceStart(args);

        protected override void OnStop() => _bridgeServiceManager.OnServiceStop();

        /// <summary>
        /// Starts the service as OnStart does, for running it from a console.
        /// </summary>
        public void OnDebug() => OnStart(new string[0]);
    }
}
