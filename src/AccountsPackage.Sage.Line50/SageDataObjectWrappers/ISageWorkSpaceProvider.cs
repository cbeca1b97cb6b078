/*
 * Contract for producing a new Sage work space without the caller supplying a name.
 */
namespace AccountsPackage.Sage.Line50.SageDataObjectWrappers
{
    public interface ISageWorkSpaceProvider
    {
        ISageWorkSpace CreateWorkSpace();
    }
}
