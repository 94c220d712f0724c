/*
 * Declares nine 8-byte value types, each wrapping one private long, with a static Release that
 * forwards a pointer to its own Module1 function. Nothing here reads or writes the long; the
 * structs only give typed pointers for native calls.
 */
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

namespace Jaltevio.System.Template {
/// <summary>
/// Size=0x8 equals the single long field, and sequential layout keeps that field at offset 0, so
/// the type always occupies exactly 8 bytes.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size=0x8 ), NativeCppClass]
internal struct NativeHandle012
{
    /// <summary>
    /// Release does nothing besides passing handle unchanged to Module1.bsol. The other structs
    /// follow the same pattern, each with its own function.
    /// </summary>
    [SpecialName]
    public static unsafe void Release( NativeHandle012* handle )
    {
        Module1.bsol( handle );
    }
    /// <summary>
    /// Never read or written in managed code; it only reserves the 8 bytes.
    /// </summary>
    private long data;
}

[StructLayout( LayoutKind.Sequential, Size=0x8 ), NativeCppClass]
internal struct NativeHandle022
{
    [SpecialName]
    public static unsafe void Release( NativeHandle022* handle )
    {
        Module1.bsoj( handle );
    }
    private long data;
}

[StructLayout( LayoutKind.Sequential, Size=0x8 ), NativeCppClass]
internal struct NativeHandle032
{
    [SpecialName]
    public static unsafe void Release( NativeHandle032* handle )
    {
        Module1.bsor( handle );
    }
    private long data;
}

[StructLayout( LayoutKind.Sequential, Size=0x8 ), NativeCppClass]
internal struct NativeHandle042
{
    [SpecialName]
    public static unsafe void Release( NativeHandle042* handle )
    {
        Module1.bsoh( handle );
    }
    private long data;
}

[StructLayout( LayoutKind.Sequential, Size=0x8 ), NativeCppClass]
internal struct NativeHandle052
{
    [SpecialName]
    public static unsafe void Release( NativeHandle052* handle )
    {
        Module1.bsof( handle );
    }
    private long data;
}

[StructLayout( LayoutKind.Sequential, Size=0x8 ), NativeCppClass]
internal struct NativeHandle062
{
    [SpecialName]
    public static unsafe void Release( NativeHandle062* handle )
    {
        Module1.bsop( handle );
    }
    private long data;
}

[StructLayout( LayoutKind.Sequential, Size=0x8 ), NativeCppClass]
internal struct NativeHandle072
{
    [SpecialName]
    public static unsafe void Release( NativeHandle072* handle )
    {
        Module1.bson( handle );
    }
    private long data;
}

[StructLayout( LayoutKind.Sequential, Size=0x8 ), NativeCppClass]
internal struct NativeHandle082
{
    [SpecialName]
    public static unsafe void Release( NativeHandle082* handle )
    {
        Module1.bsod( handle );
    }
    private long data;
}

[StructLayout( LayoutKind.Sequential, Size=0x8 ), NativeCppClass]
internal struct NativeHandle092
{
    [SpecialName]
    public static unsafe void Release( NativeHandle092* handle )
    {
        Module1.bsob( handle );
    }
    private long data;
}
}
