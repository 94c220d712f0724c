using Jaltevio.Interop.Template;
using System;

namespace Jaltevio.Images
{
    public class DataTypeRangeEstimator : RangeEstimator
    {
        /// <summary>
        /// Same construction and cleanup sequence as the other estimators, using the shared
        /// rangeestimatorctor.
        /// </summary>
        internal unsafe DataTypeRangeEstimator(Jaltevio_.System.Template.NativeCell20* unmanagedObject)
        {
            try {
                Jaltevio.Interop.Template.NativeBlock116* _tmp0_proxyImpl = (Jaltevio.Interop.Template.NativeBlock116*)Module1.@new(96UL);
                Jaltevio.Interop.Template.NativeBlock116* _tmp2_handle = null;
                bool _tmp1_success = false;
                try {
                    if (_tmp0_proxyImpl != null) {
                        _tmp2_handle = Module1.rangeestimatorctor(_tmp0_proxyImpl, this, unmanagedObject, true, 1);
                    }
                    _tmp1_success = true;
                } finally {
                    // Frees the 96-byte block when the native ctor fails.
                    if (!_tmp1_success) {
                        Module1.delete(_tmp0_proxyImpl, 96UL);
                    }
                }
                ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)_tmp2_handle;
                GC.KeepAlive(this);
            } catch {
                // Releases any partial state, then rethrows the original exception.
                Dispose(true);
                throw;
            }
        }
    }
}
