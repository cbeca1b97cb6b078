/*
 * Supplies run history for the service status control, signals changes and reports whether
 * automatic refresh is on.
 */
using System;
using System.Collections.Generic;

namespace CytaNor.AccountsBridge.Wpf.UserControls.ServiceStatus
{
    public interface IServiceStatusModel
    {
        IEnumerable<RunHistoryItem> GetRunHistory();

        // Trigger an event if something changes.
        event EventHandler ServiceStatusChanged;
        bool AutoRefreshEnabled { get; }
    }
}
