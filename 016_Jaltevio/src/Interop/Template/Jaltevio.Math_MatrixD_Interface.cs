/*
 * Gives the matrix class a typed proxy handle whose Proxy() reinterprets the base Handle as a
 * StreamEntry pointer; IMatrixDRegistration adds no members.
 */
using Jaltevio.Interop;
using System;

namespace Jaltevio.Interop.Template
{
    internal class MatrixProxyHandle : Jaltevio.Interop.SafeProxyHandle {
        internal unsafe global::Jaltevio.Interop.Template.StreamEntry* Proxy() { return (global::Jaltevio.Interop.Template.StreamEntry*)Handle; } }
}

namespace Jaltevio.Math
{
    internal class IMatrixDRegistration : Jaltevio.Interop.IConversionRegistration { }
}
