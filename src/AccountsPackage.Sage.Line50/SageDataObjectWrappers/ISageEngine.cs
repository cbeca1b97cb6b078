/*
 * Contract over the Sage engine, which creates named work spaces and exposes its programmatic ID
 * and last error.
 */
namespace AccountsPackage.Sage.Line50.SageDataObjectWrappers
{
    public interface ISageEngine
    {
        ISageWorkSpace CreateWorkSpace(string workSpaceName);
        string ProgrammaticId { get; }
        SageEngineError LastError { get; }
    }
}
