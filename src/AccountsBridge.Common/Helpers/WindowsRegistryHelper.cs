/*
 * Reads a registry value, returning the caller's fallback when the value is absent or reading
 * throws.
 */
using Microsoft.Win32;

namespace AccountsBridge.Common.Helpers
{
    public class WindowsRegistryHelper: IWindowsRegistryHelper
    {
        #region public methods

        public object GetValue(string keyName, string valueName, object valueIfNotFound)
        {
            try
            {
                var value = Registry.GetValue(keyName, valueName, valueIfNotFound);

                // Registry.GetValue returns null when the key itself is missing, so the fallback
                // applies here too.
                return value ?? valueIfNotFound;
            }
            catch
            {
                return valueIfNotFound;
            }
        }

        #endregion
    }
}
