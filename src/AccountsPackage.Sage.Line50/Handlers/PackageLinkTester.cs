/*
 * Tests both links to Sage: first that a Sage workspace can be created and disposed, then that the
 * ODBC database connection opens. A failure in the workspace test, other than the username-in-use
 * case, ends TestLink before the ODBC test runs.
 */
namespace AccountsPackage.Sage.Line50.Handlers
{
    using AccountsPackage.Common.Exceptions;
    using AccountsPackage.Sage.Line50.Data;
    using AccountsPackage.Sage.Line50.SageDataObjectWrappers;
    using AccountsPackage.Sage.Line50.Exceptions;

    public class PackageLinkTester : IPackageLinkTester
    {
        private readonly ISageWorkSpaceProvider _workSpaceProvider;
        private readonly ISage50CurrentSettingsHolder _currentSettingsHolder;
        private readonly ISageConnectionTester _connectionTester;

        public PackageLinkTester(
            ISageWorkSpaceProvider workSpaceProvider, 
            ISage50CurrentSettingsHolder currentSettingsHolder,
            ISageConnectionTester connectionTester)
        {
            _workSpaceProvider = workSpaceProvider;
            _currentSettingsHolder = currentSettingsHolder;
            _connectionTester = connectionTester;
        }

        public void TestLink()
        {
            TestSageDataObjectLink();

            TestOdbcDatabaseLink();
        }

        private void TestOdbcDatabaseLink()
        {
            _connectionTester.TestConnectionSettings();
        }

        private void TestSageDataObjectLink()
        {
            try
            {
                // The workspace is disposed at once, because creating it is the whole test.
                using (_workSpaceProvider.CreateWorkSpace())
                {
                    // Just setting up and disposing a workspace
                }
            }
            catch (UsernameInUseException)
            {
                // Do nothing - we want success if username is in use
            }
        }
    }
}
