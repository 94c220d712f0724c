// Stand-in of the native engine: the memory and the values that its entry points allocate, free,
// hold and hand back. There is no engine behind it: what a setter is given, the matching getter
// hands back; a native object is a zeroed block of its size.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal static unsafe class NativeStandIn
{
    private static readonly object s_lock = new object();
    private static readonly Dictionary<KeyValuePair<IntPtr, string>, object> s_values = new Dictionary<KeyValuePair<IntPtr, string>, object>();
    private static readonly Dictionary<KeyValuePair<IntPtr, string>, IntPtr> s_parts = new Dictionary<KeyValuePair<IntPtr, string>, IntPtr>();
    private static readonly HashSet<IntPtr> s_blocks = new HashSet<IntPtr>();

    /// <summary>A zeroed block of native memory (never less than one byte).</summary>
    internal static void* Allocate(ulong size)
    {
        int n = size == 0 ? 1 : checked((int)size);
        IntPtr p = Marshal.AllocHGlobal(n);
        byte* b = (byte*)p;
        for (int i = 0; i < n; i++)
        {
            b[i] = 0;
        }
        lock (s_lock)
        {
            s_blocks.Add(p);
        }
        return (void*)p;
    }

    /// <summary>Frees a block that Allocate made and nothing freed yet; any other pointer is left alone.</summary>
    internal static void Free(void* pointer)
    {
        lock (s_lock)
        {
            if (!s_blocks.Remove((IntPtr)pointer))
            {
                return;
            }
            Forget((IntPtr)pointer);
        }
        Marshal.FreeHGlobal((IntPtr)pointer);
    }

    /// <summary>What the native object at owner was given under slot, converted to T.</summary>
    internal static T Read<T>(void* owner, string slot)
    {
        object value;
        lock (s_lock)
        {
            if (!s_values.TryGetValue(new KeyValuePair<IntPtr, string>((IntPtr)owner, slot), out value))
            {
                return default(T);
            }
        }
        return Convert<T>(value);
    }

    internal static void* ReadPointer(void* owner, string slot)
    {
        object value;
        lock (s_lock)
        {
            if (!s_values.TryGetValue(new KeyValuePair<IntPtr, string>((IntPtr)owner, slot), out value))
            {
                return null;
            }
        }
        return value is IntPtr ? (void*)(IntPtr)value : null;
    }

    internal static void Write(void* owner, string slot, object value)
    {
        lock (s_lock)
        {
            s_values[new KeyValuePair<IntPtr, string>((IntPtr)owner, slot)] = value;
        }
    }

    internal static void WritePointer(void* owner, string slot, void* value)
    {
        Write(owner, slot, (IntPtr)value);
    }

    /// <summary>The part of a native object reached through one entry point: made once, then the same block.</summary>
    internal static void* Part(void* owner, string slot, ulong size)
    {
        var key = new KeyValuePair<IntPtr, string>((IntPtr)owner, slot);
        lock (s_lock)
        {
            IntPtr part;
            if (!s_parts.TryGetValue(key, out part))
            {
                part = (IntPtr)Allocate(size);
                s_blocks.Remove(part);
                s_parts[key] = part;
            }
            return (void*)part;
        }
    }

    /// <summary>What the native object owns under slot (its command collection, say): made once, then the same.</summary>
    internal static T Own<T>(void* owner, string slot) where T : class, new()
    {
        var key = new KeyValuePair<IntPtr, string>((IntPtr)owner, slot);
        lock (s_lock)
        {
            object value;
            if (!s_values.TryGetValue(key, out value))
            {
                s_values[key] = value = new T();
            }
            return (T)value;
        }
    }

    /// <summary>The first argument of type T among those given, or T's default.</summary>
    internal static T HandBack<T>(params object[] given)
    {
        foreach (object o in given)
        {
            if (o is T)
            {
                return (T)o;
            }
        }
        return default(T);
    }

    private static void Forget(IntPtr owner)
    {
        var stale = new List<KeyValuePair<IntPtr, string>>();
        foreach (var key in s_values.Keys)
        {
            if (key.Key == owner)
            {
                stale.Add(key);
            }
        }
        foreach (var key in stale)
        {
            s_values.Remove(key);
        }
        stale.Clear();
        foreach (var entry in s_parts)
        {
            if (entry.Key.Key == owner)
            {
                stale.Add(entry.Key);
            }
        }
        foreach (var key in stale)
        {
            Marshal.FreeHGlobal(s_parts[key]);
            s_parts.Remove(key);
        }
    }

    private static T Convert<T>(object value)
    {
        if (value == null)
        {
            return default(T);
        }
        if (value is T)
        {
            return (T)value;
        }
        Type target = typeof(T);
        if (target.IsEnum)
        {
            return (T)Enum.ToObject(target, value);
        }
        if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
        {
            return (T)System.Convert.ChangeType(value, target);
        }
        return default(T);
    }
}
