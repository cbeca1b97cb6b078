/*
 * Contract for holding the current Sage 50 settings: SetSettings stores them and Settings reads
 * them back.
 */
namespace AccountsPackage.Sage.Line50
{
    public interface ISage50CurrentSettingsHolder
    {
        void SetSettings(Sage50AccountsPackageSettings settings);
        Sage50AccountsPackageSettings Settings { get; }
    }
}
