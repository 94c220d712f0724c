/*
 * Defines two handle classes over SafeProxyHandle, each turning the base Handle value into a
 * pointer to one native struct type. It also defines two empty classes that implement
 * IConversionRegistration for the matching interfaces.
 */
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using Jaltevio.Drawing;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Security.Permissions;
using System.Security;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio;

namespace Jaltevio.Interop.Template
{
internal class EpochCompletedEventArgsHandle : SafeProxyHandle
{
    /// <summary>
    /// The cast does no check, so the pointer is only as valid as the Handle value at the moment of
    /// the call.
    /// </summary>
    internal unsafe global::Jaltevio.Interop.Template.NativeBufferH* Proxy() { return (global::Jaltevio.Interop.Template.NativeBufferH*)Handle; }
    public EpochCompletedEventArgsHandle()
    {
    }
}

internal class LearningEngineViewerHandle : SafeProxyHandle
{
	internal unsafe global::Jaltevio.NeuralNetworks.NeuralBufferD* Proxy() { return (global::Jaltevio.NeuralNetworks.NeuralBufferD*)Handle; }
    public LearningEngineViewerHandle()
    {
    }
}

}

namespace Jaltevio.NeuralNetworks
{

internal class IEpochCompletedEventArgsRegistration : IConversionRegistration
{

}

internal class ILearningEngineViewerRegistration : IConversionRegistration
{

}

}
