/*
 * Adds encryption to ObjectPersister by overriding the read and write text hooks, so written text
 * passes through the helper's Encrypt and read text through its Decrypt. File location and the
 * fallback to a new T come from the base class.
 */
using CytaNor.AccountsBridge.BusinessLogic.Helpers;
using CytaNor.AccountsBridge.BusinessLogic.Settings;

namespace CytaNor.AccountsBridge.BusinessLogic.Persistence
{
    public abstract class SecureObjectPersister<T> : ObjectPersister<T> where T : new()
    {
        private readonly IEncryptionHelper _encryptionHelper;

        protected SecureObjectPersister(string fileName, IEncryptionHelper encryptionHelper, IApplicationSettings appSettings) : base(fileName, appSettings)
        {
            _encryptionHelper = encryptionHelper;
        }


        public override string ProcessReadText(string text)
        {
            return _encryptionHelper.Decrypt(text);
        }

        public override string ProcessWriteText(string json)
        {
            return _encryptionHelper.Encrypt(json);
        }
    }
}
