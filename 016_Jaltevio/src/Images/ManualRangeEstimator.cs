/*
 * Gives back a fixed interval for any data. It can also wrap a native estimator in the same way as
 * the other range estimators.
 */
using Jaltevio.Interop.Template;
using System;

namespace Jaltevio.Images
{
    public class ManualRangeEstimator : RangeEstimator, IManualRangeEstimator
    {
        /// <summary>
        /// Stored as given; Range and GetRange return this same reference, so a null passed in
        /// comes back as null.
        /// </summary>
        private Jaltevio.Math.IIntervalD m_range;

        /// <summary>
        /// An estimator that gives the range it is made with, whatever the data.
        /// </summary>
        public ManualRangeEstimator(Jaltevio.Math.IIntervalD range)
        {
            m_range = range;
        }

        public virtual Jaltevio.Math.IIntervalD Range
        {
            get { return m_range; }
        }

        public override Jaltevio.Math.IIntervalD GetRange(object data)
        {
            // The data is ignored, so null or non-image data still gets the stored interval.
            return m_range;
        }

        /// <summary>
        /// When built this way, m_range is never set and stays null, so Range and GetRange give
        /// null. The proxy setup matches the other estimators.
        /// </summary>
        internal unsafe ManualRangeEstimator(Jaltevio_.System.Template.NativeCell20* unmanagedObject)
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
