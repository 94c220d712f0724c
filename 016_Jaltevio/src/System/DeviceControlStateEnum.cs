using System;

namespace Jaltevio.System
{
    /// <summary>
    /// State values reuse the matching feature bits, e.g. dcsAuto and dcfAutoMode are both 32.
    /// </summary>
    public enum DeviceControlStateEnum : global::System.UInt16
    {
        dcsNone = 0,
        dcsOn = 2,
        dcsNonBlockingSet = 16,
        dcsAuto = 32,
        dcsOnePush = 128,
        dcsUseRelativeValues = 256,
        /// <summary>
        /// The control holds no value yet; it has no feature bit.
        /// </summary>
        dcsNoValue = 512,
        /// <summary>
        /// The control holds a value not yet applied to the device; it has no feature bit.
        /// </summary>
        dcsUnappliedValue = 1024
    }
}
