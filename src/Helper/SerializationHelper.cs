using System;
using System.Threading.Tasks;

namespace Torrarex.Win10.Utils.Helper {
public static class SerializationHelper {
/// <summary>
/// Converts a byte array to a string.
/// </summary>
/// <param name="bytes">The byte array.</param>
/// <returns>The string.</returns>
public static string GetString(this byte[] bytes) {
// This reverses GetBytes: each pair of bytes becomes one UTF-16 char, with no text encoding
// applied. For example, 4 bytes give 2 chars.
char[] chars = new char[bytes.Length / 2];
System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);

return new string(chars);
}

/// <summary>
/// Converts a stream to a string.
/// </summary>
/// <param name="stream">The stream.</param>
/// <returns>The string.</returns>
public static async Task<string> GetStringAsync(this System.IO.Stream stream) {
var allBytes = await stream.GetByteArrayAsync();
// Unlike GetString, this decodes the bytes as UTF-8.
return System.Text.Encoding.UTF8.GetString(allBytes, 0, allBytes.Length);
}

/// <summary>
/// Reads a stream for a resource given a function that returns a stream.
/// </summary>
/// <param name="getStream">A function returning a stream.</param>
/// <returns>Returns a string.</returns>
public static async Task<string> ReadStream(Func<Task<System.IO.Stream>> getStream) {
// The stream returned by getStream is disposed here along with the reader, so callers must not
// reuse it.
using (var stream = await getStream()) {
using (var reader = new System.IO.StreamReader(stream)) {
return await reader.ReadToEndAsync();
}
}
}

/// <summary>
/// Reads a stream for a resource given a function that returns a stream.
/// </summary>
/// <param name="getStream">A function returning a stream.</param>
/// <returns>Returns a string.</returns>
public static string ReadStreamSync(Func<System.IO.Stream> getStream) {
using (var stream = getStream()) {
using (var reader = new System.IO.StreamReader(stream)) {
return reader.ReadToEnd();
}
}
}

/// <summary>
/// Writes to a stream for a resource given a function that returns a stream.
/// </summary>
/// <param name="getStream">A function returning a stream.</param>
/// <param name="data">The data string to write to stream.</param>
/// <returns>Returns a task that completes when the data is written.</returns>
public static async Task WriteStream(Func<Task<System.IO.Stream>> getStream, string data) {
// Disposing the writer flushes the buffered data and closes the stream supplied by getStream.
using (var stream = await getStream()) {
using (var writer = new System.IO.StreamWriter(stream)) {
await writer.WriteAsync(data);
}
}
}

/// <summary>
/// Converts a stream to a byte array.
/// </summary>
/// <param name="stream">The stream.</param>
/// <returns>The byte array.</returns>
public static async Task<byte[]> GetByteArrayAsync(this System.IO.Stream stream) {
// The buffer is sized from Length, so the stream must support Length.
var bytes = new byte[(int)stream.Length];
await stream.ReadAtLeastAsync(bytes, (int)stream.Length, false);
return bytes;
}

/// <summary>
/// Converts a string to a byte array.
/// </summary>
/// <param name="str">The string data to convert into a byte array.</param>
/// <returns>Returns a byte array from the string.</returns>
public static byte[] GetBytes(this string str) {
// Two bytes per char, copied raw rather than encoded. For example, "AB" gives 4 bytes. Use
// GetString to reverse it, not Encoding.UTF8.
var bytes = new byte[str.Length * 2];
System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
return bytes;
}

/// <summary>
/// Serializes data into a JSON string.
/// </summary>
/// <param name="data">The data to be serialized into a string.</param>
/// <returns>Returns a serialized string of the data.</returns>
public static async Task<string> SerializeAsync(object data) {
try {
using (var output = new System.IO.MemoryStream()) {
var dataContractJsonSerializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(data.GetType());
dataContractJsonSerializer.WriteObject(output, data);
// The writer leaves the position at the end, so it is rewound before the same buffer is read back
// as text.
output.Position = 0;
using (var reader = new System.IO.StreamReader(output)) {
return await reader.ReadToEndAsync();
}
}
}
catch (Exception) { }
return null;
}

/// <summary>
/// Serializes data into a JSON string.
/// </summary>
/// <param name="data">The data to be serialized into a string.</param>
/// <returns>Returns a serialized string of the data.</returns>
public static string Serialize(object data) {
try {
using (var output = new System.IO.MemoryStream()) {
var dataContractJsonSerializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(data.GetType());
dataContractJsonSerializer.WriteObject(output, data);
output.Position = 0;
using (var reader = new System.IO.StreamReader(output)) {
return reader.ReadToEnd();
}
}
}
catch (Exception) { }
return null;
}

/// <summary>
/// Converts a string to a specified type.
/// </summary>
/// <typeparam name="T">The type data to deserialize the data param.</typeparam>
/// <param name="data">The data to convert.</param>
/// <returns>Returns the string serialized into an object.</returns>
static public T Deserialize<T>(string data) {
try {
// The string's raw UTF-16 code units are copied byte for byte, so the stream holds UTF-16
// little-endian JSON, which DataContractJsonSerializer recognises. For example, "{}" becomes 4
// bytes.
var bytes = new byte[data.Length * 2];
System.Buffer.BlockCopy(data.ToCharArray(), 0, bytes, 0, bytes.Length);
using (var memoryStream = new System.IO.MemoryStream(bytes)) {
return (T)DeserializeInternal(memoryStream, typeof(T));
}
}
catch (Exception) { }
return default(T);
}

/// <summary>
/// Converts a string to a specified type.
/// </summary>
/// <param name="data">The data to convert.</param>
/// <param name="dataType">Serialize to the specified type.</param>
/// <returns>Returns the string serialized into an object.</returns>
static public object Deserialize(string data, System.Type dataType) {
try {
var bytes = new byte[data.Length * 2];
System.Buffer.BlockCopy(data.ToCharArray(), 0, bytes, 0, bytes.Length);
using (var memoryStream = new System.IO.MemoryStream(bytes)) {
return DeserializeInternal(memoryStream, dataType);
}
}
catch (Exception) { }
return null;
}

/// <summary>
/// Converts a data stream to a specified type.
/// </summary>
/// <typeparam name="T">The type data to deserialize the stream.</typeparam>
/// <param name="stream">The stream to convert.</param>
/// <returns>Returns the string serialized into an object.</returns>
static public T Deserialize<T>(System.IO.Stream stream) {
try {
return (T)DeserializeInternal(stream, typeof(T));
}
catch (Exception) { }
return default(T);
}

/// <summary>
/// Deserializes an object of the specified type.
/// </summary>
/// <typeparam name="T">The type data to deserialize the stream.</typeparam>
/// <param name="data">The string data to deserialize.</param>
/// <returns>The deserialized object.</returns>
static public Task<T> DeserializeAsync<T>(string data) {
// This treats the string as UTF-8, whereas Deserialize(string) copies raw UTF-16 bytes.
return DeserializeAsync<T>(new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(data)));
}

