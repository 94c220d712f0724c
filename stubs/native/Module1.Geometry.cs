// Stand-in of the native engine: the Module1 entry points that the 2D shape, 3D axis, structuring element and matrix wrappers call and that no
// other stand-in file defines. Each one hands back what the native object was given; none computes.
internal static unsafe partial class Module1
{
    internal static object ShapeToBitmapShape(void* a0, bool a1)
    {
        return NativeStandIn.Read<object>(a0, a1 ? "BitmapShape.filled" : "BitmapShape");
    }

    internal static object ShapeBitmapAccess(void* a0, object a1)
    {
        return NativeStandIn.Read<object>(a0, "BitmapAccess");
    }

    internal static bool GetIsHole(void* a0, int a1)
    {
        return NativeStandIn.Read<bool>(a0, "IsHole." + a1);
    }

    internal static void SetIsHole(void* a0, int a1, bool a2)
    {
        NativeStandIn.Write(a0, "IsHole." + a1, a2);
    }

    internal static string GetAxisTitle(void* a0)
    {
        return NativeStandIn.Read<string>(a0, "Title");
    }

    internal static void SetAxisTitle(void* a0, string a1)
    {
        NativeStandIn.Write(a0, "Title", a1);
    }
}
