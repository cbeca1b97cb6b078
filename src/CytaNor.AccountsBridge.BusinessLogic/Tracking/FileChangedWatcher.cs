/*
 * Watches a single file, given as a full path, with a FileSystemWatcher and re-raises each of its
 * Changed notifications as a plain FileChanged event.
 */
using System;
using System.IO;

namespace CytaNor.AccountsBridge.BusinessLogic.Tracking
{
    public class FileChangedWatcher : IFileChangedWatcher
    {
        private FileSystemWatcher _fileSystemWatcher;

        public void WatchFile(string fileName)
        {
            _fileSystemWatcher = new FileSystemWatcher();
            _fileSystemWatcher.Path = Path.GetDirectoryName(fileName);
            // Filtering on the bare file name limits events to that one file within its directory.
            _fileSystemWatcher.Filter = Path.GetFileName(fileName);
            _fileSystemWatcher.Changed += FileSystemWatcherOnChanged;
            _fileSystemWatcher.EnableRaisingEvents = true;
        }

        private void FileSystemWatcherOnChanged(object sender, FileSystemEventArgs e)
        {
            FileChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler FileChanged;
    }
}
