/*
 * Exposes each caption in the Resources resource file as a static property, looked up by name
 * through one shared ResourceManager.
 */
namespace CytaNor.AccountsBridge.Wpf.Properties
{
    using System.Resources;

    /// <summary>
    /// The texts of Resources.resx; the captions are read by the views.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Created once for the assembly that holds this type. The base name must match the
        /// embedded resource's full name, or every lookup throws.
        /// </summary>
        public static ResourceManager ResourceManager { get; } =
            new ResourceManager("CytaNor.AccountsBridge.Wpf.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// Each getter looks its text up on every read, using the current UI culture, so nothing is
        /// cached here; a key missing from the file gives null.
        /// </summary>
        public static string Caption_Title => ResourceManager.GetString("Caption_Title");

        public static string Caption_Version => ResourceManager.GetString("Caption_Version");

        public static string Caption_CloudConnection => ResourceManager.GetString("Caption_CloudConnection");

        public static string Caption_Address => ResourceManager.GetString("Caption_Address");

        public static string Caption_ApiKey => ResourceManager.GetString("Caption_ApiKey");

        public static string Caption_TestConnection => ResourceManager.GetString("Caption_TestConnection");

        public static string Caption_AccountsPackage => ResourceManager.GetString("Caption_AccountsPackage");

        public static string Caption_Package => ResourceManager.GetString("Caption_Package");

        public static string Caption_PackageVersion => ResourceManager.GetString("Caption_PackageVersion");

        public static string Caption_Username => ResourceManager.GetString("Caption_Username");

        public static string Caption_Password => ResourceManager.GetString("Caption_Password");

        public static string Caption_AppDataPath => ResourceManager.GetString("Caption_AppDataPath");

        public static string Caption_OdbcDsn => ResourceManager.GetString("Caption_OdbcDsn");

        public static string Caption_CompanyName => ResourceManager.GetString("Caption_CompanyName");

        public static string Caption_ServiceStatus => ResourceManager.GetString("Caption_ServiceStatus");

        public static string Caption_Run => ResourceManager.GetString("Caption_Run");

        public static string Caption_Time => ResourceManager.GetString("Caption_Time");

        public static string Caption_Message => ResourceManager.GetString("Caption_Message");

        /// <summary>
        /// The property name and the resource key must be kept the same when captions are added or
        /// renamed.
        /// </summary>
        public static string Caption_Refresh => ResourceManager.GetString("Caption_Refresh");
    }
}
