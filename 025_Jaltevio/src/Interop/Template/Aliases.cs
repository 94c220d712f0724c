/*
 * Wraps native objects for the classifier and back-propagation types in managed proxy containers.
 * Each container creates an empty typed handle the first time ProxyHandle is read. Its
 * Dispose(true) then either sets that handle's Handle to null or disposes the handle object, and
 * then suppresses finalization. The generator base classes run a ReleaseProxy step before chaining
 * to the base disposal. The generator classes add synchronized event accessors whose protected
 * raise methods are reached through internal On methods that pass the generator itself as sender.
 * The static DefaultValues objects expose back-propagation settings whose getters and setters call
 * static Module1 methods and store nothing on the instance.
 */
using System;
namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Adds no members. Its distinct type is what ClassifierProxyBase stores in m_proxy and casts
    /// ProxyHandle back to.
    /// </summary>
    class ClassifierProxyHandle2 : global::Jaltevio.Interop.SafeProxyHandle
    {
    }
}
namespace Jaltevio.NeuralNetworks.Classification
{
    partial class IMONNAGeneratorRegistration : global::Jaltevio.Interop.IConversionRegistration
    {
    }
}
namespace Jaltevio.NeuralNetworks.Classification
{
    /// <summary>
    /// Holds one NetworkClassifierProxyHandle per instance. NetworkClassifierGeneratorBase reaches
    /// that handle through ProxyHandle, and that read creates the handle if it does not yet exist.
    /// </summary>
    public class NetworkClassifierProxyBase : global::Jaltevio.Interop.IProxyContainer, global::System.IDisposable
    {
        /// <summary>
        /// Stays null until ProxyHandle is first read. Because the field is internal, other code in
        /// the assembly can read it without going through the lazy getter, but it may then see
        /// null.
        /// </summary>
        internal global::Jaltevio.Interop.Template.NetworkClassifierProxyHandle m_proxy;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public virtual unsafe global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                // The cast only fixes the static type for the null comparison. The new handle is
                // built with an empty initializer, so callers get a non-null container before
                // anything is attached to it.
                if ((null == (global::Jaltevio.Interop.Template.NetworkClassifierProxyHandle)m_proxy))
                {
                    m_proxy = new global::Jaltevio.Interop.Template.NetworkClassifierProxyHandle
                    {
                    };
                }
                return m_proxy;
            }
        }
        public NetworkClassifierProxyBase()
        {
        }
        /// <summary>
        /// Only the explicit path (disposing true) touches the handle, and with false nothing
        /// happens here. Because the clear goes through ProxyHandle, disposing an instance that
        /// never read it first creates a handle and then sets its Handle to null.
        /// </summary>
        protected virtual unsafe void @Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ((global::Jaltevio.Interop.Template.NetworkClassifierProxyHandle)ProxyHandle).Handle = null;
                // Keeps this instance reachable until the Handle assignment has finished, so the
                // garbage collector cannot treat it as dead partway through the call.
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Dispose(true) is virtual and runs first, so an override such as
        /// NetworkClassifierGeneratorBase's releases its handle before GC.SuppressFinalize tells
        /// the runtime to skip any finalizer for the object.
        /// </summary>
        public void Dispose()
        {
            this.@Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
namespace Jaltevio.Math.Classification
{
    public abstract partial class NetworkClassifierGeneratorBase : global::Jaltevio.NeuralNetworks.Classification.NetworkClassifierProxyBase, global::Jaltevio.Math.Classification.IClassifierGenerator
    {
        /// <summary>
        /// Writes null to the same Handle that the base Dispose(true) clears afterwards. Running
        /// both is harmless, because the second step only writes null again.
        /// </summary>
        private unsafe void ReleaseProxy()
        {
            ((global::Jaltevio.Interop.Template.NetworkClassifierProxyHandle)ProxyHandle).Handle = null;
            GC.KeepAlive(this);
        }
        /// <summary>
        /// On .NET Framework this attribute lets the method observe corrupted-state exceptions.
        /// Here the body only wraps ReleaseProxy and the base call.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute]
        protected override void @Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // With disposing true, the base call sits in finally, so the base cleanup still runs
            // if ReleaseProxy throws. With false, only the base runs, and in
            // NetworkClassifierProxyBase that path does nothing.
            if (disposing)
            {
                try
                {
                    this.ReleaseProxy();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
namespace Jaltevio.NeuralNetworks.Classification
{
    public partial class NeuralNetworkClassifierGenerator : global::Jaltevio.Math.Classification.NetworkClassifierGeneratorBase, global::Jaltevio.NeuralNetworks.Classification.INeuralNetworkClassifierGenerator, global::Jaltevio.System.Serialization.Binary.ISerializable
    {
        /// <summary>
        /// Backing multicast delegates for the three events. Each stays null while no handler is
        /// attached, and the matching raise method checks for that before invoking.
        /// </summary>
        private global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventHandler classifierLearning;
        private global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventHandler classifierLearned;
        private global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventHandler classifiersLearnFinished;
        /// <summary>
        /// Returns the single static DefaultValuesClass instance, which every
        /// NeuralNetworkClassifierGenerator shares. The nested class declares no members in this
        /// file.
        /// </summary>
        public static global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGenerator.DefaultValuesClass @DefaultValues
        {
            get => __DefaultValues;
        }
        private static global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGenerator.DefaultValuesClass __DefaultValues = new global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGenerator.DefaultValuesClass
        {
        };
        /// <summary>
        /// Custom accessors replace the field-like defaults. MethodImplOptions.Synchronized on an
        /// instance accessor locks on this object, so concurrent add and remove calls on one
        /// generator run one at a time. Delegate.Combine and Delegate.Remove build new delegate
        /// lists, so a raise that has already copied the old list is unaffected.
        /// </summary>
        public virtual event global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventHandler @ClassifierLearning
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Combining with a null current list yields just the new value. Subscribing the
                // same handler twice adds it twice, and it is then invoked twice per raise.
                this.classifierLearning = (global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventHandler)global::System.Delegate.Combine(this.classifierLearning, (global::System.Delegate)value);
                GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove takes out the last matching occurrence. Removing a handler that
                // was never added leaves the list unchanged, and removing the only handler sets
                // the field back to null.
                this.classifierLearning = (global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventHandler)global::System.Delegate.Remove(this.classifierLearning, (global::System.Delegate)value);
                GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        protected virtual void @raise_ClassifierLearning(object sender, global::Jaltevio.NeuralNetworks.Classification.INeuralNetworkClassifierGeneratorEventArgs e)
        {
            // Copying the field to a local makes the null check and the invoke use the same list,
            // even if another thread removes the last handler between them.
            global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventHandler handler = this.classifierLearning;
            if ((null != (object)handler))
            {
                // Handlers run synchronously on the raising thread, in subscription order. An
                // exception from one handler propagates to the caller, and the handlers after it
                // do not run.
                handler.Invoke(sender, e);
            }
        }
        /// <summary>
        /// Uses the same synchronized accessor and copy-then-invoke raise pattern as
        /// ClassifierLearning, backed by the classifierLearned field.
        /// </summary>
        public virtual event global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventHandler @ClassifierLearned
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.classifierLearned = (global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventHandler)global::System.Delegate.Combine(this.classifierLearned, (global::System.Delegate)value);
                GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.classifierLearned = (global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventHandler)global::System.Delegate.Remove(this.classifierLearned, (global::System.Delegate)value);
                GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        protected virtual void @raise_ClassifierLearned(object sender, global::Jaltevio.NeuralNetworks.Classification.INeuralNetworkClassifierGeneratorEventArgs e)
        {
            global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventHandler handler = this.classifierLearned;
            if ((null != (object)handler))
            {
                handler.Invoke(sender, e);
            }
        }
        /// <summary>
        /// Uses the same accessor and raise pattern again, backed by classifiersLearnFinished.
        /// </summary>
        public virtual event global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventHandler @ClassifiersLearnFinished
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.classifiersLearnFinished = (global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventHandler)global::System.Delegate.Combine(this.classifiersLearnFinished, (global::System.Delegate)value);
                GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.classifiersLearnFinished = (global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventHandler)global::System.Delegate.Remove(this.classifiersLearnFinished, (global::System.Delegate)value);
                GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        protected virtual void @raise_ClassifiersLearnFinished(object sender, global::Jaltevio.NeuralNetworks.Classification.INeuralNetworkClassifierGeneratorEventArgs e)
        {
            global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventHandler handler = this.classifiersLearnFinished;
            if ((null != (object)handler))
            {
                handler.Invoke(sender, e);
            }
        }
        /// <summary>
        /// These internal entry points always pass this generator as sender. The raise methods stay
        /// protected virtual, so a subclass can change how dispatch happens without changing the
        /// callers.
        /// </summary>
        internal void OnClassifierLearning(global::Jaltevio.NeuralNetworks.Classification.INeuralNetworkClassifierGeneratorEventArgs e)
        {
            this.raise_ClassifierLearning(this, e);
        }
        internal void OnClassifierLearned(global::Jaltevio.NeuralNetworks.Classification.INeuralNetworkClassifierGeneratorEventArgs e)
        {
            this.raise_ClassifierLearned(this, e);
        }
        internal void OnClassifiersLearnFinished(global::Jaltevio.NeuralNetworks.Classification.INeuralNetworkClassifierGeneratorEventArgs e)
        {
            this.raise_ClassifiersLearnFinished(this, e);
        }
        public partial class DefaultValuesClass
        {
        }
    }
}
namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Adds only Proxy, which reinterprets the stored Handle as a NativeBufferD pointer with a
    /// plain cast.
    /// </summary>
    class NetworkClassifierProxyHandle : global::Jaltevio.Interop.SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeBufferD* Proxy() { return (global::Jaltevio.Interop.Template.NativeBufferD*)Handle; }
    }
}
namespace Jaltevio.NeuralNetworks.Classification
{
    partial class INeuralNetworkClassifierGeneratorRegistration : global::Jaltevio.Interop.IConversionRegistration
    {
    }
}
namespace Jaltevio.NeuralNetworks.Classification
{
    public partial class NeuralNetworkClassifierGeneratorEventArgs : global::System.EventArgs, global::Jaltevio.NeuralNetworks.Classification.INeuralNetworkClassifierGeneratorEventArgs, global::Jaltevio.Interop.IProxyContainer, global::System.IDisposable
    {
        /// <summary>
        /// Unlike the base-class containers, this field is private, so only this class creates or
        /// reads it.
        /// </summary>
        private global::Jaltevio.Interop.Template.EventArgsProxyHandle m_proxy;
        /// <summary>
        /// Reads m_proxy directly rather than through ProxyHandle, so it creates nothing.
        /// ProxyHandle must already have been read, or m_proxy otherwise set, before this is
        /// called.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeBufferD* GetProxy()
        {
            var proxy = ((global::Jaltevio.Interop.Template.EventArgsProxyHandle)m_proxy).Proxy();
            GC.KeepAlive(this);
            return proxy;
        }
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public virtual unsafe global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if ((null == (global::Jaltevio.Interop.Template.EventArgsProxyHandle)m_proxy))
                {
                    m_proxy = new global::Jaltevio.Interop.Template.EventArgsProxyHandle
                    {
                    };
                }
                return m_proxy;
            }
        }
        /// <summary>
        /// Goes through ProxyHandle, so releasing before any handle exists first creates one and
        /// then sets its Handle to null.
        /// </summary>
        private unsafe void ReleaseProxy()
        {
            ((global::Jaltevio.Interop.Template.EventArgsProxyHandle)ProxyHandle).Handle = null;
            GC.KeepAlive(this);
        }
        /// <summary>
        /// There is no base disposal to chain to here, and with disposing false nothing is
        /// released.
        /// </summary>
        protected virtual void @Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseProxy();
            }
        }
        public void Dispose()
        {
            this.@Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
namespace Jaltevio.Interop.Template
{
    partial class EventArgsProxyHandle : global::Jaltevio.Interop.SafeProxyHandle
    {
    }
}
namespace Jaltevio.NeuralNetworks.Classification
{
    partial class INeuralNetworkClassifierGeneratorEventArgsRegistration : global::Jaltevio.Interop.IConversionRegistration
    {
    }
}
namespace Jaltevio.NeuralNetworks.Classification
{
    /// <summary>
    /// Follows the same lazy-handle and clear-on-dispose pattern as NetworkClassifierProxyBase,
    /// using SingleLayerProxyHandle.
    /// </summary>
    public class SingleLayerProxyBase : global::Jaltevio.Interop.IProxyContainer, global::System.IDisposable
    {
        internal global::Jaltevio.Interop.Template.SingleLayerProxyHandle m_proxy;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public virtual unsafe global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if ((null == (global::Jaltevio.Interop.Template.SingleLayerProxyHandle)m_proxy))
                {
                    m_proxy = new global::Jaltevio.Interop.Template.SingleLayerProxyHandle
                    {
                    };
                }
                return m_proxy;
            }
        }
        public SingleLayerProxyBase()
        {
        }
        protected virtual unsafe void @Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ((global::Jaltevio.Interop.Template.SingleLayerProxyHandle)ProxyHandle).Handle = null;
                GC.KeepAlive(this);
            }
        }
        public void Dispose()
        {
            this.@Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
namespace Jaltevio.Math.Classification
{
    public abstract partial class SingleLayerGeneratorBase : global::Jaltevio.NeuralNetworks.Classification.SingleLayerProxyBase, global::Jaltevio.Math.Classification.IClassifierGenerator
    {
        /// <summary>
        /// Writes null to the same Handle that SingleLayerProxyBase.Dispose(true) clears after it,
        /// so both steps together leave the Handle null.
        /// </summary>
        private unsafe void ReleaseProxy()
        {
            ((global::Jaltevio.Interop.Template.SingleLayerProxyHandle)ProxyHandle).Handle = null;
            GC.KeepAlive(this);
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute]
        protected override void @Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // The ordering matches NetworkClassifierGeneratorBase: release first, then the base
            // call in finally so it still runs if the release throws.
            if (disposing)
            {
                try
                {
                    this.ReleaseProxy();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
namespace Jaltevio.NeuralNetworks.Classification
{
    public partial class SingleValroRexworkClassifierGenerator : global::Jaltevio.Math.Classification.SingleLayerGeneratorBase, global::Jaltevio.NeuralNetworks.Classification.ISingleValroRexworkClassifierGenerator, global::Jaltevio.System.Serialization.Binary.ISerializable
    {
        /// <summary>
        /// One static instance is shared by every SingleValroRexworkClassifierGenerator. Its nested
        /// class declares no members here.
        /// </summary>
        public static global::Jaltevio.NeuralNetworks.Classification.SingleValroRexworkClassifierGenerator.DefaultValuesClass @DefaultValues
        {
            get => __DefaultValues;
        }
        private static global::Jaltevio.NeuralNetworks.Classification.SingleValroRexworkClassifierGenerator.DefaultValuesClass __DefaultValues = new global::Jaltevio.NeuralNetworks.Classification.SingleValroRexworkClassifierGenerator.DefaultValuesClass
        {
        };
        public partial class DefaultValuesClass
        {
        }
    }
}
namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Unlike NetworkClassifierProxyHandle, this class declares no members at all, so there is no
    /// typed Proxy accessor for single-layer handles.
    /// </summary>
    class SingleLayerProxyHandle : global::Jaltevio.Interop.SafeProxyHandle
    {
    }
}
namespace Jaltevio.NeuralNetworks.Classification
{
    partial class ISingleValroRexworkClassifierGeneratorRegistration : global::Jaltevio.Interop.IConversionRegistration
    {
    }
}
namespace Jaltevio.NeuralNetworks.BackPropagation
{
    public partial class BackPropagationEngine
    {
        /// <summary>
        /// One static DefaultValuesClass is shared by the whole engine type. Its properties below
        /// store nothing on that object.
        /// </summary>
        public static global::Jaltevio.NeuralNetworks.BackPropagation.BackPropagationEngine.DefaultValuesClass @DefaultValues
        {
            get => __DefaultValues;
        }
        private static global::Jaltevio.NeuralNetworks.BackPropagation.BackPropagationEngine.DefaultValuesClass __DefaultValues = new global::Jaltevio.NeuralNetworks.BackPropagation.BackPropagationEngine.DefaultValuesClass
        {
        };
        public partial class DefaultValuesClass
        {
            /// <summary>
            /// The getter reads through Module1.agnp and the setter writes through Module1.agno.
            /// Both are static calls with no instance argument, so every DefaultValuesClass object
            /// sees the same value. The U1 attributes marshal the bool as a single byte.
            /// </summary>
            public bool @LessOrEqual
            {
                [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
                get
                {
                    bool lessOrEqual = global::Module1.agnp();
                    GC.KeepAlive(this);
                    return lessOrEqual;
                }
                [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
                set
                {
                    global::Module1.agno(value);
                }
            }
            /// <summary>
            /// Whatever double is assigned, NaN or a negative value included, reaches Module1.agni
            /// as given. Nothing is checked or cached here, so the getter always asks Module1.agnj
            /// again.
            /// </summary>
            public double @ValidationRatio
            {
                get
                {
                    double validationRatio = global::Module1.agnj();
                    GC.KeepAlive(this);
                    return validationRatio;
                }
                set
                {
                    global::Module1.agni(value);
                }
            }
            /// <summary>
            /// Uses the same static-call pattern as LessOrEqual: Module1.agnh reads the value,
            /// Module1.agng writes it, and U1 marshals the bool as one byte.
            /// </summary>
            public bool @SplitSamples
            {
                [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
                get
                {
                    bool splitSamples = global::Module1.agnh();
                    GC.KeepAlive(this);
                    return splitSamples;
                }
                [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
                set
                {
                    global::Module1.agng(value);
                }
            }
            /// <summary>
            /// Converts between BalanceLearnSamplesModeEnum and BalanceLearnSamplesModeEnumTag by
            /// plain casts, which copy the numeric value. For example, a member with value 2 in one
            /// type becomes the member with value 2 in the other, and a number with no named member
            /// still passes through unchanged.
            /// </summary>
            public global::Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnum @BalanceLearnSamplesMode
            {
                get
                {
                    global::Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnumTag mode = global::Module1.agnf();
                    GC.KeepAlive(this);
                    return (global::Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnum)mode;
                }
                set
                {
                    global::Module1.agne((global::Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnumTag)value);
                }
            }
        }
    }
}
namespace Jaltevio.NeuralNetworks.BackPropagation
{
    public partial class BestNeuralNetworkDatas : global::Jaltevio.Interop.IProxyContainer, global::Jaltevio.NeuralNetworks.BackPropagation.IBestNeuralNetworkDatas, global::System.IDisposable
    {
        /// <summary>
        /// Private, like the event-args container, and only created by the ProxyHandle getter.
        /// </summary>
        private global::Jaltevio.Interop.Template.BestDatasProxyHandle m_proxy;
        /// <summary>
        /// Reads m_proxy directly, so ProxyHandle must have been read first. Otherwise there is no
        /// handle to call Proxy on.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.BestDatasNativeProxy* GetProxy()
        {
            var proxy = ((global::Jaltevio.Interop.Template.BestDatasProxyHandle)m_proxy).Proxy();
            GC.KeepAlive(this);
            return proxy;
        }
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public virtual unsafe global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if ((null == (global::Jaltevio.Interop.Template.BestDatasProxyHandle)m_proxy))
                {
                    m_proxy = new global::Jaltevio.Interop.Template.BestDatasProxyHandle
                    {
                    };
                }
                return m_proxy;
            }
        }
        /// <summary>
        /// Unlike the proxy base classes, which set Handle to null, this calls Dispose on the
        /// handle object itself. It reads m_proxy directly, so no handle is created on this path.
        /// </summary>
        protected virtual void @Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ((global::System.IDisposable)((global::Jaltevio.Interop.Template.BestDatasProxyHandle)m_proxy)).Dispose();
                GC.KeepAlive(this);
            }
        }
        public void Dispose()
        {
            this.@Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
namespace Jaltevio.Interop.Template
{
    partial class BestDatasProxyHandle : global::Jaltevio.Interop.SafeProxyHandle
    {
    }
}
namespace Jaltevio.NeuralNetworks.BackPropagation
{
    partial class IBestNeuralNetworkDatasRegistration : global::Jaltevio.Interop.IConversionRegistration
    {
    }
}
namespace Jaltevio.NeuralNetworks.BackPropagation
{
    public partial class BestNeuralNetworksStorer : global::Jaltevio.Interop.IProxyContainer, global::Jaltevio.NeuralNetworks.BackPropagation.IBestNeuralNetworksStorer, global::System.IDisposable
    {
        /// <summary>
        /// Holds the storer's handle. As in BestNeuralNetworkDatas, it is filled only by the
        /// ProxyHandle getter.
        /// </summary>
        private global::Jaltevio.Interop.Template.StorerProxyHandle m_proxy;
        /// <summary>
        /// Bypasses the lazy getter, so it has the same precondition as
        /// BestNeuralNetworkDatas.GetProxy: ProxyHandle must have been read first.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.StorerNativeProxy* GetProxy()
        {
            var proxy = ((global::Jaltevio.Interop.Template.StorerProxyHandle)m_proxy).Proxy();
            GC.KeepAlive(this);
            return proxy;
        }
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public virtual unsafe global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if ((null == (global::Jaltevio.Interop.Template.StorerProxyHandle)m_proxy))
                {
                    m_proxy = new global::Jaltevio.Interop.Template.StorerProxyHandle
                    {
                    };
                }
                return m_proxy;
            }
        }
        /// <summary>
        /// Disposes the handle object itself rather than setting its Handle to null, and reads
        /// m_proxy without creating one.
        /// </summary>
        protected virtual void @Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ((global::System.IDisposable)((global::Jaltevio.Interop.Template.StorerProxyHandle)m_proxy)).Dispose();
                GC.KeepAlive(this);
            }
        }
        public void Dispose()
        {
            this.@Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
namespace Jaltevio.Interop.Template
{
    partial class StorerProxyHandle : global::Jaltevio.Interop.SafeProxyHandle
    {
    }
}
namespace Jaltevio.NeuralNetworks.BackPropagation
{
    partial class IBestNeuralNetworksStorerRegistration : global::Jaltevio.Interop.IConversionRegistration
    {
    }
}
namespace Jaltevio.NeuralNetworks.BackPropagation
{
    /// <summary>
    /// Follows the same lazy-handle and clear-on-dispose pattern as NetworkClassifierProxyBase,
    /// over TemplateProxyHandle.
    /// </summary>
    public class StorerProxyBase : global::Jaltevio.Interop.IProxyContainer, global::System.IDisposable
    {
        internal global::Jaltevio.Interop.Template.TemplateProxyHandle m_proxy;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public virtual unsafe global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if ((null == (global::Jaltevio.Interop.Template.TemplateProxyHandle)m_proxy))
                {
                    m_proxy = new global::Jaltevio.Interop.Template.TemplateProxyHandle
                    {
                    };
                }
                return m_proxy;
            }
        }
        public StorerProxyBase()
        {
        }
        /// <summary>
        /// With disposing false nothing happens. With true, reading ProxyHandle may first create
        /// the handle that is then cleared.
        /// </summary>
        protected virtual unsafe void @Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ((global::Jaltevio.Interop.Template.TemplateProxyHandle)ProxyHandle).Handle = null;
                GC.KeepAlive(this);
            }
        }
        public void Dispose()
        {
            this.@Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
