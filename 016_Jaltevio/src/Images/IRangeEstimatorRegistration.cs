/*
 * Registers with Converter, under four native class names, the addresses of the static Module1
 * functions that turn a native range estimator into a managed object.
 */
using System;
using Jaltevio.Interop;

namespace Jaltevio.Images
{
    class IRangeEstimatorRegistration : Jaltevio.Interop.IConversionRegistration
    {
        public static unsafe void Register()
        {
            // Each address is a function pointer of type NativeCell01*-to-object, wrapped in an
            // IntPtr. Each name is paired with exactly one converter, in this order: standard,
            // data type, exact and manual.
            global::System.IntPtr standardAddress = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)&Module1.standardrangeestimatorconvert);
            Jaltevio.Interop.Converter.Register("Jaltevio_::Images::CStandardRangeEstimator", standardAddress);
            global::System.IntPtr dataTypeAddress = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)&Module1.datatyperangeestimatorconvert);
            Jaltevio.Interop.Converter.Register("Jaltevio_::Images::CDataTypeRangeEstimator", dataTypeAddress);
            global::System.IntPtr exactAddress = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)&Module1.exactrangeestimatorconvert);
            Jaltevio.Interop.Converter.Register("Jaltevio_::Images::CExactRangeEstimator", exactAddress);
            global::System.IntPtr manualAddress = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)&Module1.manualrangeestimatorconvert);
            Jaltevio.Interop.Converter.Register("Jaltevio_::Images::CManualRangeEstimator", manualAddress);
        }
    }
}
