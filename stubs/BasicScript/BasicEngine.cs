// Stand-in for the native Basic engine that 006's Module1 and DebuggerView call (its handles, the argument slots of a script call, the debugger window's messages): each argument slot points at its storage, arrays and objects being stored as a handle to the managed value; it runs no script. Its numeric entry points are the C library basic_engine.c.
using System;
using System.Runtime.InteropServices;
using CLROBJECT = System.Object;
using String = System.String;

/// <summary>
/// The engine's handle of a running script thread.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ebHTHREAD__
{
}

/// <summary>
/// The engine's handle of a function prototype being declared.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ebHPROTO__
{
}

/// <summary>
/// The window of the engine's script editor.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct HWND__
{
}

/// <summary>
/// A slot holding a GCHandle as 64 bits.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct GCHandleRef
{
}

/// <summary>
/// An object of the script: the slot of the managed object it stands for.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ManagedObject
{
}

namespace NativeLayouts
{
    /// <summary>
    /// A native string: a pointer to its null-terminated characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct pa
    {
    }
}

internal partial class Module1
{
    /// <summary>
    /// Messages to the editor window. There is no window here, so no message is handled.
    /// </summary>
    internal static unsafe int ebSendAPIA(HWND__* hWnd, uint message, ulong wParam, long lParam)
    {
        return 0;
    }

    internal static unsafe int MoveWindow(HWND__* hWnd, int x, int y, int width, int height, int repaint)
    {
        return hWnd == null ? 0 : 1;
    }

    internal static unsafe int DestroyWindow(HWND__* hWnd)
    {
        return hWnd == null ? 0 : 1;
    }

    internal static unsafe HWND__* SetFocus(HWND__* hWnd)
    {
        return null;
    }

    /// <summary>
    /// Declares a constant of a prototype. No script is compiled here, so it is not kept.
    /// </summary>
    internal static unsafe void ebProtoAddConst(ebHPROTO__* hProto, sbyte* pName, int type, long value, int number)
    {
    }

    // An argument slot lpArgs[nArg] is a GCHandleRef holding the managed value of the argument.

    private static unsafe CLROBJECT ReadSlot(void** lpArgs, int nArg, bool* isEmpty)
    {
        GCHandleRef* slot = (GCHandleRef*) lpArgs[nArg];
        CLROBJECT value = *(long*) slot == 0L ? null : GetObjectFromHandle(slot);
        *isEmpty = value == null;
        return value;
    }

    private static unsafe void WriteSlot(void** lpArgs, int nArg, CLROBJECT value)
    {
        GCHandleRef* slot = (GCHandleRef*) lpArgs[nArg];
        if (*(long*) slot != 0L)
        {
            FreeGCHandle(slot);
        }
        AllocGCHandle(slot, value);
    }

    internal static unsafe CLROBJECT ReadVariant(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadSlot(lpArgs, nArg, isEmpty);
    }

    internal static unsafe CLROBJECT ReadArray(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadSlot(lpArgs, nArg, isEmpty);
    }

    internal static unsafe CLROBJECT ReadDoubleArray(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadSlot(lpArgs, nArg, isEmpty) ?? new double[0];
    }

    internal static unsafe CLROBJECT ReadIntArray(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadSlot(lpArgs, nArg, isEmpty) ?? new int[0];
    }

    internal static unsafe CLROBJECT ReadFloatArray(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadSlot(lpArgs, nArg, isEmpty) ?? new float[0];
    }

    internal static unsafe CLROBJECT ReadShortArray(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadSlot(lpArgs, nArg, isEmpty) ?? new short[0];
    }

    internal static unsafe CLROBJECT ReadLongArray(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadSlot(lpArgs, nArg, isEmpty) ?? new long[0];
    }

    internal static unsafe CLROBJECT ReadBoolArray(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadSlot(lpArgs, nArg, isEmpty) ?? new bool[0];
    }

    internal static unsafe CLROBJECT ReadStringArray(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool* isEmpty)
    {
        return ReadSlot(lpArgs, nArg, isEmpty) ?? new String[0];
    }

    internal static unsafe void WriteObject(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT value)
    {
        WriteSlot(lpArgs, nArg, value);
    }

    internal static unsafe void WriteObjectArray(ebHTHREAD__* hThread, void** lpArgs, int nArg, CLROBJECT value)
    {
        WriteSlot(lpArgs, nArg, value);
    }

    internal static unsafe void WriteDoubleArray(ebHTHREAD__* hThread, void** lpArgs, int nArg, double[] value)
    {
        WriteSlot(lpArgs, nArg, value);
    }

    internal static unsafe void WriteIntArray(ebHTHREAD__* hThread, void** lpArgs, int nArg, int[] value)
    {
        WriteSlot(lpArgs, nArg, value);
    }

    internal static unsafe void WriteShortArray(ebHTHREAD__* hThread, void** lpArgs, int nArg, short[] value)
    {
        WriteSlot(lpArgs, nArg, value);
    }

    internal static unsafe void WriteLongArray(ebHTHREAD__* hThread, void** lpArgs, int nArg, long[] value)
    {
        WriteSlot(lpArgs, nArg, value);
    }

    internal static unsafe void WriteSingleArray(ebHTHREAD__* hThread, void** lpArgs, int nArg, float[] value)
    {
        WriteSlot(lpArgs, nArg, value);
    }

    internal static unsafe void WriteBoolArray(ebHTHREAD__* hThread, void** lpArgs, int nArg, bool[] value)
    {
        WriteSlot(lpArgs, nArg, value);
    }

    internal static unsafe void SetStringArrayArgument(ebHTHREAD__* hThread, void** lpArgs, int nArg, String[] value)
    {
        WriteSlot(lpArgs, nArg, value);
    }
}
