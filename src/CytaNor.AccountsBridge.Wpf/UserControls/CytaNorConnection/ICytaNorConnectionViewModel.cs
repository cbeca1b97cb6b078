/*
 * Bindable surface of the connection control: address and key inputs, a test command, status
 * display, busy state and localization, with property change notifications for bindings.
 */
using System.ComponentModel;
using CytaNor.AccountsBridge.Wpf.Mvvm;

namespace CytaNor.AccountsBridge.Wpf.UserControls.CytaNorConnection
{
    public interface ICytaNorConnectionViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;

        string CytaNorAddress { get; set; }

        string ApiKey { get; set; }

        bool CanTestConnection { get; }

        bool ConnectionOk { get; set; }

        string StatusImage { get; }

        string StatusText { get; }

        DelegateCommand TestConnection { get; }

        bool IsBusy { get; set; }

        string Localize(string key);
    }
}
