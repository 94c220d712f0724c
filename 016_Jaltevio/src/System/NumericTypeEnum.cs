using System;

namespace Jaltevio.System
{
    public enum NumericTypeEnum : global::System.UInt16
    {
        /// <summary>
        /// The number is the bit count, minus one for signed types: Int8 is 7, UInt8 is 8; Float
        /// 4127 is 4096 + 31.
        /// </summary>
        ntUInt1 = 1,
        /// <summary>No numeric type given; the views do not offer it.</summary>
        Unknown = 0,

        ntInt8 = 7,
        ntUInt8 = 8,

        ntInt16 = 15,
        ntUInt16 = 16,

        ntInt32 = 31,
        ntUInt32 = 32,

        ntInt64 = 63,
        ntUInt64 = 64,

        ntFloat = 4127,
        ntDouble = 4159,
        ntComplexF = 8255,
        ntComplexD = 8319
    }
}
