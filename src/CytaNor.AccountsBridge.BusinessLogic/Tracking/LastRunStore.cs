using System;
using System.IO;
using System.Linq;
using JetBrains.Annotations;
using NLog;
using CytaNor.AccountsBridge.BusinessLogic.Persistence;
using CytaNor.AccountsBridge.BusinessLogic.Settings;

namespace CytaNor.AccountsBridge.BusinessLogic.Tracking
{
    /// <summary>
    /// Persists the last run per record type and raises DataChanged whenever the file on disk
    /// changes.
    /// </summary>
    public class LastRunStore : ObjectPersister<LastRunRecords>, ILastRunStore
    {
        public const string FileName = "status_lr";

        private readonly IFileChangedWatcher _fileWatcher;

        public LastRunStore([NotNull] IFileChangedWatcher fileWatcher, [NotNull] IApplicationSettings appSettings) : base(FileName, appSettings)
        {
            _fileWatcher = fileWatcher;
            // for this to work on instigation the file must already exist as the file watcher requires it (quite rightly)
            WatchFile();
        }

        private void WatchFile()
        {
            try
            {
                // for this to work on instigation the file must already exist as the file watcher requires it (quite rightly)
                // With no file yet, watching is skipped and DataChangedEventActive stays false;
                // GetSettings retries once data exists.
                if (!File.Exists(FullFilePath))
                    return;

                // A new handler is attached on every successful setup, so repeated setups would
                // raise DataChanged more than once per change.
                _fileWatcher.FileChanged += (sender, args) => OnFileChanged();
                _fileWatcher.WatchFile(FullFilePath);
                DataChangedEventActive = true;
            }
            catch (Exception e)
            {
                Logger.Error(e, "Error setting up file watcher");
                // file wather setup failed, so you'll not be called back ;-(
                // will just have to cope
            }
        }

        public override LastRunRecords GetSettings()
        {
            var records = base.GetSettings();

            // Only retries when data was loaded and watching is not yet active, so an empty store
            // never starts a watcher.
            if (records.Any() && !DataChangedEventActive)
            {
                // we have some things to watch, so start
                WatchFile();
            }

            return records;
        }

        private void OnFileChanged()
        {
            DataChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler DataChanged;

        public bool DataChangedEventActive { get; private set; }

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    }
}
