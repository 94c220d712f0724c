/*
 * Gives the generic proxy handle a typed view: Proxy casts the stored handle to the native block
 * pointer that InvalidateEventArgs works with.
 */
namespace Jaltevio.Interop.Template
{
    using global::System;
    using Jaltevio.Interop;
    internal class InvalidateEventArgsHandle: SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock742* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock742*)Handle; }
      public InvalidateEventArgsHandle()
      {
      }
    }
}
