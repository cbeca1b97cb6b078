using System;
using RestSharp;


namespace CytaNor.WebClient.Client
{
    /// <summary>
    /// Provides a factory method hook for the creation of exceptions.
    /// </summary>
    public delegate Exception ExceptionFactory(string methodName, IRestResponse response);
}
