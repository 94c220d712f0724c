/*
 * Declares an empty internal IConversionRegistration type with no members of its own.
 */
using Jaltevio.System;
using Jaltevio.Interop;
using Jaltevio.Windows;
using System.ComponentModel.Composition;

namespace Jaltevio.Geometry.TwoD
{
    internal class IRotatedEllipseFRegistration : IConversionRegistration
    {
    }
}
