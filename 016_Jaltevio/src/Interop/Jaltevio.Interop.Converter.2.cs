using System;
using System.Reflection;

namespace Jaltevio.Interop;

public partial class Converter
{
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
