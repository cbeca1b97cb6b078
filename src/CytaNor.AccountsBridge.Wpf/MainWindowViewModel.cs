/*
 * Gathers the three panel view models injected by the container and exposes them for binding,
 * together with the executing assembly's version string. It copies each child's IsBusy into its
 * own IsBusy, so the main window reacts to busy state from any panel.
 */
using CytaNor.AccountsBridge.Wpf.Helpers;
using CytaNor.AccountsBridge.Wpf.Mvvm;
using CytaNor.AccountsBridge.Wpf.UserControls.AccountsPackageConnection;
using CytaNor.AccountsBridge.Wpf.UserControls.CytaNorConnection;
using CytaNor.AccountsBridge.Wpf.UserControls.ServiceStatus;
using System.Reflection;

namespace CytaNor.AccountsBridge.Wpf
{
    public class MainWindowViewModel : ViewModelBase
    {
        public MainWindowViewModel(ICytaNorConnectionViewModel cytaNorConnectionViewModel, IAccountsPackageConnectionViewModel accountsPackageConnection
            ,IServiceStatusViewModel serviceStatusViewModel, ILocalizationHelper localizationHelper)
                : base(localizationHelper)
        {
            CytaNorConnection = cytaNorConnectionViewModel;
            AccountsPackageConnection = accountsPackageConnection;
            ServiceStatusViewModel = serviceStatusViewModel;
            // Version is the full four-part version of this assembly, for example 1.2.0.0.
            Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            CytaNorConnection.PropertyChanged += OnChildPropertyChanged;
            AccountsPackageConnection.PropertyChanged += OnChildPropertyChanged;
            ServiceStatusViewModel.PropertyChanged += OnChildPropertyChanged;
        }

        private void OnChildPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Whichever child raised IsBusy last decides the value: if one panel sets true and
            // another later sets false, this view model becomes false.
            if (e.PropertyName.Equals(nameof(IsBusy)))
            {
                ViewModelBase vm = sender as ViewModelBase;
                if (vm != null)
                {
                    IsBusy = vm.IsBusy;
                }
            }
        }

        public IServiceStatusViewModel ServiceStatusViewModel { get; }
        public ICytaNorConnectionViewModel CytaNorConnection { get; }
        public IAccountsPackageConnectionViewModel AccountsPackageConnection { get; }
        public string Version { get; }
    }
}
