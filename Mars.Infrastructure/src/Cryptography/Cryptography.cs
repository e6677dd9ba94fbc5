/*
 * Provides static RSA encryption and decryption, plus SHA-256 hashing. AssignParameter builds the
 * machine-store provider settings that both RSA methods use. Each RSA method then loads its key as
 * XML from a file path held in PublicKey or PrivateKey, so those fields must be set before any
 * call. Both RSA methods swallow every exception and return an empty string, and they exchange
 * ciphertext as Base64.
 */
using System;
using System.Text;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.IO;
using System.Security.Principal;

namespace Mars.Infrastructure.Cryptography
{
    public class Cryptography
    {
        /// <summary>
        /// پارامترهای امنیتی .
        /// </summary>
        /// <param name="withname">if set to <c>true</c> [withname].</param>
        /// <returns></returns>
        public static CspParameters AssignParameter(bool withname)
        {
            var cspParams = new CspParameters {ProviderType = 1};
            // The fixed container name is applied only when withname is true, and both RSA methods
            // here pass false.
            if (withname) cspParams.KeyContainerName = "IxtaVo_ContainerKeys";
            cspParams.Flags = CspProviderFlags.UseMachineKeyStore;
            cspParams.ProviderName = "Microsoft Strong Cryptographic Provider";
            // Grants the IIS_IUSRS group (by its SID, which Mono can map too) full control of the key
            // container, so web worker processes can use it.
            var rule = new CryptoKeyAccessRule(new SecurityIdentifier("S-1-5-32-568"), CryptoKeyRights.FullControl, AccessControlType.Allow);
            cspParams.CryptoKeySecurity = new CryptoKeySecurity();
            cspParams.CryptoKeySecurity.SetAccessRule(rule);
            return cspParams;
        }

        /// <summary>
        /// These hold file paths, not key text: each RSA call opens the file and reads its whole
        /// XML content.
        /// </summary>
        public static string PrivateKey;
        public static string PublicKey;

        public static string EncryptASymmetric(string data2Encrypt)
        {
            try
            {
                var cspParams = AssignParameter(false);
                var srPub = new StreamReader(PublicKey);
                var strpublicKey = srPub.ReadToEnd();
                var rsa = new RSACryptoServiceProvider(cspParams);
                rsa.FromXmlString(strpublicKey);
                srPub.Close();
                var plainBytes = Encoding.UTF8.GetBytes(data2Encrypt);
                // Passing false selects PKCS#1 v1.5 padding, which caps the plaintext at the key
                // size minus 11 bytes. For a 2048-bit key that is 245 UTF-8 bytes, and longer
                // input throws, so the caller gets an empty string.
                byte[] encryptedByteArray = rsa.Encrypt(plainBytes, false);
                return Convert.ToBase64String(encryptedByteArray);
            }
            catch (Exception)
            {
                
                return string.Empty;
            }

        }
        public static string DecryptAsymmetric(string data2Decrypt)
        {
            try
            {
                var parameters = AssignParameter(false);
                var rsa = new RSACryptoServiceProvider(parameters);
                // Turns spaces back into '+', so Base64 text still parses after URL decoding has
                // changed its plus signs to spaces.
                var encryptedByteArray = Convert.FromBase64String(data2Decrypt.Replace(" ", "+"));
                var srPrivate = new StreamReader(PrivateKey);
                var strprivateKey = srPrivate.ReadToEnd();
                rsa.FromXmlString(strprivateKey);
                srPrivate.Close();
                var decrypted = rsa.Decrypt(encryptedByteArray, false);
                return Encoding.UTF8.GetString(decrypted);
            }
            catch (Exception)
            {
                return string.Empty;
            }

        }

        public static string GetHash(string input)
        {
            HashAlgorithm hashAlgorithm = new SHA256CryptoServiceProvider();

            var byteValue = System.Text.Encoding.UTF8.GetBytes(input);

            var byteHash = hashAlgorithm.ComputeHash(byteValue);

            // Unlike the RSA methods, this has no catch, so null input throws. The 32-byte digest
            // always encodes to 44 Base64 characters.
            return Convert.ToBase64String(byteHash);
        }
    }
}
