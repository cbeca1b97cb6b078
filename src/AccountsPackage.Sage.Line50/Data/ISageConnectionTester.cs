/*
 * Contract for checking the current connection settings, with no return value to report the
 * outcome.
 */
namespace AccountsPackage.Sage.Line50.Data
{
    public interface ISageConnectionTester
    {
        void TestConnectionSettings();
    }
}
