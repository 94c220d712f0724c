/*
 * Holds device controls keyed by LIString and is cloneable. It looks controls up by int position
 * or by string, and Add and Remove take the control itself.
 */
using System;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
    public interface IDeviceControlDictionary : IDictionary<LIString, IDeviceControl>, Jaltevio.System.Collections.ICloneable
    {
        new IDeviceControl this[global::System.Int32 index] { get; }

        IDeviceControl this[global::System.String name] { get; }

        void Add(IDeviceControl value);

        void Remove(IDeviceControl value);
    }
}
