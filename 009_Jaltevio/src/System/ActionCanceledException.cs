using System;

namespace Jaltevio.System
{
    /// <summary>
    /// The exception raised by delegate event handlers to indicate
    /// to the caller that they wish to cancel the current operation.
    /// </summary>
    public class ActionCanceledException : Exception
    {
        /// <summary>
        /// Thrown by FirePropertyChanging when a handler denies a change; callers let it propagate
        /// to cancel the operation.
        /// </summary>
        public ActionCanceledException(string message)
            : base(message)
        {
        }
    }
}
