using System;
using System.IO;
using System.Text;
using Torrarex.Win10.Utils.Cryptography;
using Torrarex.Win10.Utils.Helper;
using Torrarex.Win10.Utils.Manifest;

// A content server ships the manifest as JSON, obfuscated with its file name as the key.
var json = SerializationHelper.Serialize(Manifest.CreateDemo2());
var shipped = Obfuscator.EncodeIfNeeded(json, "manifest.json");

// The app reads it back with the same key.
using var stream = new MemoryStream(Encoding.UTF8.GetBytes(shipped));
var manifest = await SerializationHelper.DeserializeAsync<Manifest>(stream, "manifest.json");

foreach (var group in manifest.Settings)
{
    Console.WriteLine($"{group.Id} {group.Group}");
    foreach (var item in group.Items)
    {
        Console.WriteLine($"  {item.Key} version {item.Version} compressed {item.Compressed}");
    }
}
