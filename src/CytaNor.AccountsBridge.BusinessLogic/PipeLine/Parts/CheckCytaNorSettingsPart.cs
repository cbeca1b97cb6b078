/*
 * Guard step that halts the pipeline when the stored CytaNor settings fail validation or when the
 * identity server URL is missing from application settings. Each failure first writes its message
 * to the last-run record of every type, then throws through HaltPipeline.
 */
using AccountsBridge.Common.Helpers;
using CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts.BaseClasses;
using CytaNor.AccountsBridge.BusinessLogic.Settings;
using CytaNor.AccountsBridge.BusinessLogic.Settings.CytaNor;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine.Parts
{
    public class CheckCytaNorSettingsPart : PipelinePart
    {
        private readonly ICytaNorSettingsManager _settingsManager;
        private readonly IValidationHelper _validationHelper;
        private readonly IApplicationSettings _applicationSettings;
        private readonly ITrackingManager _trackingManager;

        public CheckCytaNorSettingsPart(ICytaNorSettingsManager settingsManager, IValidationHelper validationHelper, IApplicationSettings applicationSettings,
            ITrackingManager trackingManager)
        {
            _settingsManager = settingsManager;
            _validationHelper = validationHelper;
            _applicationSettings = applicationSettings;

            _trackingManager = trackingManager;
        }

        public override void Process(PipelineMessage message)
        {
            var settings = _settingsManager.GetSettings();
            // The validation helper reports problems as a message; a null or empty message means
            // the settings passed.
            if (!string.IsNullOrEmpty(_validationHelper.Validate(settings)))
            {
                _trackingManager.UpdateLastRunForAll("CytaNor Settings not available or fully set");
                // Throws, so the URL check below only runs once the settings have passed
                // validation.
                HaltPipeline("CytaNor Settings not available or fully set");
            }

            // Null and empty values both halt; a whitespace-only URL passes this check.
            if (string.IsNullOrEmpty(_applicationSettings.IdentityServerUrl))
            {
                _trackingManager.UpdateLastRunForAll("IdentityServerUrl is missing from the config file");
                HaltPipeline("IdentityServerUrl is missing from the config file");
            }
        }
    }
}
