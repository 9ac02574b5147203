/*
 * Defines one manifest entry as six values in fixed serialization order.
 */
using System.Runtime.Serialization;

namespace Torrarex.Win10.Utils.Manifest
{
    /// <summary>
    /// Unlike groups, items do not derive from the notifying base, so edits raise no event.
    /// </summary>
    [DataContract]
    public class ManifestItem
    {
        [DataMember(Order = 0)]
        public int Id { get; set; }

        [DataMember(Order = 1)]
        public string Key { get; set; }

        [DataMember(Order = 2)]
        public string Path { get; set; }

        [DataMember(Order = 3)]
        public bool Compressed { get; set; }

        [DataMember(Order = 4)]
        public bool Encrypted { get; set; }

        [DataMember(Order = 5)]
        public int Version { get; set; }
    }
}
