/// <summary>
/// Registration of the interop conversions
/// </summary>
namespace Jaltevio.System
{
    using Jaltevio;
    using Jaltevio.Interop;
    using Jaltevio.System;
    using Jaltevio.System.Collections;
    using global::System;
    using global::System.Collections;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.IO;
    using global::System.Runtime;
    using global::System.Runtime.CompilerServices;
    using global::System.Xml;
    
    /// <summary>
    /// Holds no fields and defines only an empty parameterless constructor, so any two instances
    /// are identical; all it offers is being an IConversionRegistration that is constructible
    /// without arguments.
    /// </summary>
    internal class IStringCollectionRegistration : IConversionRegistration
    {
        public IStringCollectionRegistration()
        {
        }
    }
}
