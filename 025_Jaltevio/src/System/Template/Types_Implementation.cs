/*
 * Declares fixed 8-byte value types whose only member beyond their field is a static Destroy that
 * hands a pointer to the struct to one Module1 routine. The file also declares the classifier
 * proxy container and the generator classes built on it. ClassifierProxyBase creates a
 * ClassifierProxyHandle2 on first read of ProxyHandle and sets its Handle to null on
 * Dispose(true), and ClassifierGeneratorBase2 clears that Handle once more before chaining to the
 * base. MocaClassifierGeneratorBase adds three synchronized events and settable configuration
 * properties. MONNAGenerator overrides FeatureSelector only to forward to the base.
 */
using System;
using System.Runtime.InteropServices;
namespace Jaltevio.System.Template
{
    /// <summary>
    /// Sequential layout with Size = 8 and a single long gives the struct exactly 8 bytes, so a
    /// pointer to it spans 8 bytes held elsewhere. Changing the field or the size breaks that match
    /// for all five structs.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    internal unsafe struct NeuralNativeHandleA
    {
        /// <summary>
        /// Private and never read in the managed code here. It only gives the struct its 8-byte
        /// size.
        /// </summary>
        private long data;
        /// <summary>
        /// Static and pointer-taking, so it acts on the memory the pointer addresses rather than on
        /// a copy. It passes that pointer unchanged to Module1.agim and does nothing else.
        /// </summary>
        public static void Destroy(global::Jaltevio.System.Template.NeuralNativeHandleA* handle)
        {
            global::Module1.agim(handle);
        }
    }
    /// <summary>
    /// Same 8-byte layout contract as NeuralNativeHandleA; only the native routine called on destroy
    /// differs.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    internal unsafe struct NeuralNativeHandleB
    {
        private long data;
        public static void Destroy(global::Jaltevio.System.Template.NeuralNativeHandleB* handle)
        {
            // The pointer's struct type alone decides which Module1 routine runs, so a caller must
            // use the Destroy that belongs to the struct it holds.
            global::Module1.agio(handle);
        }
    }
    /// <summary>
    /// Same 8-byte layout contract as NeuralNativeHandleA; only the native routine called on destroy
    /// differs.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    internal unsafe struct NeuralNativeHandleC
    {
        private long data;
        public static void Destroy(global::Jaltevio.System.Template.NeuralNativeHandleC* handle)
        {
            // Hands the pointer unchanged to Module1.agii. No managed state changes.
            global::Module1.agii(handle);
        }
    }
    /// <summary>
    /// Same 8-byte layout contract as NeuralNativeHandleA; only the native routine called on destroy
    /// differs.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    internal unsafe struct NeuralNativeHandleD
    {
        private long data;
        public static void Destroy(global::Jaltevio.System.Template.NeuralNativeHandleD* handle)
        {
            // Hands the pointer unchanged to Module1.agik.
            global::Module1.agik(handle);
        }
    }
    /// <summary>
    /// Same 8-byte layout contract as NeuralNativeHandleA; only the native routine called on destroy
    /// differs.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    internal unsafe struct NeuralNativeHandleE
    {
        private long data;
        public static void Destroy(global::Jaltevio.System.Template.NeuralNativeHandleE* handle)
        {
            // Hands the pointer unchanged to Module1.agig.
            global::Module1.agig(handle);
        }
    }
}
namespace Jaltevio.NeuralNetworks.Classification
{
    /// <summary>
    /// Follows the same lazy-handle and clear-on-dispose pattern as NetworkClassifierProxyBase,
    /// using ClassifierProxyHandle2.
    /// </summary>
    public class ClassifierProxyBase : global::Jaltevio.Interop.IProxyContainer, global::System.IDisposable
    {
        /// <summary>
        /// Stays null until ProxyHandle is first read. Code elsewhere in the assembly that reads
        /// this field directly may see null.
        /// </summary>
        internal global::Jaltevio.Interop.Template.ClassifierProxyHandle2 m_proxy;
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public virtual unsafe global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                if ((null == (global::Jaltevio.Interop.Template.ClassifierProxyHandle2)m_proxy))
                {
                    m_proxy = new global::Jaltevio.Interop.Template.ClassifierProxyHandle2
                    {
                    };
                }
                return m_proxy;
            }
        }
        public ClassifierProxyBase()
        {
        }
        /// <summary>
        /// Only disposing true clears the Handle, and reaching it through ProxyHandle may create
        /// the handle first.
        /// </summary>
        protected virtual unsafe void @Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ((global::Jaltevio.Interop.Template.ClassifierProxyHandle2)ProxyHandle).Handle = null;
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
    public abstract partial class ClassifierGeneratorBase2 : global::Jaltevio.NeuralNetworks.Classification.ClassifierProxyBase, global::Jaltevio.Math.Classification.IClassifierGenerator
    {
        private unsafe void ReleaseProxy()
        {
            ((global::Jaltevio.Interop.Template.ClassifierProxyHandle2)ProxyHandle).Handle = null;
            GC.KeepAlive(this);
        }
        /// <summary>
        /// With true, ReleaseProxy runs first and the base call sits in finally, so the base still
        /// runs if the release throws. Both steps write null to the same Handle.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute]
        protected override void @Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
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
    /// <summary>
    /// Adds inner-classifier events and plain configuration properties on top of
    /// ClassifierGeneratorBase2. Disposal is inherited unchanged, so Dispose does not reset these
    /// properties or detach event handlers.
    /// </summary>
    public abstract class MocaClassifierGeneratorBase : global::Jaltevio.Math.Classification.ClassifierGeneratorBase2, global::Jaltevio.Math.Classification.IMOCAGenerator
    {
        private global::Jaltevio.Math.Classification.MOCAGeneratorEventHandler innerClassifierLearning;
        private global::Jaltevio.Math.Classification.MOCAGeneratorEventHandler innerClassifierLearned;
        private global::Jaltevio.Math.Classification.MOCAGeneratorEventHandler innerClassifiersLearnFinished;
        /// <summary>
        /// Uses the same synchronized add and remove pattern as the
        /// NeuralNetworkClassifierGenerator events. Locking on this object serializes subscription
        /// changes on one instance.
        /// </summary>
        public virtual event global::Jaltevio.Math.Classification.MOCAGeneratorEventHandler @InnerClassifierLearning
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.innerClassifierLearning = (global::Jaltevio.Math.Classification.MOCAGeneratorEventHandler)global::System.Delegate.Combine(this.innerClassifierLearning, (global::System.Delegate)value);
                GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.innerClassifierLearning = (global::Jaltevio.Math.Classification.MOCAGeneratorEventHandler)global::System.Delegate.Remove(this.innerClassifierLearning, (global::System.Delegate)value);
                GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        protected virtual void @raise_InnerClassifierLearning(object sender, global::Jaltevio.Math.Classification.IMOCAGeneratorEventArgs e)
        {
            // Copying to a local keeps the null check and the invoke on the same list if a handler
            // is removed concurrently.
            global::Jaltevio.Math.Classification.MOCAGeneratorEventHandler handler = this.innerClassifierLearning;
            if ((null != (object)handler))
            {
                handler.Invoke(sender, e);
            }
        }
        public virtual event global::Jaltevio.Math.Classification.MOCAGeneratorEventHandler @InnerClassifierLearned
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.innerClassifierLearned = (global::Jaltevio.Math.Classification.MOCAGeneratorEventHandler)global::System.Delegate.Combine(this.innerClassifierLearned, (global::System.Delegate)value);
                GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.innerClassifierLearned = (global::Jaltevio.Math.Classification.MOCAGeneratorEventHandler)global::System.Delegate.Remove(this.innerClassifierLearned, (global::System.Delegate)value);
                GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        protected virtual void @raise_InnerClassifierLearned(object sender, global::Jaltevio.Math.Classification.IMOCAGeneratorEventArgs e)
        {
            global::Jaltevio.Math.Classification.MOCAGeneratorEventHandler handler = this.innerClassifierLearned;
            if ((null != (object)handler))
            {
                handler.Invoke(sender, e);
            }
        }
        public virtual event global::Jaltevio.Math.Classification.MOCAGeneratorEventHandler @InnerClassifiersLearnFinished
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.innerClassifiersLearnFinished = (global::Jaltevio.Math.Classification.MOCAGeneratorEventHandler)global::System.Delegate.Combine(this.innerClassifiersLearnFinished, (global::System.Delegate)value);
                GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.innerClassifiersLearnFinished = (global::Jaltevio.Math.Classification.MOCAGeneratorEventHandler)global::System.Delegate.Remove(this.innerClassifiersLearnFinished, (global::System.Delegate)value);
                GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        protected virtual void @raise_InnerClassifiersLearnFinished(object sender, global::Jaltevio.Math.Classification.IMOCAGeneratorEventArgs e)
        {
            global::Jaltevio.Math.Classification.MOCAGeneratorEventHandler handler = this.innerClassifiersLearnFinished;
            if ((null != (object)handler))
            {
                handler.Invoke(sender, e);
            }
        }
        /// <summary>
        /// These auto-properties keep their values in compiler-generated fields of this instance
        /// and make no Module1 call. Until set, they are null, the enum's zero value, or false.
        /// </summary>
        public virtual global::Jaltevio.Math.Classification.IFeatureSelector @FeatureSelector { get; set; }
        public virtual global::Jaltevio.Math.Classification.IClassifierGenerator @InnerClassifierGenerator { get; set; }
        public virtual global::Jaltevio.Math.IDeviationEvaluationFunction @DeviationEvaluationFunction { get; set; }
        public virtual global::Jaltevio.Math.IDeviationEvaluationFunction @InnerDeviationEvaluationFunction { get; set; }
        public virtual global::Jaltevio.Math.Classification.BinaryClassifierCombinationMethodEnum @BinaryClassifierCombinationMethod { get; set; }
        /// <summary>
        /// The U1 attributes marshal the bool as a single byte on both the getter and the setter.
        /// </summary>
        public virtual bool @ReuseClassifierGeneratorClassifier { [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] get; [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] set; }
        /// <summary>
        /// Each internal On method raises its event with this generator as sender, leaving the
        /// protected virtual raise methods as the point a subclass can override.
        /// </summary>
        internal void OnInnerClassifierLearning(global::Jaltevio.Math.Classification.IMOCAGeneratorEventArgs e)
        {
            this.raise_InnerClassifierLearning(this, e);
        }
        internal void OnInnerClassifierLearned(global::Jaltevio.Math.Classification.IMOCAGeneratorEventArgs e)
        {
            this.raise_InnerClassifierLearned(this, e);
        }
        internal void OnInnerClassifiersLearnFinished(global::Jaltevio.Math.Classification.IMOCAGeneratorEventArgs e)
        {
            this.raise_InnerClassifiersLearnFinished(this, e);
        }
    }
}
namespace Jaltevio.NeuralNetworks.Classification
{
    public partial class MONNAGenerator : global::Jaltevio.Math.Classification.MocaClassifierGeneratorBase, global::Jaltevio.NeuralNetworks.Classification.IMONNAGenerator, global::Jaltevio.System.Serialization.Binary.ISerializable
    {
        /// <summary>
        /// Forwards to the base auto-property, so getting or setting behaves exactly as in
        /// MocaClassifierGeneratorBase.
        /// </summary>
        public override global::Jaltevio.Math.Classification.IFeatureSelector @FeatureSelector { get => base.FeatureSelector; set => base.FeatureSelector = value; }
        /// <summary>
        /// Returns one static DefaultValuesClass shared by every MONNAGenerator. Its nested class
        /// declares no members here.
        /// </summary>
        public static global::Jaltevio.NeuralNetworks.Classification.MONNAGenerator.DefaultValuesClass @DefaultValues
        {
            get => __DefaultValues;
        }
        private static global::Jaltevio.NeuralNetworks.Classification.MONNAGenerator.DefaultValuesClass __DefaultValues = new global::Jaltevio.NeuralNetworks.Classification.MONNAGenerator.DefaultValuesClass
        {
        };
        public partial class DefaultValuesClass
        {
        }
    }
}
