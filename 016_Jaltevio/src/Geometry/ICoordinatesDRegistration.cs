/*
 * Registration type implementing IConversionRegistration, with only a parameterless constructor
 * and no members of its own.
 */
using Jaltevio;
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;
using Jaltevio_.System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;

namespace Jaltevio.Geometry {
        internal class ICoordinatesDRegistration : IConversionRegistration {
            public ICoordinatesDRegistration() {}        }

}
