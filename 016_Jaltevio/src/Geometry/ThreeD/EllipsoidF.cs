/*
 * Disposes an ellipsoid shape in the same way: an explicit dispose clears the proxy handle before
 * the solid-shape base disposal, and a non-disposing call only forwards to the base.
 */
namespace Jaltevio.Geometry.ThreeD
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.Serialization;

    /// <summary>
    /// Represents an instance of a generic ellipsoid
    /// </summary>
    public   class EllipsoidF :ResizableSolidShape3D ,IEllipsoidF 
    {

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected   override  void Dispose( bool disposing)
        {
            if (disposing )
            {
                // ReleaseProxy sits in try so that the base cleanup in finally still runs if it
                // throws.
                try {
                ReleaseProxy();
                } finally
                {
                 base.Dispose(true); }
            
            } else
            {
                base.Dispose(false);
            }
        }
            private unsafe void ReleaseProxy()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }
}
}
