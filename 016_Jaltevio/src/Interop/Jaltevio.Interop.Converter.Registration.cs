using System;
using System.Reflection;

namespace Jaltevio.Interop;

/// <summary>
/// A native function converting a native value (Any) to a managed object, kept by the
/// converter under the unmanaged type name.
/// </summary>
internal class AnyToObjectConversionFunction
{
    internal IntPtr m_function;

    public AnyToObjectConversionFunction(IntPtr function)
    {
        m_function = function;
    }
}

/// <summary>
/// A native function converting a managed object to a native value (Any), kept by the converter
/// under the managed type name.
/// </summary>
internal class ObjectToAnyConversionFunction
{
    internal IntPtr m_function;

    public ObjectToAnyConversionFunction(IntPtr function)
    {
        m_function = function;
    }
}

public partial class Converter
{
    /// <summary>
    /// Registers the conversions of a value type between its native and managed names; a later
    /// registration of a name replaces the earlier one.
    /// </summary>
    public static void Register(string unmanagedTypeName, string managedTypeName, IntPtr toManagedFunction, IntPtr toUnmanagedFunction)
    {
        unmanagedTypeName = unmanagedTypeName.Replace("class ", "");
        m_toObjectConversionDictionary[unmanagedTypeName] = new AnyToObjectConversionFunction(toManagedFunction);
        m_toAnyConversionDictionary[managedTypeName] = new ObjectToAnyConversionFunction(toUnmanagedFunction);
        m_managedTypes[unmanagedTypeName] = managedTypeName;
    }

    /// <summary>
    /// The managed type of a native type: the managed type registered for the native type's name
    /// (without its "class " prefix), or the type of that name; null for a null or unknown type.
    /// </summary>
    /// <summary>The managed object of an untyped engine value, or null when it has none. The engine
    /// hands a value back as it was given it, so a managed value is its own object.</summary>
    internal static object UntypedToManagedOrNull(object value, object conversionType)
    {
        return value;
    }

    internal static unsafe Type cerl(Jaltevio_.System.Type* unmanagedType)
    {
        if (unmanagedType == null)
        {
            return null;
        }
        string unmanagedTypeName = new string(Module1.GetTypeName(unmanagedType)).Replace("class ", "");
        if (unmanagedTypeName.Length == 0)
        {
            return null;
        }
        string managedTypeName;
        if (!m_managedTypes.TryGetValue(unmanagedTypeName, out managedTypeName))
        {
            managedTypeName = unmanagedTypeName.Replace("::", ".");
        }
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            Type type = assembly.GetType(managedTypeName);
            if (type != null)
            {
                return type;
            }
        }
        return null;
    }

    /// <summary>
    /// Scans the assemblies already loaded; those loaded later are scanned through OnAssemblyLoad.
    /// </summary>
    private static void Initialize()
    {
        if (m_initialized)
        {
            return;
        }
        m_initialized = true;
        m_discardedAssemblies = new string[] { "mscorlib", "System", "Microsoft", "Mono", "xunit" };
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            ScanAssembly(assembly);
        }
    }

    /// <summary>
    /// Creates each conversion registration of the assembly: the registration's constructor and its
    /// static Register method (when it has one) record the conversions, and the managed
    /// implementation of each registered interface is noted by the interface's full name.
    /// </summary>
    private static void ScanAssembly(Assembly assembly)
    {
        string name = assembly.GetName().Name;
        foreach (string discarded in m_discardedAssemblies)
        {
            if (name == discarded || name.StartsWith(discarded + "."))
            {
                return;
            }
        }
        Type[] types;
        try
        {
            types = assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException exception)
        {
            types = exception.Types;
        }
        lock (m_lock)
        {
            foreach (Type type in types)
            {
                if (type == null || type.IsAbstract || !type.IsSubclassOf(typeof(IConversionRegistration)))
                {
                    continue;
                }
                IConversionRegistration registration = (IConversionRegistration)Activator.CreateInstance(type, true);
                MethodInfo register = type.GetMethod("Register", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, Type.EmptyTypes, null);
                if (register != null)
                {
                    register.Invoke(null, null);
                }
                if (registration.InterfaceType != null && registration.ImplementationType != null)
                {
                    m_managedTypes[registration.InterfaceType.FullName] = registration.ImplementationType.FullName;
                }
                foreach (var alternative in registration.Alternatives)
                {
                    m_managedTypes[alternative.Key.ToString()] = alternative.Value.ToString();
                }
            }
        }
    }
}
