/*
 * Empty internal class that implements IConversionRegistration; it declares no members of its own.
 */
using Jaltevio.Drawing;
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;

namespace Jaltevio.Drawing
{
    internal class IPointPropertiesRegistration : IConversionRegistration
    {
    }
}
