namespace Jaltevio.Interop.Template
{
    using global::System;
    using Jaltevio.Interop;
    /// <summary>
    /// Typed handle that holds the collection's native proxy record.
    /// </summary>
    internal class InputEventCollectionHandle: SafeProxyHandle
    {
      public InputEventCollectionHandle()
      {
      }
    }
}
