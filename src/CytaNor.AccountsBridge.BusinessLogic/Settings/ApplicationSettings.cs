/*
 * Supplies the identity server address and the app data folder from the config file's appSettings.
 */
using System;
using System.Configuration;
using System.IO;

namespace CytaNor.AccountsBridge.BusinessLogic.Settings
{
    /// <summary>
    /// Reads the config file's appSettings; AppDataFolder defaults to CommonApplicationData\CytaNor\AccountsBridge.
    /// </summary>
    public class ApplicationSettings : IApplicationSettings
    {
        public string IdentityServerUrl => ConfigurationManager.AppSettings["IdentityServerUrl"];

        /// <summary>
        /// Only a missing key falls back to the default path; an empty value is returned as it is.
        /// </summary>
        public string AppDataFolder => ConfigurationManager.AppSettings["AppDataFolder"] ??
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CytaNor", "AccountsBridge");
    }
}
