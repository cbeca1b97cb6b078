/*
 * Shared message key constants whose values equal their own names.
 */
namespace AccountsBridge.Common
{
    public static class MessageConstants
    {
        public const string ApiConnectionFailed = "ApiConnectionFailed";
    }
}
