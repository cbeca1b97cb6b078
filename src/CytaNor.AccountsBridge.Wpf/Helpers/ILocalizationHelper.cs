/*
 * Contract for turning a resource key into user-facing text.
 */
namespace CytaNor.AccountsBridge.Wpf.Helpers
{
    public interface ILocalizationHelper
    {
        string Localize(string key);
    }
}
