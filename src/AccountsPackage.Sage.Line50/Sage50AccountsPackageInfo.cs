/*
 * Describes the Sage 50 package: its fixed id and display name, plus one version entry for each
 * Sage 50 version from 11 to 25.
 */
using System.Collections.Generic;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Sage.Line50
{
    public class Sage50AccountsPackageInfo : AccountsPackageInfo
    {
        public const string Sage50PackageId = "SageLine50";

        private const string Sage50PackageName = "Sage 50 Accounts";

        public Sage50AccountsPackageInfo() : base(Sage50PackageId, Sage50PackageName)
        {
            Versions = ListVersions();
        }

        private static IEnumerable<AccountsPackageVersionInfo> ListVersions()
        {
            // Both bounds are inclusive, giving 15 entries named "11" through "25", each tagged
            // with the package id.
            for (var version = 11; version <= 25; version++)
            {
                yield return new Sage50AccountsPackageVersionInfo
                {
                    VersionId = version,
                    Name = version.ToString(),
                    PackageId = Sage50PackageId,
                };
            }
        }
    }
}
