/*
 * One package version: its numeric id, display name and settings class type.
 */
using System;

namespace CytaNor.AccountsBridge.Wpf.UserControls.AccountsPackageConnection
{
    public class VersionInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public Type SettingsType { get; set; }
    }
}
