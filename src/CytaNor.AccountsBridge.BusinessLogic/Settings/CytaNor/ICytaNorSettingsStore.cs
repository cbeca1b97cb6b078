/*
 * Persistence contract that saves and loads the CytaNor settings object.
 */
namespace CytaNor.AccountsBridge.BusinessLogic.Settings.CytaNor
{
    public interface ICytaNorSettingsStore
    {
        void SaveSettings(CytaNorSettings cytaNorSettings);
        CytaNorSettings GetSettings();
    }
}
