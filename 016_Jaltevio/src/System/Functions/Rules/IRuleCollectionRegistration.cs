using System.Diagnostics.CodeAnalysis;
using Meta.Numerics.Statistics.Distributions;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.Classification;
using Jaltevio.ObjectSets.Features;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.MathExtensions;
using Jaltevio.System.Functions.Rules;
using Jaltevio.Utilities;

namespace Jaltevio.System.Functions.Rules
{
    #region IRuleCollection
    
    /// <summary>
    /// Empty registration type for the rule collection interface.
    /// </summary>
    internal class IRuleCollectionRegistration : IConversionRegistration
    {
        public IRuleCollectionRegistration ()
        {
        }
    }


    #endregion
}
