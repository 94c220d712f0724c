using Jaltevio.Commands;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.Interop;
using Jaltevio.System.Collections;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Jaltevio.Commands
{
    /// <summary>
    /// Represents the collection interface.
    /// </summary>
    /// <seealso cref="IList{ICommand}" />
    /// <seealso cref="ICollectionEvents" />
    /// <seealso cref="IProxyContainer" />
    /// <seealso cref="IDisposable" />
    public partial interface ICommandCollection : IList<ICommand>, ICollectionEvents
    {
    }
    /// <summary>
    /// Has no members; its type stands for the collection interface in conversion registration.
    /// </summary>
    internal class ICommandCollectionRegistration : IConversionRegistration
    {
        public ICommandCollectionRegistration() { }
    }
}
