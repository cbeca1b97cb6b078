/*
 * Contract that pairs the SetSettings method with a read-only Settings property for the current
 * settings.
 */
namespace AccountsPackage.Sage.Line200
{
    public interface ISage200CurrentSettingsHolder
    {
        void SetSettings(Sage200AccountsPackageSettings settings);

        Sage200AccountsPackageSettings Settings { get; }
    }
}
