/*
 * Exposes the run history as a collection that is built lazily, then thrown away and rebuilt
 * whenever the model reports a change or the refresh command runs. Each rebuild fills in every
 * item's display name and result image. Each refresh also raises change notifications for the
 * auto-refresh flags.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CytaNor.AccountsBridge.Wpf.Helpers;
using CytaNor.AccountsBridge.Wpf.Mvvm;

namespace CytaNor.AccountsBridge.Wpf.UserControls.ServiceStatus
{
    public class ServiceStatusViewModel : ViewModelBase, IServiceStatusViewModel
    {
        private readonly IServiceStatusModel _model;
        private ObservableCollection<RunHistoryItem> _runHistory;
        
        public ServiceStatusViewModel(IServiceStatusModel model, ILocalizationHelper localizationHelper) : base(localizationHelper)
        {
            _model = model;
            _model.ServiceStatusChanged += OnServiceStatusChanged;
        }

        private void OnServiceStatusChanged(object sender, EventArgs e)
        {
            RefreshHistory();
        }

        /// <summary>
        /// Built on the first read after a refresh; RefreshHistory only clears the cache and
        /// notifies, so the model is queried when the binding reads this property again.
        /// </summary>
        public ObservableCollection<RunHistoryItem> HistoryItems => _runHistory ?? (_runHistory = GetHistoryItems());

        public bool AutoRefreshEnabled => _model.AutoRefreshEnabled;

        /// <summary>
        /// The negated form lets a binding use the opposite state directly; the two values always
        /// differ.
        /// </summary>
        public bool AutoRefreshDisabled => !_model.AutoRefreshEnabled;

        public DelegateCommand RefreshHistoryCommand => new DelegateCommand(RefreshHistory);

        private void RefreshHistory()
        {
            _runHistory = null;
            RaisePropertyChangedEvent(nameof(HistoryItems));
            RaisePropertyChangedEvent(nameof(AutoRefreshEnabled));
            RaisePropertyChangedEvent(nameof(AutoRefreshDisabled));
        }
        
        private ObservableCollection<RunHistoryItem> GetHistoryItems()
        {
            RunHistoryItem[] items = _model.GetRunHistory().ToArray();
            foreach (RunHistoryItem item in items)
            {
                // Run names are looked up under the key RunType_ followed by the enum member's
                // name.
                item.RunName = ToLocal(item.RunType);
                item.ResultImage = GetResultImage(item.Message);
            }
            return new ObservableCollection<RunHistoryItem>(items);
        }

        private string GetResultImage(string resultMessage)
        {
            // Same test as RanOk, so the image agrees with it: any non-empty message selects the
            // failure image.
            if (!string.IsNullOrEmpty(resultMessage))
            {
                return "../../Images/failure.png";
            }
            return "../../Images/success.png";
        }

        private string ToLocal(AccountsPackage.Common.Model.Accounts.RecordType recordType)
        {
            return Localize($"RunType_{recordType}");
        }
    }
}
