using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
  /// <summary>
  /// A SafeProxyHandle with no behavior of its own, used as this collection's handle type.
  /// </summary>
  internal class TemplateProxyHandle2 : SafeProxyHandle
  {
    public TemplateProxyHandle2()
    {
    }
  }
}
