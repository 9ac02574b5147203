// Stand-in for the Windows Runtime enum Windows.Security.Cryptography.BinaryStringEncoding, which
// Linux lacks: only the member that the library uses.
namespace Windows.Security.Cryptography
{
    public enum BinaryStringEncoding
    {
        Utf8
    }
}
