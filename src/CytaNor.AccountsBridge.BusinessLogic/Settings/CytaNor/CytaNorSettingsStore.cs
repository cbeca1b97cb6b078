using CytaNor.AccountsBridge.BusinessLogic.Helpers;
using CytaNor.AccountsBridge.BusinessLogic.Persistence;

namespace CytaNor.AccountsBridge.BusinessLogic.Settings.CytaNor
{
    /// <summary>
    /// Keeps the cloud settings encrypted under a fixed file name.
    /// </summary>
    public class CytaNorSettingsStore : SecureObjectPersister<CytaNorSettings>, ICytaNorSettingsStore
    {
        public const string FileName = "settings_cn";

        public CytaNorSettingsStore(IEncryptionHelper encryptionHelper, IApplicationSettings appSettings) : base(FileName, encryptionHelper, appSettings)
        {
        }
    }
}
