/*
 * Models a manifest of remote resources as a two-level tree: a Manifest holds ManifestGroup
 * entries, and each group holds ManifestItem entries with a key, a URL path, compression and
 * encryption flags and a version. All three types are data contracts, and their DataMember Order
 * values fix the sequence in which members are serialized. Manifest and ManifestGroup raise
 * PropertyChanged through NotifyPropertyChangedBase only when their whole collection is replaced.
 * CreateDemo2 builds a filled sample tree in memory.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Torrarex.Win10.Utils.Manifest
{
    /// <summary>
    /// Root of the tree; only members marked DataMember are serialized, so the inherited
    /// PropertyChanged event never becomes part of the payload.
    /// </summary>
    [DataContract]
    public class Manifest : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Returns a new sample manifest with five groups holding one, two, three, one and four
        /// items, eleven items in all. Each call allocates a fresh tree, so callers may change the
        /// result without affecting later calls.
        /// </summary>
        public static Manifest CreateDemo2()
        {
            return new Manifest
            {
               Settings = new ObservableCollection<ManifestGroup>
                {
                    new ManifestGroup
                    {
                        // Group Ids run 101 to 105 and are distinct across the manifest; the Group
                        // string is a separate text label.
                        Id = 101,
                        Group = "News",
                        Items = new ObservableCollection<ManifestItem>
                        {
                            new ManifestItem
                            {
                                // Item Ids restart at 101 inside every group, so an item Id is
                                // unique only together with its group, and the Key "Default"
                                // appears in two groups.
                                Id = 101,
                                Key = "Default",
                                Path = "http://cdn-qa.example/MS/TestCDN/Solitaire/news.js/12/news.js",
                                Compressed = false,
                                Encrypted = false,
                                Version = 12
                            }
                        }
                    },
                    new ManifestGroup
                    {
                        Id = 102,
                        Group = "Advertisement",
                        Items = new ObservableCollection<ManifestItem>
                        {
                            new ManifestItem
                            {
                                Id = 101,
                                Key = "PuzzleMode",
                                Path = "http://cdn-qa.example/MS/TestCDN/Solitaire/PuzzleMode_AdDefault.js/2/PuzzleMode_AdDefault.js",
                                Compressed = false,
                                Encrypted = false,
                                Version = 2
                            },
                            new ManifestItem
                            {
                                Id = 102,
                                Key = "StarClub",
                                Path = "http://cdn-qa.example/MS/TestCDN/Solitaire/StarClub_AdDefault.js/4/StarClub_AdDefault.js",
                                Compressed = false,
                                Encrypted = false,
                                Version = 4
                            }
                        }
                    },
                    new ManifestGroup
                    {
                        Id = 103,
                        Group = "StarClub",
                        Items = new ObservableCollection<ManifestItem>
                        {
                            new ManifestItem
                            {
                                // Items in this group point to .zip archives and are flagged
                                // Compressed; Encrypted is false for every item in the sample, so
                                // it contains no encrypted entry.
                                Id = 101,
                                Key = "Worlds",
                                Path= "http://cdn-qa.example/MS/TestCDN/Solitaire/Worlds.zip/63/Worlds.zip",
                                Compressed = true,
                                Encrypted = false,
                                Version = 63
                            },
                            new ManifestItem
                            {
                                Id = 102,
                                Key = "world20133622023620",
                                Path= "http://cdn-qa.example/MS/TestCDN/Solitaire/world20133622023620.zip/19/world20133622023620.zip",
                                Compressed = true,
                                Encrypted = false,
                                Version = 15
                            },
                            new ManifestItem
                            {
                                Id = 103,
                                Key = "world20131203051230",
                                Path= "http://cdn-qa.example/MS/TestCDN/Solitaire/world300.zip/15/world20131203051230.zip",
                                Compressed = true,
                                Encrypted = false,
                                Version = 15
                            }
                        }
                    },
                    new ManifestGroup
                    {
                        Id = 104,
                        Group = "OtherGames",
                        Items = new ObservableCollection<ManifestItem>
                        {
                            new ManifestItem
                            {
                                Id = 101,
                                Key = "Default",
                                Path = "http://OtherGames.com/OtherGames.zip",
                                Compressed = true,
                                Encrypted = false,
                                Version = 1
                            }
                        }
                    },
                    new ManifestGroup
                    {
                        Id = 105,
                        Group = "DailyChallenge",
                        Items = new ObservableCollection<ManifestItem>
                        {
                            new ManifestItem
                            {
                                // These .js items are marked Compressed while the .js items in
                                // earlier groups are not, so the flag is set per item and cannot
                                // be inferred from the file extension.
                                Id = 101,
                                Key = "MonthChallenges0115",
                                Path = "http://cdn-qa.example/MS/TestCDN/Solitaire/MonthChallenges0115.js/1/MonthChallenges0115.js",
                                Compressed = true,
                                Encrypted = false,
                                Version = 1
                            },
                            new ManifestItem
                            {
                                Id = 102,
                                Key = "MonthChallenges0215",
                                Path = "http://cdn-qa.example/MS/TestCDN/Solitaire/MonthChallenges0215.js/1/MonthChallenges0215.js",
                                Compressed = true,
                                Encrypted = false,
                                Version = 1
                            },
                            new ManifestItem
                            {
                                Id = 103,
                                Key = "MonthChallengeSettings0115",
                                Path = "http://cdn-qa.example/MS/TestCDN/Solitaire/MonthChallengeSettings0115.js/1/MonthChallengeSettings0115.js",
                                Compressed = true,
                                Encrypted = false,
                                Version = 1
                            },
                            new ManifestItem
                            {
                                Id = 104,
                                Key = "MonthChallengeSettings0215",
                                Path = "http://cdn-qa.example/MS/TestCDN/Solitaire/MonthChallengeSettings0215.js/1/MonthChallengeSettings0215.js",
                                Compressed = true,
                                Encrypted = false,
                                Version = 1
                            }
                        }
                    }
                }
            };
        }
        /// <summary>
        /// Null on a freshly constructed Manifest, so readers of Settings must handle null unless
        /// it was assigned.
        /// </summary>
        private ObservableCollection<ManifestGroup> _settings;
        /// <summary>
        /// Order = 0 makes Settings serialize before Version; the serializer goes through this
        /// property, so deserialization also runs the setter.
        /// </summary>
        [DataMember(Order = 0)]
        public ObservableCollection<ManifestGroup> Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                // CallerMemberName supplies "Settings". The event fires when the collection is
                // replaced, even by the same instance; adding or removing groups raises the
                // collection's own CollectionChanged instead.
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Serialized after Settings; CreateDemo2 leaves it unset, so the sample reports 0, and
        /// unlike Settings its changes raise no notification.
        /// </summary>
        [DataMember(Order = 1)]
        public int Version { get; set; }
    }
}
