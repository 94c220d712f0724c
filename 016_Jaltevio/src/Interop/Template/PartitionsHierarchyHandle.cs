using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
   /// <summary>
   /// Handle type that holds the partition hierarchy proxy.
   /// </summary>
   internal class PartitionsHierarchyHandle : SafeProxyHandle
   {
   }
}
