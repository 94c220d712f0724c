/*
 * Lists devices and also looks them up by string or LIString name.
 */
using System;
using Jaltevio.System;

namespace Jaltevio.System
{
    public interface IDeviceCollection : global::System.Collections.Generic.IList<IDevice>
    {
        IDevice this[global::System.String name] { get; }

        IDevice this[LIString name] { get; }
    }
}
