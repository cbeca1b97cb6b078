/*
 * Holds the current Sage 200 settings, which remain null until SetSettings is first called.
 */
namespace AccountsPackage.Sage.Line200
{
    public class Sage200CurrentSettingsHolder : ISage200CurrentSettingsHolder
    {
        public void SetSettings(Sage200AccountsPackageSettings settings)
        {
            Settings = settings;
        }

        public Sage200AccountsPackageSettings Settings { get; private set; }
    }
}
