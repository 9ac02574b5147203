/*
 * Error codes for manifest and resource download, decompression, deserialization and lookup, plus
 * connectivity and update failures.
 */
namespace Torrarex.Win10.Utils.CoreError
{
    public enum CoreError
    {
        Ok = 0,
        /// <summary>
        /// Later members count up from 100, so ManifestDownloadFailed is 101.
        /// </summary>
        InternetConnectionError = 100,
        ManifestDownloadFailed,
        ManifestDecompressionFailed,
        ManifestDeserializationFailed,
        ManifestFileNotFound,
        ManifestResourceGroupNotFound,
        ManifestResourceItemNotFound,
        ResourceDownloadFailed,
        ResourceDecompressionFailed,
        ResourceDeserializationFailed,
        ResourceFileNotFound,
        ResourceFileInvalidData,
        MandatoryUpdateRequired,
    }
}
