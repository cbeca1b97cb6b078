/*
 * Reports exceptions remotely, optionally tied to an accounts record; the export and import parts
 * call LogToCloud without one.
 */
using AccountsPackage.Common.Model.Accounts.Abstract;
using System;

namespace CytaNor.AccountsBridge.BusinessLogic.Helpers
{
    public interface IExceptionLoggerHelper
    {
        bool LogToCloud(Exception exception, IAccountsRecord record = null);
        string CreateDetail(Exception exception, IAccountsRecord record);
    }
}
