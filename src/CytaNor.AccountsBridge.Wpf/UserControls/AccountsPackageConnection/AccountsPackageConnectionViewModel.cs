/*
 * Drives the accounts package connection control. It starts from the saved settings, lets the user
 * pick a package and then a version, and runs a connection test through the model. Choosing a
 * package clears the version and the settings, and choosing a version asks the model for a fresh
 * settings object. Each change raises notifications for the dependent properties, because those
 * are computed on read rather than stored. The status text and image come from the settings' last
 * test result.
 */
using System.Collections.ObjectModel;
using AccountsPackage.Common.Model.Package;
using CytaNor.AccountsBridge.Wpf.Helpers;
using CytaNor.AccountsBridge.Wpf.Mvvm;

namespace CytaNor.AccountsBridge.Wpf.UserControls.AccountsPackageConnection
{
    public class AccountsPackageConnectionViewModel : ViewModelBase, IAccountsPackageConnectionViewModel
    {
        private readonly IAccountsPackageConnectionModel _model;
        private string _selectedPackageId;
        private int _selectedVersionId;

        public AccountsPackageConnectionViewModel(
            IAccountsPackageConnectionModel model, ILocalizationHelper localizationHelper)
            : base(localizationHelper)
        {
            _model = model;

            // Preloads the selection from the current settings so the control opens on the saved
            // package and version.
            Settings = _model.GetSettings();
            _selectedPackageId = Settings.PackageId;
            _selectedVersionId = Settings.VersionId;
        }

        public ObservableCollection<PackageInfo> AccountsPackages
        {
            // Builds a new collection from the model on every read.
            get { return new ObservableCollection<PackageInfo>(_model.GetPackages()); }
        }

        public string SelectedPackageId
        {
            get { return _selectedPackageId; }
            set
            {
                _selectedPackageId = value;
                // Zero marks that no version is chosen, and CanTestConnection and StatusImage
                // check for it.
                _selectedVersionId = 0;
                Settings = null;
                RaisePropertyChangedEvent("SelectedPackageId");
                RaisePropertyChangedEvent("SelectedVersionId");
                RaisePropertyChangedEvent("CanTestConnection");
                RaisePropertyChangedEvent("Versions");
                RaisePropertyChangedEvent("Settings");
                RaisePropertyChangedEvent("ShowTypedSettings");
                RaisePropertyChangedEvent("StatusImage");
                RaisePropertyChangedEvent("StatusText");
            }
        }

        public bool ShowTypedSettings
        {
            get { return Settings != null; }
        }

        public int SelectedVersionId
        {
            get { return _selectedVersionId; }
            set
            {
                _selectedVersionId = value;
                // Replaces any edited settings with a new object for this package and version.
                Settings = _model.GetSettings(SelectedPackageId, SelectedVersionId);
                RaisePropertyChangedEvent("CanTestConnection");
                RaisePropertyChangedEvent("Settings");
                RaisePropertyChangedEvent("ShowTypedSettings");
                RaisePropertyChangedEvent("StatusImage");
                RaisePropertyChangedEvent("StatusText");
            }
        }

        public ObservableCollection<VersionInfo> Versions
        {
            get
            {
                // Empty when no package is chosen, which avoids a model lookup without an id.
                return
                    string.IsNullOrEmpty(SelectedPackageId)
                        ? new ObservableCollection<VersionInfo>()
                        : new ObservableCollection<VersionInfo>(_model.GetVersions(SelectedPackageId));
            }
        }

        public AccountsPackageSettings Settings { get; set; }

        public bool CanTestConnection
        {
            // Only checks that a package and a version are chosen; settings values are not
            // validated here.
            get { return _selectedPackageId != null && _selectedVersionId != 0; }
        }

        public string StatusImage
        {
            get
            {
                if (_selectedPackageId == null || _selectedVersionId == 0)
                {
                    return null;
                }
                // Relative image paths, where any status other than Ok shows the failure image.
                return ConnectionOk ? "../../Images/success.png" : "../../Images/failure.png";
            }
        }

        public DelegateCommand TestConnectionCommand
        {
            // A new command is created on each read, bound to RunTestConnection.
            get { return new DelegateCommand(RunTestConnection); }
        }

        public DelegateCommand SettingsValueChangedCommand
        {
            get { return new DelegateCommand(ProcessSettingsChange); }
        }

        private void ProcessSettingsChange()
        {
            RaisePropertyChangedEvent("CanTestConnection");
        }

        private void RunTestConnection()
        {
            try
            {
                // The finally block clears IsBusy even when the test throws, so the busy state
                // cannot stick.
                IsBusy = true;
                _model.TestConnection(Settings);
                RaisePropertyChangedEvent("Settings");
                RaisePropertyChangedEvent("ConnectionOk");
                RaisePropertyChangedEvent("StatusImage");
                RaisePropertyChangedEvent("StatusText");
            }
            finally
            {
                IsBusy = false;
            }
        }

        public bool ConnectionOk
        {
            get
            {
                // Null settings compare as not Ok, so having no selection counts as a failed
                // connection.
                return Settings?.TestStatus.Status == AccountsPackageSettingsStatus.Statuses.Ok;
            }
        }

        public string StatusText
        {
            get
            {
                return Settings != null ? LocalizeStatus(Settings.TestStatus.Status) : null;
            }
        }

        private string LocalizeStatus(AccountsPackageSettingsStatus.Statuses status)
        {
            // Builds the resource key from the enum name, so status Ok gives the key
            // AccountsPackageSettingsStatus_Ok.
            return Localize(string.Format("AccountsPackageSettingsStatus_{0}", status));
        }
    }
}
