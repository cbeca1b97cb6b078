/*
 * Stores one object of type T as a file in the application data folder, and loads, saves and
 * deletes it through the inherited JsonReadWriter file helpers. Loading never surfaces an error to
 * the caller: any failure yields a fresh T instead. The file path is the settings folder joined
 * with the file name given by the subclass.
 */
using CytaNor.AccountsBridge.BusinessLogic.Helpers;
using CytaNor.AccountsBridge.BusinessLogic.Settings;
using System;
using System.IO;
using System.Security.AccessControl;

namespace CytaNor.AccountsBridge.BusinessLogic.Persistence
{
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
        /// Any exception from the load is swallowed and a default-constructed T is returned, which
        /// the new() constraint makes possible; callers cannot tell a failed read from an empty
        /// object.
        /// </summary>
        public virtual T GetSettings()
        {
            try
            {
                return LoadFromFile<T>(FullFilePath);
            }
            catch (Exception) { }

            return new T();
        }

        public void SaveSettings(T settings)
        {
            // The folder is created on the first save, and an access rule for Users is set on it.
            if (!Directory.Exists(_settings.AppDataFolder))
            {
                var folder = Directory.CreateDirectory(_settings.AppDataFolder);
                var security = folder.GetAccessControl();
                security.AddAccessRule(new FileSystemAccessRule("Users", FileSystemRights.FullControl, AccessControlType.Allow));
                folder.SetAccessControl(security);
            }

            // The save runs whether or not the folder already existed; the access rule is only
            // added when this call created the folder.
            SaveToFile<T>(settings, FullFilePath);
        }
        
        /// <summary>
        /// Read from the settings on every access rather than cached in a field.
        /// </summary>
        public string FullFilePath => Path.Combine(_settings.AppDataFolder, _fileName);

        public void DeleteSettings()
        {
            DeleteFile(FullFilePath);
        }
    }
}
