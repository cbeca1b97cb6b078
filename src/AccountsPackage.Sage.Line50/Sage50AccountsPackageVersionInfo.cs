/*
 * Ties each Sage 50 version entry to Sage50AccountsPackageSettings through SettingsType.
 */
using System;
using AccountsPackage.Common.Model.Package;

namespace AccountsPackage.Sage.Line50
{
    public class Sage50AccountsPackageVersionInfo: AccountsPackageVersionInfo
    {
        public override Type SettingsType => typeof(Sage50AccountsPackageSettings);
    }
}
