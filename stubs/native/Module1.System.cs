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
    /// <summary>The arguments of a property change that a native object reports. Module1.9.cs of 016
    /// holds the project's own copy: drop this one when that file compiles.</summary>
    internal static Jaltevio.System.IPropertyChangedEventArgs CreatePropertyChangedEventArgs(string propertyName, object previousValue, object data)
    {
        return new Jaltevio.System.PropertyChangedEventArgs(propertyName, previousValue, data);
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

internal static unsafe partial class Module1
{
    /// <summary>The arguments of a collection event. Module1.9.cs of 016 holds the project's own
    /// copies: drop these when that file compiles.</summary>
    internal static Jaltevio.System.Collections.ICollectionEventArgs CreateCollectionEventArgs(Jaltevio.System.Collections.CollectionEventTypeEnum eventType, long index, object item, object previousItem)
    {
        return new Jaltevio.System.Collections.CollectionEventArgs(eventType, index, item, previousItem);
    }

    internal static Jaltevio.System.Collections.ICollectionEventArgs CreateCollectionEventArgs(Jaltevio.System.Collections.CollectionEventTypeEnum eventType, long index, object item)
    {
        return new Jaltevio.System.Collections.CollectionEventArgs(eventType, index, item);
    }
}

internal static unsafe partial class Module1
{
    // The managed factories below are the ones of Module1.9.cs of 016, which does not compile yet
    // (its native vtables are missing from the stand-in): drop them when that file compiles.

    internal static Jaltevio.System.IPropertyChangedEventArgs CreatePropertyChangedEventArgs(string propertyName, Jaltevio.System.IPropertyChangedEventArgs forwardedArgs, object forwardedArgsSender, object data)
    {
        return new Jaltevio.System.PropertyChangedEventArgs(propertyName, forwardedArgs, forwardedArgsSender, data);
    }

    internal static Jaltevio.System.IPropertyChangingEventArgs CreatePropertyChangingEventArgs(string propertyName, object newValue, object data)
    {
        return new Jaltevio.System.PropertyChangingEventArgs(propertyName, newValue, data);
    }

    internal static Jaltevio.System.IPropertyChangingEventArgs CreatePropertyChangingEventArgs(string propertyName, Jaltevio.System.IPropertyChangingEventArgs forwardedArgs, object forwardedArgsSender, object data)
    {
        return new Jaltevio.System.PropertyChangingEventArgs(propertyName, forwardedArgs, forwardedArgsSender, data);
    }

    internal static Jaltevio.System.IExtendedProperty CreateExtendedProperty(Jaltevio.System.LIString name, object value)
    {
        return new Jaltevio.System.ExtendedProperty(name, value);
    }

    internal static Jaltevio.System.IExtendedProperty CreateExtendedProperty(Jaltevio.System.LIString name, object value, Jaltevio.System.ExtendedPropertyFeaturesEnum features)
    {
        Jaltevio.System.IExtendedProperty extendedProperty = new Jaltevio.System.ExtendedProperty(name, value);
        extendedProperty.ExtendedPropertyFeatures = features;
        return extendedProperty;
    }

    internal static Jaltevio.System.IStringCollection CreateStringCollection()
    {
        return new Jaltevio.System.StringCollection();
    }
}
