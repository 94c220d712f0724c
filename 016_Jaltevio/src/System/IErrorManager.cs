/*
 * Warn takes either a .NET Exception or an IException with a WarningLevelEnum, and optionally a
 * category. LastException is settable, and Warning raises WarningEventHandler.
 */
using System;
using Jaltevio.System;

namespace Jaltevio.System
{
    public interface IErrorManager
    {
        void Warn(global::System.Exception exception, WarningLevelEnum level, global::System.String category);

        void Warn(global::System.Exception exception, WarningLevelEnum level);

        void Warn(IException exception, WarningLevelEnum level, global::System.String category);

        void Warn(IException exception, WarningLevelEnum level);

        IException LastException { get; set; }

        event WarningEventHandler Warning;
    }
}
