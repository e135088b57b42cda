/*
 * xUnit checks that CryptoHelper round-trips the launch argument and that DESCrypt handles keys,
 * empty text and malformed text as shown.
 */
using Xunit;

namespace Update.Tests
{
    public class CryptoTests
    {
        /// <summary>
        /// Four caret-separated fields: package URL, manual-download URL, notes shown in the
        /// window, official site URL.
        /// </summary>
        const string Plain = "http://127.0.0.1/Update.zip^http://127.0.0.1/m^notes^http://127.0.0.1/";

        [Fact]
        public void RoundTripAndKeyRules()
        {
            Assert.Equal(Plain, CryptoHelper.Decrypt(CryptoHelper.Encrypt(Plain)));
            // A three-character key encrypts exactly as that key padded with KEY_P to eight
            // characters.
            Assert.Equal(DESCrypt.string_Encrypt(Plain, "abcKEY_P"), DESCrypt.string_Encrypt(Plain, "abc"));
            Assert.Equal(Plain, DESCrypt.string_Decrypt(DESCrypt.string_Encrypt(Plain, "abc"), "abc"));
            // Only the first eight key characters matter.
            Assert.Equal(DESCrypt.string_Encrypt(Plain, "12345678"), DESCrypt.string_Encrypt(Plain, "12345678-longer"));
        }

        [Fact]
        public void EmptyAndBadInput()
        {
            Assert.Equal("", DESCrypt.string_Encrypt("", "12345678"));
            // Decrypting empty or non-hex text gives null, while encrypting empty text gives an
            // empty string.
            Assert.Null(DESCrypt.string_Decrypt("", "12345678"));
            Assert.Null(DESCrypt.string_Decrypt("not hex!", "12345678"));
        }
    }
}
