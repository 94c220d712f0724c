using System;

namespace Jaltevio.System
{
    /// <summary>
    /// Flags can be combined; epfNone means no features.
    /// </summary>
    [Flags]
    public enum ExtendedPropertyFeaturesEnum : global::System.UInt16
    {
        epfNone = 0,
        epfVisible = 1,
        epfCopiable = 2,
        epfPersistent = 4
    }
}
