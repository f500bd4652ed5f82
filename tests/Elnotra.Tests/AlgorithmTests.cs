/*
 * Checks the string cipher, Base64 and hash extensions and the AlgorithmHelper codecs. The cases
 * cover formatted output, rejection of plain text, hash mismatches, and encryption with default
 * and explicit keys.
 */
using System;
using Elnotra.Security;
using Xunit;

namespace Elnotra.Tests
{
    public class AlgorithmTests
    {
        /// <summary>
        /// Mixing Chinese and ASCII characters makes the round trips depend on the encoding, not
        /// only on single-byte text.
        /// </summary>
        private const string Text = "我是谁？；Who am I ?";

        [Fact]
        public void CipherTextsCarryNoFormatChars()
        {
            // The formatted Base64 text carries none of the characters the format replaces.
            string ciphers = Text.ToAesString() + Text.ToDesString() + Text.ToTripleDesString();
            Assert.DoesNotContain("=", ciphers);
            Assert.DoesNotContain("/", ciphers);
        }

        [Fact]
        public void PlainWordIsNoCipherText()
        {
            // "hello" lacks the "!!" prefix, so it is not Base64 output, and FromBase64String
            // returns it unchanged.
            Assert.False("hello".VerifyBase64String());
            Assert.Equal("hello", "hello".FromBase64String());
            // Plain words either fail to decrypt or decrypt to themselves, so each verify gives
            // false.
            Assert.False("hello".VerifyAesString());
            Assert.False("test".VerifyDesString());
            Assert.False("test".VerifyTripleDesString());
            // FromAesString has no catch, so the decryption failure reaches the caller.
            Assert.ThrowsAny<Exception>(() => "test".FromAesString());
            // The empty-string guard returns the input before any codec call.
            Assert.Equal(string.Empty, string.Empty.ToAesString());
            Assert.Null(AlgorithmHelper.ForwardFormatChars(null));
        }

        [Fact]
        public void ChangedTextsAndUnknownHashesFailVerify()
        {
            Assert.False(Text.ToMd5String().VerifyMd5String(Text + "!"));
            Assert.False("C7EE880AE76580AF2B729B430D8FA8A6".VerifyMd5String(Text));

            // An unknown algorithm computes MD5, yet verifies nothing.
            var service = DefaultHashAlgorithmService.Instance;
            // The value 99 matches no HashAlgorithm member, yet EncryptString still returns the
            // MD5 result.
            Assert.Equal(Text.ToMd5String(), service.EncryptString((HashAlgorithm)99, Text));
            Assert.False(service.VerfyEncryptString((HashAlgorithm)99, Text.ToMd5String(), Text));
        }

        [Fact]
        public void HelperWithExplicitAndDefaultKeys()
        {
            KeyIvPair pair;
            // The out overload reports the key and IV it used, as Base64. With none given, they
            // are the KeyIvHelper defaults Key256 and IV128.
            var encrypted = (byte[])AlgorithmHelper.CodecAesString(Text, true, out pair);
            Assert.Equal(Convert.ToBase64String(KeyIvHelper.Key256), pair.Key);
            Assert.Equal(Convert.ToBase64String(KeyIvHelper.IV128), pair.IV);
            // Decryption takes the ciphertext as Base64 together with the raw key and IV bytes.
            Assert.Equal(Text, AlgorithmHelper.CodecAesString(Convert.ToBase64String(encrypted), false,
                Convert.FromBase64String(pair.Key), Convert.FromBase64String(pair.IV)));

            AlgorithmHelper.CodecDesString(Text, true, out pair);
            // DES uses an 8-byte key. TripleDES uses a 24-byte key with an 8-byte IV.
            Assert.Equal(8, Convert.FromBase64String(pair.Key).Length);
            AlgorithmHelper.CodecTripleDesString(Text, true, out pair);
            Assert.Equal(24, Convert.FromBase64String(pair.Key).Length);
            Assert.Equal(8, Convert.FromBase64String(pair.IV).Length);

            // Another key cannot decode it: the helper throws rather than hand back its input.
            byte[] otherKey = { 1, 2, 3, 4, 5, 6, 7, 9 }, otherIv = new byte[8];
            // This is encrypted with the default DES key and decrypted below with the other key.
            string desText = Convert.ToBase64String((byte[])AlgorithmHelper.CodecDesString(Text, true));
            Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => AlgorithmHelper.CodecDesString(desText, false, otherKey, otherIv));

            // A null key, an empty IV and empty text each raise ArgumentNullException from the
            // helper.
            Assert.Throws<ArgumentNullException>(() => AlgorithmHelper.CodecAesString(Text, true, null, KeyIvHelper.IV128));
            Assert.Throws<ArgumentNullException>(() => AlgorithmHelper.CodecDesString(Text, true, KeyIvHelper.Key64, new byte[0]));
            Assert.Throws<ArgumentNullException>(() => AlgorithmHelper.CodecTripleDesString(string.Empty, true));
        }
    }
}
