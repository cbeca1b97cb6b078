/*
 * Adapts the run history provider for the status panel: each history entry becomes a
 * RunHistoryItem, and the provider's change event is raised again as ServiceStatusChanged.
 */
using AccountsPackage.Common.Model.Accounts;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CytaNor.AccountsBridge.Wpf.UserControls.ServiceStatus
{
    public class ServiceStatusModel : IServiceStatusModel
    {
        private readonly IRunHistoryProvider _runHistoryProvider;

        public ServiceStatusModel(IRunHistoryProvider runHistoryProvider)
        {
            _runHistoryProvider = runHistoryProvider;
            _runHistoryProvider.RunHistoryChanged += (sender, args) => { OnHistoryChanged(); };
        }

        private void OnHistoryChanged()
        {
            ServiceStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerable<RunHistoryItem> GetRunHistory()
        {
            // Each key becomes RunType and its value supplies the message and time; RunName and
            // ResultImage are left for the view model to fill. The projection is lazy, so new
            // items are built each time the result is enumerated.
            return _runHistoryProvider.GetRunHistory().Select(x => new RunHistoryItem()
            {
                RunType = x.Key,
                Message = x.Value.ErrorMessage,
                DateTime = x.Value.TimeStamp
            });
        }

        public event EventHandler ServiceStatusChanged;
        
        public bool AutoRefreshEnabled => _runHistoryProvider.RunHistoryChangedEventActive;
    }

    public class RunHistoryItem
    {
        public RecordType RunType { get; set; }
        public string RunName { get; set; }
        public DateTime DateTime { get; set; }
        public string Message { get; set; }
        public string ResultImage { get; set; }
        /// <summary>
        /// A null or empty message means the run succeeded.
        /// </summary>
        public bool RanOk => string.IsNullOrEmpty(Message);
    }
}
