/*
 * Finds an image's range by measuring its actual values. It can also wrap a native estimator in
 * the same way as the other range estimators.
 */
using Jaltevio.Interop.Template;
using System;

namespace Jaltevio.Images
{
    public class ExactRangeEstimator : RangeEstimator
    {
        public ExactRangeEstimator()
        {
        }

        /// <summary>
        /// The smallest and largest value of the image, band by band; null for data that is not an
        /// image.
        /// </summary>
        public override Jaltevio.Math.IIntervalD GetRange(object data)
        {
            IImage image = data as IImage;
            // An image whose Size is null is not measured and gives null.
            if (image == null || image.Size == null)
                return null;
            Jaltevio.Math.IIntervalD range;
            // Measurements.Functions.Range does the measuring and hands back the interval through
            // its out parameter, which is returned as it is.
            Jaltevio.Images.Measurements.Functions.Range(image, out range);
            return range;
        }

        /// <summary>
        /// Follows the same wrapping steps as the other estimators: on failure the native memory is
        /// freed, and Dispose(true) clears the handle before the exception is rethrown.
        /// </summary>
        internal unsafe ExactRangeEstimator(Jaltevio_.System.Template.NativeCell20* unmanagedObject)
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
                GC.KeepAlive(this);
            } catch {
                Dispose(true);
                throw;
            }
        }
    }
}
