/*
 * Tells whether a manifest entry is a file or a folder.
 */
namespace Torrarex.Win10.Utils.Manifest
{
    public enum ManifestItemType
    {
        File,
        Folder
    }
}
