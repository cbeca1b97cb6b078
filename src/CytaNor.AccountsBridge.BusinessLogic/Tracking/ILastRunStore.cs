/*
 * Saves and loads last-run records, and exposes a DataChanged event with a flag for whether it is
 * active.
 */
using System;

namespace CytaNor.AccountsBridge.BusinessLogic.Tracking
{
    public interface ILastRunStore
    {
        void SaveSettings(LastRunRecords records);
        LastRunRecords GetSettings();

        event EventHandler DataChanged;
        bool DataChangedEventActive { get; }
    }
}
