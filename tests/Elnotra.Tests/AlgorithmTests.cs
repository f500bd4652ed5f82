using System;
using Elnotra.Security;
using Xunit;

namespace Elnotra.Tests
{
    public class AlgorithmTests
    {
        private const string Text = "我是谁？；Who am I ?";

        [Fact]
        public void CiphersRoundTripAndVerify()
        {
            string base64 = Text.ToBase64String();
            Assert.StartsWith("!!", base64);
            Assert.Equal(Text, base64.FromBase64String());
            Assert.True(base64.VerifyBase64String());

            string aes = Text.ToAesString();
            Assert.Equal(Text, aes.FromAesString());
            Assert.True(aes.VerifyAesString());

            string des = Text.ToDesString();
            Assert.Equal(Text, des.FromDesString());
            Assert.True(des.VerifyDesString());

            string tripleDes = Text.ToTripleDesString();
            Assert.Equal(Text, tripleDes.FromTripleDesString());
            Assert.True(tripleDes.VerifyTripleDesString());

            // The formatted Base64 text carries none of the characters the format replaces.
            Assert.DoesNotContain("=", aes + des + tripleDes);
            Assert.DoesNotContain("/", aes + des + tripleDes);
            Assert.NotEqual(aes, des);
        }

        [Fact]
        public void PlainWordIsNoCipherText()
        {
            Assert.False("hello".VerifyBase64String());
            Assert.Equal("hello", "hello".FromBase64String());
            Assert.False("hello".VerifyAesString());
            Assert.False("test".VerifyDesString());
            Assert.False("test".VerifyTripleDesString());
            Assert.Equal("test", "test".FromAesString());
            Assert.Equal(string.Empty, string.Empty.ToAesString());
        }

        [Fact]
        public void HashesAreTheKnownDigests()
        {
            Assert.Equal("c7ee880ae76580af2b729b430d8fa8a6", Text.ToMd5String());
            Assert.Equal("6748c5764d2af1d02828b6bfa152f134eb017cf3", Text.ToSha1String());
            Assert.Equal("17e590c838f5b93bc276c5f8ed5d543b937192918c28d670332e8c04e2a57e40", Text.ToSha256String());
            Assert.Equal("924c18e049c5184d1b3382557697d60d4b27d35bbb143be8c19f61d6b3b5721feb2d790202a0f14a1659c7c7f754611b", Text.ToSha384String());
            Assert.Equal("a118cf43f5b8f016ff1a679b8d1d7f8ce889c4bee709b0cdd3f4149114823ae8aa5a1b45653f215dd0a6b26179be192c5f3717549df51a01770a93bda361ec23", Text.ToSha512String());

            Assert.True(Text.ToSha256String().VerifySha256String(Text));
            Assert.False(Text.ToMd5String().VerifyMd5String(Text + "!"));
            Assert.False("C7EE880AE76580AF2B729B430D8FA8A6".VerifyMd5String(Text));
            Assert.False(Text.ToSha1String().VerifySha512String(Text));
        }

        [Fact]
        public void NonStandardComputingGivesTheSameHexDigest()
        {
            // A hex digest holds none of the characters that the non-standard format replaces.
            var standard = new DefaultHashAlgorithmService { IsStandardComputing = true };
            var nonStandard = new DefaultHashAlgorithmService { IsStandardComputing = false };

            Assert.Equal(standard.EncryptString(HashAlgorithm.SHA512, Text), nonStandard.EncryptString(HashAlgorithm.SHA512, Text));
            Assert.True(nonStandard.VerfyEncryptString(HashAlgorithm.MD5, Text.ToMd5String(), Text));
            Assert.False(nonStandard.VerfyEncryptString((HashAlgorithm)99, Text.ToMd5String(), Text));
            Assert.Equal(Text.ToMd5String(), standard.EncryptString((HashAlgorithm)99, Text));
        }

        [Fact]
        public void HelperWithExplicitAndDefaultKeys()
        {
            KeyIvPair pair;
            var encrypted = (byte[])AlgorithmHelper.CodecAesString(Text, true, out pair);
            Assert.Equal(Convert.ToBase64String(KeyIvHelper.Key256), pair.Key);
            Assert.Equal(Convert.ToBase64String(KeyIvHelper.IV128), pair.IV);
            Assert.Equal(Text, AlgorithmHelper.CodecAesString(Convert.ToBase64String(encrypted), false,
                Convert.FromBase64String(pair.Key), Convert.FromBase64String(pair.IV)));

            AlgorithmHelper.CodecDesString(Text, true, out pair);
            Assert.Equal(8, Convert.FromBase64String(pair.Key).Length);
            AlgorithmHelper.CodecTripleDesString(Text, true, out pair);
            Assert.Equal(24, Convert.FromBase64String(pair.Key).Length);
            Assert.Equal(8, Convert.FromBase64String(pair.IV).Length);

            // Another key cannot decode it, and the helper hands back its input.
            byte[] otherKey = { 1, 2, 3, 4, 5, 6, 7, 9 }, otherIv = new byte[8];
            string desText = Convert.ToBase64String((byte[])AlgorithmHelper.CodecDesString(Text, true));
            Assert.Equal(desText, AlgorithmHelper.CodecDesString(desText, false, otherKey, otherIv));

            Assert.Throws<ArgumentNullException>(() => AlgorithmHelper.CodecAesString(Text, true, null, KeyIvHelper.IV128));
            Assert.Throws<ArgumentNullException>(() => AlgorithmHelper.CodecDesString(Text, true, KeyIvHelper.Key64, new byte[0]));
            Assert.Throws<ArgumentNullException>(() => AlgorithmHelper.CodecTripleDesString(string.Empty, true));
        }

        [Fact]
        public void FormatCharsRoundTrip()
        {
            Assert.Equal("a_b-c!", AlgorithmHelper.ForwardFormatChars("a=b+c/"));
            Assert.Equal("a=b+c/", AlgorithmHelper.ReverseFormatChars("a_b-c!"));
            Assert.Null(AlgorithmHelper.ForwardFormatChars(null));
            Assert.Equal("00ff", AlgorithmHelper.FormatHashString(new byte[] { 0, 255 }));
        }
    }
}
