using System;
using Jaltevio.System;
using Jaltevio.Interop;
using Jaltevio.Math.Classification.FuzzyLogic;

namespace Jaltevio.Math.Classification.FuzzyLogic
{
    /****************************************************************************/
    /// <summary>
    /// Mapping class of the interface ::Jaltevio::Math::Classification::FuzzyLogic::IClassifierGenerator.
    /// </summary>
    /****************************************************************************/
    
    internal partial class IClassifierGeneratorRegistration : IConversionRegistration
    {
    }
}
