using Jaltevio.Interop;

namespace Jaltevio.Interop.Template
{
   /// <summary>
   /// Handle type that holds the volume merging proxy.
   /// </summary>
   internal class VolumeMSHandle : SafeProxyHandle
   {
   }
}
