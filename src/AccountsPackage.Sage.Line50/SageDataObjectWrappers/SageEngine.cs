/*
 * Wraps a COM engine created late-bound from a ProgID and turns any creation failure into an
 * instantiation exception carrying the package identifier. Workspaces are added through the
 * engine's Workspaces collection and wrapped with a reference back to this wrapper.
 */
using System;
using AccountsPackage.Common.Exceptions.AccountingSystem;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Sage.Line50.SageDataObjectWrappers
{
    public class SageEngine : ISageEngine
    {
        private dynamic _engine;

        public SageEngine(string programmaticId, IAccountsPackageIdentifier package)
        {
            ProgrammaticId = programmaticId;
            // ProgrammaticId is assigned first because InstantiateEngine reads it.
            InstantiateEngine(package);
        }

        private void InstantiateEngine(IAccountsPackageIdentifier package)
        {
            try
            {
                // An unregistered ProgID gives a null type, so CreateInstance throws and that is
                // wrapped too.
                Type engineType = Type.GetTypeFromProgID(ProgrammaticId);
                _engine = Activator.CreateInstance(engineType);
            }
            catch(Exception ex)
            {
                throw new AccountsApiLibraryInstantiationFailureException($"Failed to create Sage Data Object Engine. ProgrammaticId: [{ProgrammaticId}]", package, ex);
            }
        }

        public ISageWorkSpace CreateWorkSpace(string workSpaceName)
        {
            var workSpace = _engine.Workspaces.Add(workSpaceName);

            return new SageWorkSpace(workSpace, this);
        }

        public string ProgrammaticId { get; }

        /// <summary>
        /// Builds a new snapshot on every read, so it reflects the engine's error at that moment.
        /// </summary>
        public SageEngineError LastError => new SageEngineError(_engine.LastError.Code, _engine.LastError.Text);
    }
}
