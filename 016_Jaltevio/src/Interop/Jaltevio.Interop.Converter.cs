/*
 * Maps type names to native conversion routines and guards that work with one process-wide lock.
 * The static constructor creates the lock and the name-keyed tables, then calls Initialize.
 * OnAssemblyLoad passes each newly loaded assembly to ScanAssembly. The two Register overloads
 * fill the tables with raw function pointers: one is keyed by an unmanaged type name, the other by
 * a managed type's full name. ScopedLock holds the shared lock for the span of a using block, and
 * UnmanagedTypes builds the native type table the first time it is asked for.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace Jaltevio.Interop;

public partial class Converter
{
    /// <summary>
    /// Holds a raw function pointer that turns a native cell into a managed object; a function
    /// pointer type cannot be a generic argument, so this class wrapper is what lets it be stored
    /// as a dictionary value.
    /// </summary>
    private class ToManagedFunction
    {
        internal unsafe delegate*<Jaltevio_.System.Template.NativeCell01*, object> m_function;

        public unsafe ToManagedFunction(delegate*<Jaltevio_.System.Template.NativeCell01*, object> function)
        {
            m_function = function;
        }
    }

    private class ToUnmanagedFunction
    {
        internal unsafe delegate*<object, Jaltevio_.Interop.IProxy*> m_function;

        public unsafe ToUnmanagedFunction(delegate*<object, Jaltevio_.Interop.IProxy*> function)
        {
            m_function = function;
        }
    }

    /// <summary>
    /// The fileName and line arguments are not used; the constructor blocks until the shared m_lock
    /// is held, and Dispose must run on the same thread to release it, as Monitor requires.
    /// </summary>
    public class ScopedLock : IDisposable
    {
        public unsafe ScopedLock(sbyte* fileName, int line)
        {
            if (!Monitor.TryEnter(m_lock))
            {
                Monitor.Enter(m_lock);
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Monitor.Exit(Converter.m_lock);
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }

    private static bool m_initialized;

    private static string[] m_discardedAssemblies;

    private unsafe static NativeLayouts.UnmanagedTypeTable* m_unmanagedTypes;

    private static object m_lock;

    private static Dictionary<string, ToManagedFunction> m_toManagedDictionary;

    private static Dictionary<string, ToUnmanagedFunction> m_toUnmanagedDictionary;

    private static Dictionary<string, AnyToObjectConversionFunction> m_toObjectConversionDictionary;

    private static Dictionary<string, ObjectToAnyConversionFunction> m_toAnyConversionDictionary;

    private static Dictionary<string, string> m_managedTypes;

    private unsafe static NativeLayouts.UnmanagedTypeTable* UnmanagedTypes()
    {
        if (m_unmanagedTypes == null)
        {
            // Allocates 64 bytes of native memory and builds the table in place with Module1.btrw;
            // if that call throws, constructed stays false and the finally block frees the block.
            NativeLayouts.UnmanagedTypeTable* ptr = (NativeLayouts.UnmanagedTypeTable*)Module1.@new(64uL);
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    m_unmanagedTypes = Module1.btrw(ptr);
                    constructed = true;
                }
                else
                {
                    m_unmanagedTypes = null;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(ptr, 64uL);
                }
            }
        }
        return m_unmanagedTypes;
    }

    public unsafe static void Register(string unmanagedTypeName, IntPtr toManagedFunction)
    {
        bool expected = true;
        // Removes every occurrence of "class ", so for example "class Foo" and "Foo" share one
        // key; a later registration for the same key replaces the earlier entry.
        unmanagedTypeName = unmanagedTypeName.Replace("class ", "");
        ToManagedFunction entry = new ToManagedFunction((delegate*<Jaltevio_.System.Template.NativeCell01*, object>)toManagedFunction.ToPointer());
        if (m_toManagedDictionary.ContainsKey(unmanagedTypeName) == expected)
        {
            m_toManagedDictionary[unmanagedTypeName] = entry;
        }
        else
        {
            m_toManagedDictionary.Add(unmanagedTypeName, entry);
        }
    }

    public unsafe static void Register(Type managedType, IntPtr toUnmanagedFunction)
    {
        bool expected = true;
        ToUnmanagedFunction entry = new ToUnmanagedFunction((delegate*<object, Jaltevio_.Interop.IProxy*>)toUnmanagedFunction.ToPointer());
        string fullName = managedType.FullName;
        if (m_toUnmanagedDictionary.ContainsKey(fullName) == expected)
        {
            m_toUnmanagedDictionary[fullName] = entry;
        }
        else
        {
            m_toUnmanagedDictionary.Add(fullName, entry);
        }
    }

    internal unsafe static Type ToManaged(Jaltevio_.System.Type* unmanagedType)
    {
        return cerl(unmanagedType);
    }

    static unsafe Converter()
    {
        // The fields are set before Initialize runs, so the lock and every dictionary exist by the
        // time it is called.
        m_initialized = false;
        m_unmanagedTypes = null;
        m_lock = new object();
        m_toManagedDictionary = new Dictionary<string, ToManagedFunction>();
        m_toUnmanagedDictionary = new Dictionary<string, ToUnmanagedFunction>();
        m_toObjectConversionDictionary = new Dictionary<string, AnyToObjectConversionFunction>();
        m_toAnyConversionDictionary = new Dictionary<string, ObjectToAnyConversionFunction>();
        m_managedTypes = new Dictionary<string, string>();
        Initialize();
    }

    public static void OnAssemblyLoad(object sender, AssemblyLoadEventArgs e)
    {
        ScanAssembly(e.LoadedAssembly);
    }
}
