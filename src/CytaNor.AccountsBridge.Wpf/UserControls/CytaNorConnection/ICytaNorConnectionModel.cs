/*
 * Loads the connection details and reports whether a test with the given details succeeds.
 */
namespace CytaNor.AccountsBridge.Wpf.UserControls.CytaNorConnection
{
    public interface ICytaNorConnectionModel
    {
        CytaNorConnectionDetails GetConnectionDetails();
        bool TestConnection(CytaNorConnectionDetails connectionDetails);
    }
}
