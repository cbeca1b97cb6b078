/*
 * Contract for checking the link to the accounts package, with no return value to report the
 * result.
 */
namespace AccountsPackage.Sage.Line50.Handlers
{
    public interface IPackageLinkTester
    {
        void TestLink();
    }
}
