// Stand-in of the native engine: members that 016's Module1.Arrays.cs calls in forms the engine's other
// files do not define (the object vector of another native layout). It does what the project's own
// overloads in Module1.Preview.cs do for their layouts.
using System;
using System.Runtime.InteropServices;

internal static unsafe partial class Module1
{
    /// <summary>The managed objects of a native object vector, each through Converter.ToManaged.</summary>
    internal static object[] ToManagedArray(global::NativeLayouts.agu* unmanagedArray)
    {
        object[] array = new object[GetObjectCount(unmanagedArray)];
        for (long index = array.Length - 1; index >= 0; index--)
        {
            array[index] = global::Jaltevio.Interop.Converter.ToManaged(GetObjectAt(unmanagedArray, (ulong)index));
        }
        return array;
    }

    /// <summary>One inner int vector of Module1.Images.cs's nested converter: the conversion that
    /// Module1.Arrays.cs holds as IntArrayFromNativeArray.</summary>
    internal static int[] ToManagedIntArray(global::NativeLayouts.NativeBlock42* unmanagedArray)
    {
        return IntArrayFromNativeArray(unmanagedArray);
    }
}
