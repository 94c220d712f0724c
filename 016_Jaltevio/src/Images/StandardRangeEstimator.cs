/*
 * Default estimator returned by RangeEstimator.DefaultRangeEstimator. It finds the range by
 * measuring the image's values, and it can wrap a native estimator like the other estimators.
 */
using Jaltevio.Interop.Template;
using System;

namespace Jaltevio.Images
{
    public class StandardRangeEstimator : RangeEstimator
    {
        public StandardRangeEstimator()
        {
        }

        /// <summary>
        /// The range of the image's values, band by band (the stand-in knows no other rule than the
        /// exact one); null for data that is not an image.
        /// </summary>
        public override Jaltevio.Math.IIntervalD GetRange(object data)
        {
            IImage image = data as IImage;
            // Non-image data, or an image with a null Size, gives null without any measuring;
            // otherwise the steps match ExactRangeEstimator.
            if (image == null || image.Size == null)
                return null;
            Jaltevio.Math.IIntervalD range;
            Jaltevio.Images.Measurements.Functions.Range(image, out range);
            return range;
        }

        /// <summary>
        /// Allocates and builds a native proxy, freeing the memory if the native constructor
        /// throws. Any exception in the whole setup makes Dispose(true) clear the handle, and the
        /// exception is then rethrown.
        /// </summary>
        internal unsafe StandardRangeEstimator(Jaltevio_.System.Template.NativeCell20* unmanagedObject)
        {
            try {
                Jaltevio.Interop.Template.NativeBlock116* memory = (Jaltevio.Interop.Template.NativeBlock116*)Module1.@new(96UL);
                Jaltevio.Interop.Template.NativeBlock116* proxy = null;
                bool constructed = false;
                try {
                    if (memory != null) {
                        proxy = Module1.rangeestimatorctor(memory, this, unmanagedObject, true, 1);
                    }
                    constructed = true;
                } finally {
                    if (!constructed) {
                        Module1.delete(memory, 96UL);
                    }
                }
                ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
                // Keeps this object reachable until the handle holds the proxy.
                GC.KeepAlive(this);
            } catch {
                Dispose(true);
                throw;
            }
        }
    }
}
