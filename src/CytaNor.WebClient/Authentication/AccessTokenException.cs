/*
 * Exception type deriving from AccountsBridgeException that forwards a message and an optional
 * inner exception, which defaults to null, to the base constructor.
 */
using System;
using AccountsBridge.Common.Exceptions;

// ReSharper disable once CheckNamespace

namespace CytaNor.WebClient.Authentication
{
    public class AccessTokenException : AccountsBridgeException
    {
        public AccessTokenException(string message, Exception innerException = null) 
            : base(message, innerException)
        {
        }
    }
}
