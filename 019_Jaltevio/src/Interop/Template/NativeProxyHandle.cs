/*
 * Exposes a proxy handle's stored Handle value as a typed native block pointer for interop
 * callers.
 */
namespace Jaltevio.Interop.Template
{
   internal class NativeProxyHandle : SafeProxyHandle
   {
       /// <summary>
       /// Only reinterprets the stored value; nothing is allocated or checked here.
       /// </summary>
       internal unsafe global::Jaltevio.Interop.Template.TemplateBlockA* Proxy() { return (global::Jaltevio.Interop.Template.TemplateBlockA*)Handle; }
      public NativeProxyHandle()
      {
      }
   }
}
