using System;
using AccountsPackage.Common.Exceptions.AccountingSystem;
using AccountsPackage.Sage.Line50.Exceptions;

namespace AccountsPackage.Sage.Line50.SageDataObjectWrappers
{
    public class SageWorkSpace : ISageWorkSpace, IDisposable
    {
        private readonly dynamic _sageWorkspace;
        private bool _isConnected;
        private readonly ISageEngine _wrappedEngine;

        public SageWorkSpace(Object workSpace, ISageEngine sageEngine)
        {
            _sageWorkspace = workSpace;
            _wrappedEngine = sageEngine;

        }

        /// <summary>
        /// Connects the workspace using the supplied credentials
        /// </summary>
        /// <param name="settings"></param>
        public void Connect(Sage50AccountsPackageSettings settings)
        {
            try
            {
                // Invoke the method named "Connect".
                _sageWorkspace.Connect(settings.AppDataPath, settings.Username, settings.Password, "Northwind AccBridge Service");

            }
            catch (Exception ex)
            {
                // The failed call leaves its reason on the engine, so the last error is read here.
                // Code 23 is reported as the login already in use, and any other code as a general
                // connection failure.
                SageEngineError error = _wrappedEngine.LastError;
                if (error.Code == 23)
                {
                    throw new UsernameInUseException("Could not connect to Accounting Package. " + error, settings, ex);
                }

                throw new AccountsApiLibraryConnectionFailureException("Could not connect to Accounting Package. " + error, settings, ex);
            }


            // This is set only once Connect returns, so after a failed connect
            // CreateTransactionPost refuses and Disconnect skips the call.
            _isConnected = true;
        }

        /// <summary>
        /// Creates an instance of TransactionPost.
        /// </summary>
        /// <returns></returns>
        public TransactionPost CreateTransactionPost()
        {
            if (!_isConnected)
            {
                throw new InvalidOperationException("Workspace not connected");
            }

            //ISSObjs DLL can either be registered (64 or 32 bit - see note under 'Sage DataObject Wrapper IoC Registration')
            // Alternatively 32 bit COM may have been used (ISSDataObjZLib) - get the object via late binding
            dynamic transactionPostType = _sageWorkspace.CreateObject("TransactionPost");

            return new TransactionPost(transactionPostType, _wrappedEngine);
        }

        public void Disconnect()
        {
            //Invoke the method named "Disconnect".
            if (_isConnected)
            {
                _sageWorkspace.Disconnect();
            }

            // This is not reached if Disconnect throws, so the flag stays set and a later call
            // retries.
            _isConnected = false;

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes the sage connection and suppresses errors
        /// </summary>
        /// <param name="disposing"></param>
        public void Dispose(bool disposing)
        {
            // Disposal never throws: any error from disconnecting is swallowed, whatever disposing
            // is.
            try
            {
                Disconnect();
            }
            catch
            {
                // ignored
            }

        }

    }
}
