/*
 * Bindable surface of the service status control: run history items, busy state and property
 * change notifications.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace CytaNor.AccountsBridge.Wpf.UserControls.ServiceStatus
{
    public interface IServiceStatusViewModel
    {

        ObservableCollection<RunHistoryItem> HistoryItems { get; }
        bool IsBusy { get; set; }

        event PropertyChangedEventHandler PropertyChanged;
    }
}
