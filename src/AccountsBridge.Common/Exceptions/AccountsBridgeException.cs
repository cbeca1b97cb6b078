/*
 * Application-specific exception type carrying a message and an optional inner exception.
 */
using System;

namespace AccountsBridge.Common.Exceptions
{
    public class AccountsBridgeException: Exception
    {
        public AccountsBridgeException(string message, Exception innerException = null):
            base(message, innerException)
        {            
        }
    }
}
