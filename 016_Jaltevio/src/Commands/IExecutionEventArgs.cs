using Jaltevio.Commands;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.Interop;
using System;
using System.Runtime.CompilerServices;

namespace Jaltevio.Commands
{
    /// <summary>
    /// Provides data for execution events.
    /// </summary>
    /// <seealso cref="EventArgs" />
    /// <seealso cref="IProxyContainer" />
    /// <seealso cref="IDisposable" />
    public partial interface IExecutionEventArgs
        : Jaltevio.Interop.IProxyContainer
        , IDisposable
    {
    }
    /// <summary>
    /// Has no members; its type stands for the execution args interface in conversion registration.
    /// </summary>
    internal class IExecutionEventArgsRegistration : IConversionRegistration
    {
        public IExecutionEventArgsRegistration() { }
    }
}
