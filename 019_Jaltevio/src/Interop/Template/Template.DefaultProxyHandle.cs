/*
 * Subclasses SafeProxyHandle so that its stored Handle can be read as a typed TemplateBlockB
 * pointer for interop calls.
 */
using Jaltevio.Images.Color.Segmentation;
using System.Runtime.CompilerServices;

namespace Jaltevio.Interop.Template
{
  internal class DefaultProxyHandle: SafeProxyHandle
  {
      internal unsafe global::Jaltevio.Interop.Template.TemplateBlockB* Proxy() { return (global::Jaltevio.Interop.Template.TemplateBlockB*)Handle; }
    public DefaultProxyHandle() { }
  }
}
