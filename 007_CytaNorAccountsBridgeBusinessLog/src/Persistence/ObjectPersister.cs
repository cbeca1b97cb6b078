using CytaNor.AccountsBridge.BusinessLogic.Helpers;
using CytaNor.AccountsBridge.BusinessLogic.Settings;
using System;
using System.IO;
using System.Security.AccessControl;

namespace CytaNor.AccountsBridge.BusinessLogic.Persistence
{
    /// <summary>
    /// Persists one object of type T as a file named _fileName inside AppDataFolder.
    /// </summary>
    public abstract class ObjectPersister<T> : JsonReadWriter where T: new()
    {
        private readonly string _fileName;
        private readonly IApplicationSettings _settings;

        protected ObjectPersister(string fileName, IApplicationSettings settings)
        {
            _fileName = fileName;
            _settings = settings;
        }

        /// <summary>
        /// Any load failure, such as a missing, unreadable or undecryptable file, yields new T()
        /// instead of an exception.
        /// </summary>
        public virtual T GetSettings()
        {
            try
            {
                return (T)LoadFromFile<T>(FullFilePath);
            }
            catch (Exception) { }

            return new T();
        }

        public void SaveSettings(T settings)
        {
            // The folder is created on the first save, and an access rule for Users is requested
            // for it.
            if (!Directory.Exists(_settings.AppDataFolder))
            {
                Directory.CreateDirectory(_settings.AppDataFolder)?.GetAccessControl()
                    .AddAccessRule(new FileSystemAccessRule("Users", FileSystemRights.FullControl, AccessControlType.Allow));
            }

            SaveToFile<T>(settings, FullFilePath);
        }
        
        /// <summary>
        /// Evaluated on every use, so a change to AppDataFolder takes effect on the next call.
        /// </summary>
        public string FullFilePath => Path.Combine(_settings.AppDataFolder, _fileName);

        public void DeleteSettings()
        {
            DeleteFile(FullFilePath);
        }
    }
}
