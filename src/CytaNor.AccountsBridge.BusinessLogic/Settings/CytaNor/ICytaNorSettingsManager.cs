/*
 * Gets, saves and tests CytaNor settings, and builds connection details through the inherited
 * builder contract.
 */
namespace CytaNor.AccountsBridge.BusinessLogic.Settings.CytaNor
{
    public interface ICytaNorSettingsManager : IApiConnectionDetailsBuilder
    {
        bool TestSettings(CytaNorSettings cytaNorSettings);
        void SaveSettings(CytaNorSettings cytaNorSettings);
        CytaNorSettings GetSettings();
    }
}
