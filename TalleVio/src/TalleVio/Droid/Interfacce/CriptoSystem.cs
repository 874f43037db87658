/*
 * Encrypts and decrypts strings with TripleDES in CBC mode with PKCS7 padding, and registers
 * itself with the Xamarin.Forms dependency service so shared code can resolve it. The key, the IV
 * and the plaintext are turned into UTF-8 bytes, and the ciphertext is passed around as Base64.
 * TDES_decrypt therefore reverses TDES_encrypt only when it gets the same key and IV strings. Any
 * failure is rethrown as a plain Exception whose text embeds the original message.
 */
using System;
using System.Security.Cryptography;

[assembly: Xamarin.Forms.Dependency(typeof(TalleVio.Droid.Interfacce.CriptoSystem))]

namespace TalleVio.Droid.Interfacce
{
    public class CriptoSystem : TalleVio.Interfacce.ICriptoSystem
    {

        public string TDES_encrypt(string Input, string AES_Key, string AES_IV)
        {
            try
            {
                using (TripleDESCryptoServiceProvider tDES = new TripleDESCryptoServiceProvider())
                {
                    // The UTF-8 byte count of the key must be a size TripleDES accepts (16 or 24
                    // bytes), and the IV must come to exactly 8 bytes; any other size throws here
                    // and reaches the caller through the wrapping catch.
                    tDES.Key = System.Text.Encoding.UTF8.GetBytes(AES_Key);
                    tDES.IV = System.Text.Encoding.UTF8.GetBytes(AES_IV);
                    tDES.Mode = CipherMode.CBC;
                    tDES.Padding = PaddingMode.PKCS7;
                    ICryptoTransform cTransform = tDES.CreateEncryptor();
                    Byte[] toEncryptedBytes = System.Text.Encoding.UTF8.GetBytes(Input);
                    // PKCS7 always adds 1 to 8 bytes. A 5-byte input becomes one 8-byte block (12
                    // Base64 characters), and an 8-byte input becomes 16 bytes (24 characters).
                    Byte[] resultArray = cTransform.TransformFinalBlock(toEncryptedBytes, 0, toEncryptedBytes.Length);
                    tDES.Clear();
                    return Convert.ToBase64String(resultArray, 0, resultArray.Length);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Errore durante la criptazione della chiave (TripleDES) [exception:" + ex.Message + "]");
            }
        }

        public string TDES_decrypt(string Input, string AES_Key, string AES_IV)
        {
            try
            {
                using (TripleDESCryptoServiceProvider tDES = new TripleDESCryptoServiceProvider())
                {
                    tDES.Key = System.Text.Encoding.UTF8.GetBytes(AES_Key);
                    tDES.IV = System.Text.Encoding.UTF8.GetBytes(AES_IV);
                    tDES.Mode = CipherMode.CBC;
                    tDES.Padding = PaddingMode.PKCS7;
                    ICryptoTransform cTransform = tDES.CreateDecryptor();
                    // Input must be valid Base64. A wrong key or IV usually fails when
                    // TransformFinalBlock removes the padding, and both cases end in the catch
                    // below.
                    Byte[] toDecryptedBytes = Convert.FromBase64String(Input);
                    Byte[] resultArray = cTransform.TransformFinalBlock(toDecryptedBytes, 0, toDecryptedBytes.Length);
                    tDES.Clear();
                    return System.Text.Encoding.UTF8.GetString(resultArray, 0, resultArray.Length);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Errore durante la decriptazione della chiave (TripleDES) [exception:" + ex.Message + "]");
            }

        }
    }
}
