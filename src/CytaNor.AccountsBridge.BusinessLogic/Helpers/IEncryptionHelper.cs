/*
 * Two-way text encryption contract; SecureObjectPersister uses it to wrap persisted text.
 */
namespace CytaNor.AccountsBridge.BusinessLogic.Helpers
{
    public interface IEncryptionHelper
    {
        string Encrypt(string plainText);

        string Decrypt(string cipherText);
    }
}
