/*
 * Supplies the INotifyPropertyChanged support shared by Manifest and ManifestGroup.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Torrarex.Win10.Utils.Manifest
{
    [DataContract]
    public abstract class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Reads the delegate once and skips the call when nothing is subscribed, so an
            // unsubscribe cannot cause a NullReferenceException.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
