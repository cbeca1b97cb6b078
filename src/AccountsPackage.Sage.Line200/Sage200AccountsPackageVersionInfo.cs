/*
 * Reports Sage200AccountsPackageSettings as the settings type for Sage 200 versions.
 */
using System;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Sage.Line200
{
    public class Sage200AccountsPackageVersionInfo : AccountsPackageVersionInfo
    {
        public override Type SettingsType { get; } = typeof(Sage200AccountsPackageSettings);
    }
}
