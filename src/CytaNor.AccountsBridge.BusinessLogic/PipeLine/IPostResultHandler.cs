/*
 * Receives each imported record together with the PostResult that ImportPart got from posting it.
 */
using AccountsPackage.Common.Model.Accounts.Abstract;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine
{
    public interface IPostResultHandler
    {
        void Handle(IAccountsRecord record, PostResult status);
    }
}
