namespace Torrarex.Win10.Utils.Tests
{
    using Torrarex.Win10.Utils.Cryptography;
    using Xunit;

    public class ObfuscatorTests
    {
        [Fact]
        public void DecodeWithTheSameKeyGivesTheTextBack()
        {
            var encoded = "Hello, manifest!".Encode("key");

            Assert.Equal("Hello, manifest!", encoded.Decode("key"));
        }
    }
}
