/// <summary>
/// Registration of the interop conversions
/// </summary>
namespace Jaltevio.System
{
    using Jaltevio;
    using Jaltevio.Interop;
    using Jaltevio.System;
    using global::System;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.IO;
    using global::System.Runtime;
    using global::System.Runtime.CompilerServices;
    
    /// <summary>
    /// Declares nothing beyond an empty public constructor, so instances carry no state; it exists
    /// as an IConversionRegistration that needs no arguments to create.
    /// </summary>
    internal class IPropertyChangingEventArgsRegistration : IConversionRegistration
    {
        public IPropertyChangingEventArgsRegistration()
        {
        }
    }
}
