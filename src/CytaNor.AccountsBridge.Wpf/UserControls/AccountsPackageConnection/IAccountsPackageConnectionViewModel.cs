/*
 * Bindable surface of the package connection control: package and version selection, the resulting
 * settings, test commands and status display, plus busy state, localization and change
 * notifications for bindings.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using AccountsPackage.Common.Model.Package;
using CytaNor.AccountsBridge.Wpf.Mvvm;

namespace CytaNor.AccountsBridge.Wpf.UserControls.AccountsPackageConnection
{
    public interface IAccountsPackageConnectionViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;

        ObservableCollection<PackageInfo> AccountsPackages { get; }

        string SelectedPackageId { get; set; }

        int SelectedVersionId { get; set; }

        ObservableCollection<VersionInfo> Versions { get; }

        AccountsPackageSettings Settings { get; set; }

        bool CanTestConnection { get; }

        string StatusImage { get; }

        DelegateCommand TestConnectionCommand { get; }

        /// <summary>
        /// Lets the view report edits to settings values so that test availability is checked
        /// again.
        /// </summary>
        DelegateCommand SettingsValueChangedCommand { get; }

        bool ConnectionOk { get; }

        string StatusText { get; }

        bool IsBusy { get; set; }

        string Localize(string key);
    }
}
