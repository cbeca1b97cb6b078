/*
 * Guard step that loads the generic accounts package settings and, when the settings manager
 * rejects them, records the failure for every record type and then halts the pipeline so no later
 * part runs.
 */
using CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts.BaseClasses;
using CytaNor.AccountsBridge.BusinessLogic.Settings.AccountsPackage;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts
{
    public class CheckAccountsPackageSettingsPart : PipelinePart
    {
        private readonly IAccountsPackageSettingsManager _settingsManager;
        private readonly ITrackingManager _trackingManager;

        public CheckAccountsPackageSettingsPart(IAccountsPackageSettingsManager settingsManager, ITrackingManager trackingManager)
        {
            _settingsManager = settingsManager;
            _trackingManager = trackingManager;
        }

        public override void Process(PipelineMessage message)
        {
            var settings = _settingsManager.GetGenericSettings();

            if (!_settingsManager.ValidateSettings(settings))
            {
                // Tracking is written first because HaltPipeline throws and nothing after it runs.
                _trackingManager.UpdateLastRunForAll("Invalid or incomplete accounts settings");
                HaltPipeline("Invalid or incomplete accounts settings");
            }
        }
    }
}
