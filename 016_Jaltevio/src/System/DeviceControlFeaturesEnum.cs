/*
 * Lists device control features as bit values from 1 to 256; dcfReadWrite is 4 + 8 = 12, the read
 * and write bits together.
 */
using System;

namespace Jaltevio.System
{
    public enum DeviceControlFeaturesEnum : global::System.UInt16
    {
        dcfNone = 0,
        dcfBound = 1,
        dcfOnOff = 2,
        dcfRead = 4,
        dcfWrite = 8,
        dcfReadWrite = dcfRead + dcfWrite,
        dcfNonBlockingSet = 16,
        dcfAutoMode = 32,
        dcfManualMode = 64,
        dcfOnePushMode = 128,
        dcfUseRelativeValues = 256
    }
}
