/*
 * Describes the Sage 200 package to the host: its id, its display name and the supported versions.
 * The single version entry has VersionId 2018 and uses Sage200AccountsPackageSettings as its
 * settings type.
 */
using System.Collections.Generic;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Sage.Line200
{
    public class Sage200AccountsPackageInfo : AccountsPackageInfo
    {
        public const string Sage200PackageId = "SageLine200";
        private const string Sage200PackageName = "Sage 200";

        public Sage200AccountsPackageInfo() : base(Sage200PackageId, Sage200PackageName)
        {
            // Versions is a lazy sequence, so each enumeration builds a new version object.
            Versions = ListVersions();
        }

        private IEnumerable<AccountsPackageVersionInfo> ListVersions()
        {
            yield return new Sage200AccountsPackageVersionInfo
            {
                VersionId = 2018,
                Name = "Sage 200c Professional (Windows Authentication)",
                PackageId = Sage200PackageId
            };
        }
    }
}
