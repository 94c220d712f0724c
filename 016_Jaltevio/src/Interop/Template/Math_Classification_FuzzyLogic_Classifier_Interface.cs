/*
 * Gives the fuzzy-logic Classifier a typed proxy handle whose Proxy() reinterprets the base Handle
 * as a NativeBlock132 pointer; IClassifierRegistration declares no members of its own.
 */
using Jaltevio.Interop;
using System;

namespace Jaltevio.Interop.Template
{
    internal class ClassifierProxyHandle : Jaltevio.Interop.SafeProxyHandle {
        internal unsafe global::Jaltevio.Interop.Template.NativeBlock132* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock132*)Handle; } }
}

namespace Jaltevio.Math.Classification.FuzzyLogic
{
    internal class IClassifierRegistration : Jaltevio.Interop.IConversionRegistration { }
}
