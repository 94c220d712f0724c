/*
 * Answer flags 1, 2 and 4 that can be combined; for example, Yes | Cancel equals 5.
 */
using System;

namespace Jaltevio.System
{
    [Flags]
    public enum YesNoCancelEnum : global::System.UInt16
    {
        Yes = 1, No = 2, Cancel = 4
    }
}
