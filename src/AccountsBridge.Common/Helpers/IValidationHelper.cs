/*
 * Contract for validating an object and returning its error text.
 */
namespace AccountsBridge.Common.Helpers
{
    public interface IValidationHelper
    {
        string Validate(object item);
    }
}
