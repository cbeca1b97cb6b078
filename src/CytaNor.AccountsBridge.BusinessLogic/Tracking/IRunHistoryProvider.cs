/*
 * Read side of run history: the current last-run records plus a change event and its active flag.
 */
using System;

namespace CytaNor.AccountsBridge.BusinessLogic.Tracking
{
    public interface IRunHistoryProvider
    {
        LastRunRecords GetRunHistory();

        event EventHandler RunHistoryChanged;
        bool RunHistoryChangedEventActive { get; }
    }
}
