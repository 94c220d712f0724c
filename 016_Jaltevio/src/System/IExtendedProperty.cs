/*
 * Describes a named property holding an Object value. It has read-only and typed flags,
 * ExtendedPropertyFeaturesEnum features, allowed values as pairs of a value and an LIString, and
 * an UpdateValue event.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
    public interface IExtendedProperty
    {
        LIString Name { get; }

        global::System.Object Value { get; set; }

        /// <summary>
        /// Sets the value; the second form also gives the property its features.
        /// </summary>
        void SetValue(global::System.Object value);
        void SetValue(global::System.Object value, ExtendedPropertyFeaturesEnum features);

        global::System.Boolean IsReadOnly { [return: MarshalAs(UnmanagedType.U1)] get; }

        global::System.Boolean IsTyped { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Features can be set here directly as well as through the two-argument SetValue.
        /// </summary>
        ExtendedPropertyFeaturesEnum ExtendedPropertyFeatures { get; set; }

        Pair<global::System.Object, LIString>[] AllowedValues { get; set; }

        event EventHandler UpdateValue;
    }
}
