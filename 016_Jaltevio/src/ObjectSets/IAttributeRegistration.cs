using Jaltevio.System;
using Jaltevio.Interop;
using Jaltevio.ObjectSets;

namespace Jaltevio.ObjectSets
{
    internal partial class IAttributeRegistration : IConversionRegistration
    {
    }
}
