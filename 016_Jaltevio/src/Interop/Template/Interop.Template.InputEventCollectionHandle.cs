/*
 * Gives the generic proxy handle a typed view: Proxy casts the stored handle to the native record
 * pointer that InputEventCollection works with.
 */
namespace Jaltevio.Interop.Template
{
    using global::System;
    using Jaltevio.Interop;
    internal class InputEventCollectionHandle: SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord46* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord46*)Handle; }
      public InputEventCollectionHandle()
      {
      }
    }
}
