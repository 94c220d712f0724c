using Jaltevio.Interop;
using System;

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// A separate handle type for each wrapper keeps the proxy pointer types apart.
    /// </summary>
    internal class MatrixProxyHandle : Jaltevio.Interop.SafeProxyHandle { }
}

namespace Jaltevio.Math
{
    /// <summary>
    /// An empty class; its type alone identifies the IMatrixD conversion.
    /// </summary>
    internal class IMatrixDRegistration : Jaltevio.Interop.IConversionRegistration { }
}
