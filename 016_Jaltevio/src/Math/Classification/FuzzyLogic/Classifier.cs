/*
 * Wraps a native fuzzy-logic classifier. The internal constructor allocates 96 bytes of native
 * memory, has Module1.bjrp build a proxy in it for this object, and stores the resulting pointer
 * in a ClassifierProxyHandle that is created on first use. It then creates five two-index indexers
 * that address settings by class index and variable index. Each indexer forwards every read or
 * write to the matching Get or Set method on the owning Classifier. GetProxy hands the raw pointer
 * to interop code, and Dispose clears the handle.
 */
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.System.Generic;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Jaltevio.Math.Classification.FuzzyLogic
{
    public unsafe partial class Classifier : IProxyContainer, IClassifier, IExtendedPropertiesContainer, Jaltevio.System.Serialization.Binary.ISerializable, IDisposable
    {
        /// <summary>
        /// This view can be read and written; the getter calls GC.KeepAlive after the owner's call
        /// so the indexer stays reachable until that call has returned.
        /// </summary>
        public class VariableTypeIndexer : IIndexer2<VariableTypeEnum, int, int>
        {
            Classifier m_owner;
            public VariableTypeIndexer(Classifier owner)
            {
                m_owner = owner;
            }

            public virtual VariableTypeEnum this[int classIndex, int variableIndex] { get { VariableTypeEnum retVal = m_owner.GetVariableType(classIndex, variableIndex); GC.KeepAlive(this); return retVal; } set { m_owner.SetVariableType(classIndex, variableIndex, value); } }
        }

        /// <summary>
        /// This view is read-only because it has only a getter, so ranges cannot be replaced
        /// through it.
        /// </summary>
        public class VariableRangeIndexer : IReadOnlyIndexer2<IRangeD, int, int>
        {
            Classifier m_owner;
            public VariableRangeIndexer(Classifier owner)
            {
                m_owner = owner;
            }

            public virtual IRangeD this[int classIndex, int variableIndex] { get { IRangeD retVal = m_owner.GetVariableRange(classIndex, variableIndex); GC.KeepAlive(this); return retVal; } }
        }

        public class FuzzyFactorIndexer : IIndexer2<double, int, int>
        {
            Classifier m_owner;
            public FuzzyFactorIndexer(Classifier owner)
            {
                m_owner = owner;
            }

            public virtual double this[int classIndex, int variableIndex] { get { double retVal = m_owner.GetFuzzyFactor(classIndex, variableIndex); GC.KeepAlive(this); return retVal; } set { m_owner.SetFuzzyFactor(classIndex, variableIndex, value); } }
        }

        public class VariableSDIndexer : IReadOnlyIndexer2<double, int, int>
        {
            Classifier m_owner;
            public VariableSDIndexer(Classifier owner)
            {
                m_owner = owner;
            }

            public virtual double this[int classIndex, int variableIndex] { get { double retVal = m_owner.GetVariableSD(classIndex, variableIndex); GC.KeepAlive(this); return retVal; } }
        }

        public class VariableWeightIndexer : IIndexer2<double, int, int>
        {
            Classifier m_owner;
            public VariableWeightIndexer(Classifier owner)
            {
                m_owner = owner;
            }

            public virtual double this[int classIndex, int variableIndex] { get { double retVal = m_owner.GetVariableWeight(classIndex, variableIndex); GC.KeepAlive(this); return retVal; } set { m_owner.SetVariableWeight(classIndex, variableIndex, value); } }
        }


        /// <summary>
        /// These properties return the single indexer instances built in the constructor, so
        /// repeated access allocates nothing and all callers share the same objects.
        /// </summary>
        public virtual IIndexer2<VariableTypeEnum, int, int> VariableType { get { return m_functionTypeIndexer; } }
        public virtual IReadOnlyIndexer2<IRangeD, int, int> VariableRange { get { return m_functionRangeIndexer; } }
        public virtual IIndexer2<double, int, int> FuzzyFactor { get { return m_functionFactorIndexer; } }
        public virtual IReadOnlyIndexer2<double, int, int> VariableSD { get { return m_functionSDIndexer; } }
        public virtual IIndexer2<double, int, int> VariableWeight { get { return m_functionWeightIndexer; } }








        /// <summary>
        /// GC.KeepAlive keeps this Classifier reachable until the pointer has been read from the
        /// handle; the returned raw pointer does not keep the object alive, so callers must hold
        /// the Classifier while they use it.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.NativeBlock132* GetProxy()
        {
            Jaltevio.Interop.Template.NativeBlock132* retVal = m_proxy.Proxy();
            GC.KeepAlive(this);
            return retVal;
        }

        private Interop.Template.ClassifierProxyHandle m_proxy;
        [Browsable(false), ReadOnly(true), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle {
            get {
                // The handle is created on first access, so the constructor can assign Handle
                // through this property.
                if (m_proxy == null) {
                    m_proxy = new Interop.Template.ClassifierProxyHandle();
                }
                return m_proxy;
            }
        }






        #region Auto-generated methods

        /// <summary>
        /// Releasing consists only of assigning null to Handle through ProxyHandle.
        /// </summary>
        private void ReleaseProxy() {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// When disposing is false, nothing is done here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing) {
                ReleaseProxy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion

        // internal instantiator
        internal unsafe Classifier(Jaltevio.System.Template.NativeFreeHandle* unmanagedObject) {
            // The 96 bytes requested here must match the size passed to Module1.delete below.
            Jaltevio.Interop.Template.NativeBlock132* memory = (Jaltevio.Interop.Template.NativeBlock132*)Module1.@new(96ul);
            // constructed becomes true only if bjrp returns without throwing; otherwise the
            // finally block frees the 96-byte block, so a failed construction does not leave it
            // allocated.
            bool constructed = false;
            Jaltevio.Interop.Template.NativeBlock132* proxy;
            try {
                // If the allocation returned null, bjrp is skipped and the handle receives a null
                // pointer.
                if (memory != null) {
                    proxy = Module1.bjrp(memory, this, unmanagedObject, true, 1);
                } else {
                    proxy = null;
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete(memory, 96ul);
                }
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;

            // The indexers are created only after the handle is set, and each one holds this
            // Classifier as its owner.
            m_functionTypeIndexer = new VariableTypeIndexer(this);
            m_functionRangeIndexer = new VariableRangeIndexer(this);
            m_functionFactorIndexer = new FuzzyFactorIndexer(this);
            m_functionSDIndexer = new VariableSDIndexer(this);
            m_functionWeightIndexer = new VariableWeightIndexer(this);
        }

        VariableTypeIndexer m_functionTypeIndexer;
        VariableRangeIndexer m_functionRangeIndexer;
        FuzzyFactorIndexer m_functionFactorIndexer;
        VariableSDIndexer m_functionSDIndexer;
        VariableWeightIndexer m_functionWeightIndexer;
    }
}
