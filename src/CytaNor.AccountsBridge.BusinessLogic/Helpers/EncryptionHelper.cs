using System;
using System.Security.Cryptography;
using System.Text;

namespace CytaNor.AccountsBridge.BusinessLogic.Helpers
{
    /// <summary>
    /// Protects text for this machine (DPAPI, LocalMachine scope) and gives it as base64.
    /// </summary>
    public class EncryptionHelper : IEncryptionHelper
    {
        public string Encrypt(string plainText) =>
            Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(plainText), null, DataProtectionScope.LocalMachine));

        public string Decrypt(string cipherText) =>
            Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(cipherText), null, DataProtectionScope.LocalMachine));
    }
}
