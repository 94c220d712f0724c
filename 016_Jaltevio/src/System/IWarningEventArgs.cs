/*
 * Carries the data of a warning: the IException, its WarningLevelEnum level and a category.
 */
using System;

namespace Jaltevio.System
{
    public interface IWarningEventArgs
    {
        IException Exception { get; }

        WarningLevelEnum Level { get; }

        global::System.String Category { get; }
    }
}
