/*
 * Encrypts sample licence text with a fixed key and IV, checks ciphertext size and round trip, and
 * checks the Exception messages for a wrong or short key.
 */
using System;
using TalleVio.Interfacce;
using DependencyService = Xamarin.Forms.DependencyService;
using Xunit;

namespace TalleVio.Tests
{
    // TripleDES (CBC, PKCS7, UTF-8 key and IV) through CriptoSystem as DependencyService returns it.
    public class CryptoTests
    {
        /// <summary>
        /// 24 ASCII characters give a 24-byte TripleDES key, and 8 give an 8-byte IV, one block.
        /// </summary>
        const string Key = "k3y-0f-twenty-four-chars", IV = "iv-8byte";
        readonly ICriptoSystem crypto;
        public CryptoTests() { HostFixture.Start(); crypto = DependencyService.Get<ICriptoSystem>(); }

        [Fact]
        public void RoundTrip()
        {
            var enc = crypto.TDES_encrypt("licenza 123 àè", Key, IV);
            // 'licenza 123 àè' is 16 UTF-8 bytes, since à and è take two each. PKCS7 then adds a
            // whole 8-byte block, giving 24.
            Assert.Equal(24, Convert.FromBase64String(enc).Length);
            Assert.Equal("licenza 123 àè", crypto.TDES_decrypt(enc, Key, IV));
        }

        // A wrong key fails the padding check.
        [Fact]
        public void Decrypt_WrongKey_Throws()
        {
            string key = "another-key-of-24-chars!";
            var enc = crypto.TDES_encrypt("licenza 123", Key, IV);
            Assert.StartsWith("Errore durante la decriptazione della chiave (TripleDES)", Assert.Throws<Exception>(() => crypto.TDES_decrypt(enc, key, IV)).Message);
        }

        [Fact]
        public void Encrypt_BadKeySize_Throws()
            => Assert.StartsWith("Errore durante la criptazione della chiave (TripleDES)", Assert.Throws<Exception>(() => crypto.TDES_encrypt("x", "short", IV)).Message);
    }
}
