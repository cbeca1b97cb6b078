/*
 * Watches a named file and raises FileChanged when it changes.
 */
using System;

namespace CytaNor.AccountsBridge.BusinessLogic.Tracking
{
    public interface IFileChangedWatcher
    {
        void WatchFile(string fileName);
        event EventHandler FileChanged;
    }
}
