/*
 * Tries to post an exception's detail and stack trace, returning whether it succeeded.
 */
namespace CytaNor.AccountsBridge.BusinessLogic.WebAccess
{
    public interface IExceptionWebLogger
    {
        bool TryPostException(string detail, string stackTrace);
    }
}
