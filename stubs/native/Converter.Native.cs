// Stand-in of the native engine: the converter's reading of a native LIString, which in the stand-in
// holds the managed LIString it was made from (none: null).
namespace Jaltevio.Interop
{
    public partial class Converter
    {
        internal static unsafe global::Jaltevio.System.LIString ToManaged(global::Jaltevio_.System.LIString* unmanagedLIString)
        {
            return NativeStandIn.Read<global::Jaltevio.System.LIString>(unmanagedLIString, "LIString");
        }
    }
}