/// <summary>
/// Deserializes an object of the specified type.
/// </summary>
/// <typeparam name="T">The type data to deserialize the stream.</typeparam>
/// <param name="dataStream">The stream data to deserialize.</param>
/// <returns>The deserialized object.</returns>
static public async Task<T> DeserializeAsync<T>(System.IO.Stream dataStream) {
return await DeserializeAsync<T>(dataStream, null);
}

/// <summary>
/// Deserializes an object of the specified type.
/// </summary>
/// <typeparam name="T">The type data to deserialize the stream.</typeparam>
/// <param name="dataStream">The stream data to deserialize.</param>
/// <param name="key">The encryption key to be used to decrypt the data.</param>
/// <returns>The deserialized object.</returns>
static public async Task<T> DeserializeAsync<T>(System.IO.Stream dataStream, string key) {
var result = default(T);

// The work runs on the thread pool and result is assigned inside the lambda; awaiting the task
// before returning is what makes that assignment visible to the caller.
await System.Threading.Tasks.Task.Run(async () => {
var data = new byte[dataStream.Length];
await dataStream.ReadAtLeastAsync(data, (int)dataStream.Length, false);
var dataString = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
// A null or empty key means the text is parsed as-is; otherwise the UTF-8 text is decoded with the
// key first and the result is re-encoded as UTF-8.
var buffer = System.Text.Encoding.UTF8.GetBytes(string.IsNullOrEmpty(key) ? dataString : Torrarex.Win10.Utils.Cryptography.Obfuscator.Decode(dataString, key));

using (var memoryStream = new System.IO.MemoryStream(buffer)) {
using (var reader = new System.IO.StreamReader(memoryStream)) {
var stringData = await reader.ReadToEndAsync();
// Unlike the other Deserialize overloads, this path uses Newtonsoft.Json and lets exceptions reach
// the caller instead of returning default.
result = (T)Newtonsoft.Json.JsonConvert.DeserializeObject(stringData, typeof(T));
}
}
});
return result;
}

#region private methods
/// <summary>
/// A new serializer is built for each call, bound to the requested type.
/// </summary>
static private object DeserializeInternal(System.IO.Stream stream, System.Type dataType) {
var dataContractJsonSerializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(dataType);
return dataContractJsonSerializer.ReadObject(stream);
}
#endregion
}
}
