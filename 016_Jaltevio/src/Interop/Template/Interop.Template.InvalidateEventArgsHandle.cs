namespace Jaltevio.Interop.Template
{
    using global::System;
    using Jaltevio.Interop;
    /// <summary>
    /// Typed handle that holds the invalidate-event native proxy record.
    /// </summary>
    internal class InvalidateEventArgsHandle: SafeProxyHandle
    {
      public InvalidateEventArgsHandle()
      {
      }
    }
}
