/*
 * Resolves keys against the project's Resources string table and returns the key itself when the
 * lookup yields nothing.
 */
using System.Resources;

namespace CytaNor.AccountsBridge.Wpf.Helpers
{
    public class LocalizationHelper : ILocalizationHelper
    {
        private readonly ResourceManager _resourceManager;

        public LocalizationHelper()
        {
            _resourceManager = new ResourceManager("CytaNor.AccountsBridge.Wpf.Properties.Resources", typeof(Properties.Resources).Assembly);
        }

        public string Localize(string key)
        {
            var localized = _resourceManager.GetString(key);
            // Null and empty entries both fall back, so gaps show up as raw keys.
            return !string.IsNullOrEmpty(localized) ? localized : key;
        }
    }
}
