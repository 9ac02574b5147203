/*
 * Checks the manifest model: CreateDemo2 builds five groups in a fixed order and gives a fresh
 * collection on each call, and assigning a whole collection to Manifest.Settings or
 * ManifestGroup.Items raises PropertyChanged with that property's name.
 */
namespace Torrarex.Win10.Utils.Tests
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Torrarex.Win10.Utils.Manifest;
    using Xunit;

    public class ManifestTests
    {
        [Fact]
        public void CreateDemo2GivesANewManifestOfFiveGroups()
        {
            var manifest = Manifest.CreateDemo2();

            Assert.Equal(new[] { "News", "Advertisement", "StarClub", "OtherGames", "DailyChallenge" },
                manifest.Settings.Select(g => g.Group));
            // Two calls must give different Settings collections, so a caller editing one demo
            // manifest leaves any other untouched.
            Assert.NotSame(manifest.Settings, Manifest.CreateDemo2().Settings);
        }

        [Fact]
        public void AssigningSettingsOrItemsRaisesPropertyChanged()
        {
            var names = new List<string>();
            var manifest = new Manifest();
            var group = new ManifestGroup();
            manifest.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            group.PropertyChanged += (s, e) => names.Add(e.PropertyName);

            manifest.Settings = new ObservableCollection<ManifestGroup>();
            group.Items = new ObservableCollection<ManifestItem>();

            // Both handlers write to one list, so the expected order follows the order of the two
            // assignments.
            Assert.Equal(new[] { "Settings", "Items" }, names);
        }
    }
}
