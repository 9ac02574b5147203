/*
 * Defines one named group of manifest items, serialized as Id, Group, then Items.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Torrarex.Win10.Utils.Manifest
{
    [DataContract]
    public class ManifestGroup : NotifyPropertyChangedBase
    {
        [DataMember(Order = 0)]
        public int Id { get; set; }

        [DataMember(Order = 1)]
        public string Group { get; set; }

        private ObservableCollection<ManifestItem> _items;
        [DataMember(Order = 2)]
        public ObservableCollection<ManifestItem> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                // Fires for "Items" only when the collection is replaced; changes inside it raise
                // no event here.
                RaisePropertyChanged();
            }
        }
    }
}
