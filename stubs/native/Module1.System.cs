// Stand-in of the native engine: entry points of the core's System and Interop wrappers that the
// generated stand-in lacks. They hold what they are given and hand back the engine's parts; no
// check is made (a license handed over opens nothing) and no result is computed.
internal static unsafe partial class Module1
{
    /// <summary>Hands the engine a new license text (Library.License's setter).</summary>
    internal static void SetLicenseString(void* libraryProperties, string license)
    {
        NativeStandIn.Write(libraryProperties, "SetLicenseString", license);
    }

    /// <summary>The name of a native type (the engine's RTTI name); the stand-in's types are unnamed.</summary>
    internal static sbyte* GetTypeName(global::Jaltevio_.System.Type* type)
    {
        return (sbyte*)NativeStandIn.Part(type, "GetTypeName", 1);
    }
}

internal static unsafe partial class Module1
{
    /// <summary>A native proxy for a managed contour finder (its function pointer is registered with
    /// the converter, so its parameter keeps the managed type); the proxy holds the finder.</summary>
    internal static global::Jaltevio_.Interop.IProxy* ayso(global::Jaltevio.Geometry.TwoD.IContourFinder a0)
    {
        void* block = NativeStandIn.Allocate((ulong)sizeof(global::Jaltevio_.Interop.IProxy));
        NativeStandIn.Write(block, "managed", a0);
        return (global::Jaltevio_.Interop.IProxy*)block;
    }
}
