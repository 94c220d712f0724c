/*
 * Declares an input-events map interface that combines proxy-container access with disposal, plus
 * an empty class implementing IConversionRegistration.
 */
using Jaltevio.Commands;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.Interop;
using System;
using System.Runtime.CompilerServices;

namespace Jaltevio.Commands
{
    /// <seealso cref="IProxyContainer" />
    /// <seealso cref="IDisposable" />
    public partial interface IInputEventsMap
        : Jaltevio.Interop.IProxyContainer
        , IDisposable
    {
    }
    internal class IInputEventsMapRegistration : IConversionRegistration
    {
        public IInputEventsMapRegistration() { }
    }
}
