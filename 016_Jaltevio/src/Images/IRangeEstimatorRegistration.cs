using System;
using Jaltevio.Interop;

namespace Jaltevio.Images
{
    /// <summary>
    /// Maps native estimator class names to the converters that build the matching managed
    /// subclass.
    /// </summary>
    class IRangeEstimatorRegistration : Jaltevio.Interop.IConversionRegistration
    {
        public static unsafe void Register()
        {
            // A raw function pointer is wrapped in IntPtr to match what Register accepts.
            global::System.IntPtr _tmp0_func = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)&Module1.standardrangeestimatorconvert);
            // The name string must match the native class name exactly, or that kind will not
            // convert.
            Jaltevio.Interop.Converter.Register("Jaltevio_::Images::CStandardRangeEstimator", _tmp0_func);
            global::System.IntPtr _tmp1_func = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)&Module1.datatyperangeestimatorconvert);
            Jaltevio.Interop.Converter.Register("Jaltevio_::Images::CDataTypeRangeEstimator", _tmp1_func);
            global::System.IntPtr _tmp2_func = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)&Module1.exactrangeestimatorconvert);
            Jaltevio.Interop.Converter.Register("Jaltevio_::Images::CExactRangeEstimator", _tmp2_func);
            global::System.IntPtr _tmp3_func = new IntPtr((void*)(delegate*<Jaltevio_.System.Template.NativeCell01*, object>)&Module1.manualrangeestimatorconvert);
            Jaltevio.Interop.Converter.Register("Jaltevio_::Images::CManualRangeEstimator", _tmp3_func);
        }
    }
}
