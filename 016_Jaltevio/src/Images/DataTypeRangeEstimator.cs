/*
 * Maps an image's numeric element type to the full span that type can hold, without reading any
 * pixels. It can also wrap a native range estimator in a managed one. The public constructor
 * builds a plain estimator, and the internal one pairs this object with a native proxy kept in
 * ProxyHandle.
 */
using Jaltevio.Interop.Template;
using System;

namespace Jaltevio.Images
{
    public class DataTypeRangeEstimator : RangeEstimator
    {
        public DataTypeRangeEstimator()
        {
        }

        /// <summary>
        /// The range of the image's numeric type, for example [0, 255] for 8-bit unsigned pixels;
        /// null for data that is not an image of known format.
        /// </summary>
        public override Jaltevio.Math.IIntervalD GetRange(object data)
        {
            IImage image = data as IImage;
            if (image == null || image.Format == null)
                return null;
            // The limits come from the .NET type of the same width and sign: ntInt8 gives [-128,
            // 127] and ntUInt16 gives [0, 65535].
            switch (image.Format.NumericType)
            {
                // One-bit data is treated as taking only the values 0 and 1.
                case Jaltevio.System.NumericTypeEnum.ntUInt1: return new Jaltevio.Math.IntervalD(0, 1);
                case Jaltevio.System.NumericTypeEnum.ntInt8: return new Jaltevio.Math.IntervalD(sbyte.MinValue, sbyte.MaxValue);
                case Jaltevio.System.NumericTypeEnum.ntUInt8: return new Jaltevio.Math.IntervalD(byte.MinValue, byte.MaxValue);
                case Jaltevio.System.NumericTypeEnum.ntInt16: return new Jaltevio.Math.IntervalD(short.MinValue, short.MaxValue);
                case Jaltevio.System.NumericTypeEnum.ntUInt16: return new Jaltevio.Math.IntervalD(ushort.MinValue, ushort.MaxValue);
                case Jaltevio.System.NumericTypeEnum.ntInt32: return new Jaltevio.Math.IntervalD(int.MinValue, int.MaxValue);
                case Jaltevio.System.NumericTypeEnum.ntUInt32: return new Jaltevio.Math.IntervalD(uint.MinValue, uint.MaxValue);
                case Jaltevio.System.NumericTypeEnum.ntInt64: return new Jaltevio.Math.IntervalD(long.MinValue, long.MaxValue);
                case Jaltevio.System.NumericTypeEnum.ntUInt64: return new Jaltevio.Math.IntervalD(ulong.MinValue, ulong.MaxValue);
                // Complex single-precision data falls through to the float case, so it gets the
                // float limits of about ±3.4e38.
                case Jaltevio.System.NumericTypeEnum.ntFloat:
                case Jaltevio.System.NumericTypeEnum.ntComplexF: return new Jaltevio.Math.IntervalD(float.MinValue, float.MaxValue);
                // Every other numeric type, double included, gets the double limits.
                default: return new Jaltevio.Math.IntervalD(double.MinValue, double.MaxValue);
            }
        }

        /// <summary>
        /// Allocates proxy memory natively, builds the proxy around this object and the given
        /// native object, and stores it in ProxyHandle. If any step throws, Dispose(true) clears
        /// the handle before the exception goes on.
        /// </summary>
        internal unsafe DataTypeRangeEstimator(Jaltevio_.System.Template.NativeCell20* unmanagedObject)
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
                        // Runs only when the native constructor threw, and frees the memory with
                        // the same size it was allocated with.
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
