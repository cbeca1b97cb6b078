/*
 * Identifier and display name of one accounts package for selection lists.
 */
using AccountsPackage.Common.Model.Package;

namespace CytaNor.AccountsBridge.Wpf.UserControls.AccountsPackageConnection
{
    public class PackageInfo
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
