/*
 * Keeps the settings last passed to SetSettings; Settings stays null until the first call.
 */
namespace AccountsPackage.Sage.Line50
{
    public class Sage50CurrentSettingsHolder: ISage50CurrentSettingsHolder
    {
        public void SetSettings(Sage50AccountsPackageSettings settings)
        {
            Settings = settings;
        }

        public Sage50AccountsPackageSettings Settings { get; private set; }
    }
}
