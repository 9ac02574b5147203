namespace Torrarex.Win10.Utils.Tests
{
    using System;
    using Torrarex.Win10.Utils.Cryptography;
    using Xunit;

    public class ObfuscatorTests
    {
        [Theory]
        [InlineData("Hello, manifest!")]
        [InlineData("{\"Settings\":[],\"Version\":3}")]
        public void DecodeWithTheSameKeyGivesTheTextBack(string text)
        {
            var encoded = text.Encode("key");

            Assert.NotEqual(text, encoded);
            // No assertion is needed here, because FromBase64String throws on text that is not
            // Base64 and so fails the test.
            Convert.FromBase64String(encoded);
            Assert.Equal(text, encoded.Decode("key"));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("  ")]
        public void DecodeHandsBackBlankInputAsItIs(string input)
        {
            // Assert.Same requires the very same instance back, not just an equal string.
            Assert.Same(input, input.Decode("key"));
        }

        [Fact]
        public void EncodeWithAnEmptyKeyThrows()
        {
            Assert.Throws<DivideByZeroException>(() => "text".Encode(""));
        }

        [Theory]
        [InlineData("a.png")]
        [InlineData("a.jpg")]
        [InlineData("a.jpeg")]
        public void ImagesAreNotEncoded(string fileName)
        {
            Assert.False(Obfuscator.EncodingNeeded(fileName));
            Assert.Equal("data", Obfuscator.EncodeIfNeeded("data", fileName));
        }

        [Fact]
        public void OtherFilesAreEncodedWithTheirNameAsKey()
        {
            var encoded = Obfuscator.EncodeIfNeeded("var news = 1;", "news.js");

            Assert.NotEqual("var news = 1;", encoded);
            Assert.Equal("var news = 1;", encoded.Decode("news.js"));
        }
    }
}
