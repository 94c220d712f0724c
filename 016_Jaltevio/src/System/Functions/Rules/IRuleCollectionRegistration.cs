/*
 * Declares an empty registration type for rule collections that implements IConversionRegistration
 * and has only a parameterless constructor with no body.
 */
using System.Diagnostics.CodeAnalysis;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.Classification;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Functions.Rules;

namespace Jaltevio.System.Functions.Rules
{
    #region IRuleCollection
    
    internal class IRuleCollectionRegistration : IConversionRegistration
    {
        public IRuleCollectionRegistration ()
        {
        }
    }


    #endregion
}
