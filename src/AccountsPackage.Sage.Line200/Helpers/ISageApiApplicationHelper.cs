/*
 * Contract for testing the Sage link, creating an Application, and selecting a company on it.
 */
using Sage.Accounting;

namespace AccountsPackage.Sage.Line200.Helpers
{
    public interface ISageApiApplicationHelper
    {
        void TestLink();

        Application CreateSageApplication();

        void SelectCompany(Application sageApp);
    }
}
