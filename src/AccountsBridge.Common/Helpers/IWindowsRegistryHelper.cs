/*
 * Contract for reading one registry value with a fallback default.
 */
namespace AccountsBridge.Common.Helpers
{
    public interface IWindowsRegistryHelper
    {
        object GetValue(string keyName, string valueName, object valueIfNotFound);
    }
}
