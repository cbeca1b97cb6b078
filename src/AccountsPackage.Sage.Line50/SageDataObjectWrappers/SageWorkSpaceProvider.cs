/*
 * Hands out connected workspaces, caching one engine and rebuilding it only when the ProgID
 * derived from the current settings' version changes. Each CreateWorkSpace call resolves the
 * engine, adds a workspace under a fixed name, then connects it with the current settings.
 */
namespace AccountsPackage.Sage.Line50.SageDataObjectWrappers
{
    public class SageWorkSpaceProvider : ISageWorkSpaceProvider
    {
        private readonly ISage50CurrentSettingsHolder _currentSettingsHolder;
        private ISageEngine _sageEngine;

        public SageWorkSpaceProvider(ISage50CurrentSettingsHolder currentSettingsHolder)
        {
            _currentSettingsHolder = currentSettingsHolder;
        }

        private ISageEngine CreateSageEngine()
        {
            string comProgrammaticId = GetComProgrammaticId();

            // When no engine exists yet the comparison is against null, so the first call always
            // creates one; a later VersionId change alters the ProgID and replaces the engine.
            if(comProgrammaticId != _sageEngine?.ProgrammaticId)
            {
                _sageEngine = new SageEngine(comProgrammaticId, _currentSettingsHolder.Settings);
            }

            return _sageEngine;
        }

        public ISageWorkSpace CreateWorkSpace()
        {
            var sageWorkSpace = CreateSageEngine().CreateWorkSpace("SrvFenvelinAccBridge");
            sageWorkSpace.Connect(_currentSettingsHolder.Settings);

            return sageWorkSpace;
        }

        private string GetComProgrammaticId()
        {
            return $"SDOEngine.{_currentSettingsHolder.Settings.VersionId}";
        }
    }
}
