/*
 * A safe proxy handle whose Proxy method reinterprets the stored Handle as a NativeInteropRecord02
 * pointer, without any checks.
 */
using Jaltevio.System;

namespace Jaltevio.Interop.Template
{
  internal class CommandHandle
    : SafeProxyHandle
  {
      internal unsafe global::Jaltevio.Interop.NativeInteropRecord02* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord02*)Handle; }
  }
}
