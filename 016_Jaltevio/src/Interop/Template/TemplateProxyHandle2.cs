/*
 * Holds a safe proxy handle and reads its stored handle back as a native record pointer.
 */
using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
  internal class TemplateProxyHandle2 : SafeProxyHandle
  {
      internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord15* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord15*)Handle; }
    public TemplateProxyHandle2()
    {
    }
  }
}
