/*
 * Exercises SerializationHelper and its stream and byte extensions against the demo manifest. Json
 * is serialized once and serves both as the expected text and as input. AssertDemo spot-checks the
 * item counts and one item of the third group. ChunkedStream makes readers cope with short reads.
 * The synchronous Deserialize overloads are expected to give null on text that is not JSON, while
 * DeserializeAsync passes the JsonException on.
 */
namespace Torrarex.Win10.Utils.Tests
{
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using Newtonsoft.Json;
    using Torrarex.Win10.Utils.Cryptography;
    using Torrarex.Win10.Utils.Helper;
    using Torrarex.Win10.Utils.Manifest;
    using Xunit;

    public class SerializationHelperTests
    {
        /// <summary>
        /// Built once and later compared with the SerializeAsync output, so both paths must produce
        /// identical text for the same manifest.
        /// </summary>
        private static readonly string Json = SerializationHelper.Serialize(Manifest.CreateDemo2());

        private static MemoryStream Utf8(string text) => new MemoryStream(Encoding.UTF8.GetBytes(text));

        // Hands out at most three bytes per read, as a network or file stream may.
        private class ChunkedStream : MemoryStream
        {
            public ChunkedStream(string text) : base(Encoding.UTF8.GetBytes(text)) { }

            public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, System.Math.Min(count, 3));
        }

        private static void AssertDemo(Manifest manifest)
        {
            // Item counts per group in demo order, eleven items in all.
            Assert.Equal(new[] { 1, 2, 3, 1, 4 }, manifest.Settings.Select(g => g.Items.Count));
            Assert.Equal("News", manifest.Settings[0].Group);
            Assert.Equal("Worlds", manifest.Settings[2].Items[0].Key);
            Assert.True(manifest.Settings[2].Items[0].Compressed);
            Assert.Equal(63, manifest.Settings[2].Items[0].Version);
        }

        [Fact]
        public void BytesAreRawUtf16()
        {
            // Two bytes per char, so "AB" gives four, where UTF-8 would give two.
            Assert.Equal(4, "AB".GetBytes().Length);
            Assert.Equal("Grüße €", "Grüße €".GetBytes().GetString());
        }

        [Fact]
        public async Task StreamsAreReadAndWritten()
        {
            Assert.Equal("Grüße", await Utf8("Grüße").GetStringAsync());
            // "Grüße" is seven UTF-8 bytes, read as G r 0xC3, then 0xBC 0xC3 0x9F, then e, so ü
            // and ß are split across reads and only come out right if all bytes are joined before
            // decoding.
            Assert.Equal("Grüße", await new ChunkedStream("Grüße").GetStringAsync());
            Assert.Equal("text", await SerializationHelper.ReadStream(() => Task.FromResult<Stream>(Utf8("text"))));
            Assert.Equal("text", SerializationHelper.ReadStreamSync(() => Utf8("text")));

            var target = new MemoryStream();
            await SerializationHelper.WriteStream(() => Task.FromResult<Stream>(target), "written");
            Assert.Equal("written", Encoding.UTF8.GetString(target.ToArray()));
        }

        [Fact]
        public async Task SerializeWritesTheContractOrder()
        {
            // The property order is fixed: Settings must come before Version in the output.
            Assert.True(Json.IndexOf("\"Settings\"") < Json.IndexOf("\"Version\""));
            Assert.Equal(Json, await SerializationHelper.SerializeAsync(Manifest.CreateDemo2()));
            Assert.Null(SerializationHelper.Serialize(null));
        }

        [Fact]
        public void DeserializeReadsDataContractJson()
        {
            AssertDemo(SerializationHelper.Deserialize<Manifest>(Json));
            AssertDemo((Manifest)SerializationHelper.Deserialize(Json, typeof(Manifest)));
            AssertDemo(SerializationHelper.Deserialize<Manifest>(Utf8(Json)));
        }

        [Fact]
        public void DeserializeGivesNullForInputThatIsNotJson()
        {
            Assert.Null(SerializationHelper.Deserialize<Manifest>("not json"));
            Assert.Null(SerializationHelper.Deserialize("not json", typeof(Manifest)));
            Assert.Null(SerializationHelper.Deserialize<Manifest>(Utf8("not json")));
        }

        [Fact]
        public async Task DeserializeAsyncReadsPlainAndObfuscatedJson()
        {
            AssertDemo(await SerializationHelper.DeserializeAsync<Manifest>(Json));
            // The stream holds text encoded with the key "manifest.json", and passing that same
            // key lets DeserializeAsync decode it before parsing, as the example program does.
            AssertDemo(await SerializationHelper.DeserializeAsync<Manifest>(Utf8(Json.Encode("manifest.json")), "manifest.json"));
            AssertDemo(await SerializationHelper.DeserializeAsync<Manifest>(new ChunkedStream(Json)));
        }

        [Fact]
        public async Task DeserializeAsyncLetsErrorsReachTheCaller()
        {
            // Truncated JSON; ThrowsAnyAsync also accepts any type derived from JsonException.
            await Assert.ThrowsAnyAsync<JsonException>(() => SerializationHelper.DeserializeAsync<Manifest>("{\"Settings\":["));
        }
    }
}
