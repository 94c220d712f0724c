using System;
using System.Collections.Generic;

namespace Jaltevio.Images.Filtering.Kriging
{
    /// <summary>
    /// Kriging function object.
    /// </summary>
    public abstract partial class CauchyVariogramBase : Jaltevio.Interop.IProxyContainer, Jaltevio.Images.Filtering.Kriging.IFunction, Jaltevio.System.Collections.ICollectionItem, Jaltevio.System.IPropertyChangeEvents, Jaltevio.System.Serialization.Xml.ISerializable, global::System.IDisposable
    {
        #region Fields

        internal Jaltevio.Interop.Template.CauchyProxyHandle m_proxy;

        #endregion
        #region Dispose

        /// <summary>
        /// Destroys the underlying unmanaged object and frees all memory associated with it.
        /// </summary>
        private unsafe void DestroyProxy()
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }

        #endregion
        #region Sill

        /// <summary>
        /// Gets the collection of sill values.
        /// </summary>
        public virtual Jaltevio.System.Generic.IIndexer<double, int> Sill
        {
            get { return m_sillIndexer; }
        }
        internal SillIndexer m_sillIndexer;

        /// <summary>
        /// Provides indexed access to the sill values of a kriging function object.
        /// </summary>
        public class SillIndexer : Jaltevio.System.Generic.IIndexer<double, int>
        {
            /// <summary>
            /// Initializes an instance of SillIndexer.
            /// </summary>
            /// <param name="owner">The kriging function for which the sill values are indexed.</param>
            public SillIndexer(CauchyVariogramBase owner)
            {
                m_owner = owner;
            }
            private CauchyVariogramBase m_owner;

            /// <summary>
            /// Gets or sets a sill value.
            /// </summary>
            /// <param name="axis">The index of the sill value to return or set.</param>
            /// <returns>The sill value at the indicated index.</returns>
            public virtual double this[int axis]
            {
                get
                {
                    double retVal = m_owner.GetSill(axis);
                    GC.KeepAlive(this);
                    return retVal;
                }
                set { m_owner.SetSill(axis, value); }
            }
        }

        #endregion
        #region Parameters

        /// <summary>
        /// Gets the collection of parameter values.
        /// </summary>
        public virtual Jaltevio.System.Generic.IIndexer<double, int> Parameter
        {
            get { return m_parameterIndexer; }
        }
        internal ParameterIndexer m_parameterIndexer;

        /// <summary>
        /// Provides indexed access to the parameter values of a kriging function object.
        /// </summary>
        public class ParameterIndexer : Jaltevio.System.Generic.IIndexer<double, int>
        {
            /// <summary>
            /// Initializes an instance of ParameterIndexer.
            /// </summary>
            /// <param name="owner">The kriging function for which the parameter values are indexed.</param>
            public ParameterIndexer(CauchyVariogramBase owner)
            {
                m_owner = owner;
            }

            private CauchyVariogramBase m_owner;

            /// <summary>
            /// Gets or sets a parameter value.
            /// </summary>
            /// <param name="axis">The index of the parameter value to return or set.</param>
            /// <returns>The parameter value at the indicated index.</returns>
            public virtual double this[int axis]
            {
                get
                {
                    double retVal = m_owner.GetParameter(axis);
                    GC.KeepAlive(this);
                    return retVal;
                }
                set { m_owner.SetParameter(axis, value); }
            }
        }

        /// <summary>
        /// Gets the collection of parameter names.
        /// </summary>
        public virtual Jaltevio.System.Generic.IReadOnlyIndexer<Jaltevio.System.LIString, int> ParameterName
        {
            get { return m_parameterNameIndexer; }
        }
        internal ParameterNameIndexer m_parameterNameIndexer;

        /// <summary>
        /// Provides indexed access to the parameter names of a kriging function object.
        /// </summary>
        public class ParameterNameIndexer : Jaltevio.System.Generic.IReadOnlyIndexer<Jaltevio.System.LIString, int>
        {
            /// <summary>
            /// Initializes an instance of ParameterNameIndexer.
            /// </summary>
            /// <param name="owner">The kriging function for which the parameter names are indexed.</param>
            public ParameterNameIndexer(CauchyVariogramBase owner)
            {
                m_owner = owner;
            }
            private CauchyVariogramBase m_owner;

            /// <summary>
            /// Gets a parameter name.
            /// </summary>
            /// <param name="axis">The index of the parameter name to return.</param>
            /// <returns>The parameter name at the indicated index.</returns>
            public virtual Jaltevio.System.LIString this[int axis]
            {
                get
                {
                    Jaltevio.System.LIString retVal = m_owner.GetParameterName(axis);
                    GC.KeepAlive(this);
                    return retVal;
                }
            }
        }

        #endregion
        #region ReadXml

        /// <summary>
        /// Creates the unmanaged object and initializes all properties from the serialization data.
        /// </summary>
        /// <param name="r">The XmlReader used to read the serialization data.</param>
        public virtual void ReadXml(global::System.Xml.XmlReader r)
        {
            // The elements are read in a fixed order: Filter, the second and third parameter
            // values, IsAnisotropic, Angle, Anisotropy, then the Sill element. Reordering these
            // reads breaks loading of saved data.
            bool filter = bool.Parse(r.ReadElementString());

            // Invariant culture makes "0.5" parse the same whatever the thread's locale, so saved
            // files load on any machine.
            double parameter2 = double.Parse(r.ReadElementString(), global::System.Globalization.CultureInfo.InvariantCulture);
            double parameter3 = double.Parse(r.ReadElementString(), global::System.Globalization.CultureInfo.InvariantCulture);
            bool isAnisotropic = bool.Parse(r.ReadElementString());
            double angle = double.Parse(r.ReadElementString(), global::System.Globalization.CultureInfo.InvariantCulture);
            double anisotropy = double.Parse(r.ReadElementString(), global::System.Globalization.CultureInfo.InvariantCulture);

            // Sill values are stored as attributes named Value_0, Value_1 and so on, on the Sill
            // element. They must be read before ReadStartElement moves the reader past that
            // element.
            List<double> sills = new List<double>();
            long variogramCount = 0; // Get the number of variogram functions used to create the kriging function.
            string variogram = null;
            // Counting stops at the first missing index. With Value_0, Value_1 and Value_3, only
            // two sills are read. With no Value_0, the list is empty and the object is created
            // with zero variograms.
            r.MoveToContent();
            while ((variogram = r.GetAttribute("Value_" + variogramCount)) != null)
            {
                variogramCount++;
                sills.Add(double.Parse(variogram, global::System.Globalization.CultureInfo.InvariantCulture));
            }
            
            // This consumes the Sill start tag only after its attributes have been collected.
            r.ReadStartElement("Sill");
            // The unmanaged object is created first, sized by the number of sills, because the
            // property and sill setters below act on it.
            CreateUnmanagedObject(sills.Count);

            IsAnisotropic = isAnisotropic;
            Angle = angle;
            Anisotropy = anisotropy;
            Filter = filter;

            // Each sill goes to the same index it had in the attribute name.
            for (int i = 0; i < sills.Count; i++)
            {
                SetSill(i, sills[i]);
            }


            // Parameter 0 is never set from the saved data. Parameters 1 and 2 are applied only
            // when this function defines that many, so unused saved values are ignored.
            if (ParameterCount > 1)
            {
                SetParameter(1, parameter2);
            }

            if (ParameterCount > 2)
            {
                SetParameter(2, parameter3);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the type of kriging function.
        /// </summary>
        protected int FunctionType { get; }

        /// <summary>
        /// Gets the name of the kriging variogram function object.
        /// </summary>
        public virtual Jaltevio.System.LIString Name { get; }

        /// <summary>
        /// Gets the number of parameters defined by this kriging variogram function object.
        /// </summary>
        public virtual int ParameterCount { get; }

        /// <summary>
        /// Gets a value that indicates whether this kriging function is defined as an anisotropic variogram.
        /// </summary>
        public virtual bool IsAnisotropic { get; set; }

        /// <summary>
        /// Gets or sets the angle of the dominant direction of an anisotropic kriging function.
        /// </summary>
        public virtual double Angle { get; set; }

        /// <summary>
        /// Gets or sets the anisotropic factor of an anisotropic kriging function.
        /// </summary>
        public virtual double Anisotropy { get; set; }

        /// <summary>
        /// Gets a value that indicates whether the data will be filtered in the kriging calculations using this kriging function.
        /// </summary>
        public virtual bool Filter { get; set; }

        /// <summary>
        /// Gets the collection to which this kriging function belongs.
        /// </summary>
        public virtual object Collection { get; set; }

        #endregion
        #region PropertyChanging

        /// <summary>
        /// This is created lazily by GetPropertyChanging, so it stays null until an event accessor
        /// or the raise method first touches it.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null)
                m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
            return m_PropertyChanging;
        }
        /// <summary>
        /// Occurs when a property value is changing.
        /// </summary>
        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The handler state is taken before adding, so the native notification is attached
                // only once, when the first handler arrives.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers)
                    global::Module1.AttachCauchyPropertyChanging(GetProxy());
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                // The native notification is detached only when handlers existed before this
                // removal and none remain after it. Removing from an empty list never detaches.
                bool hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                if (hadHandlers == expected)
                {
                    if (!GetPropertyChanging())
                        global::Module1.DetachCauchyPropertyChanging(GetProxy());
                }
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Raises the PropertyChanging event.
        /// </summary>
        /// <param name="sender">The <see cref="IPropertyChangeEvents"/> that raised the event.</param>
        /// <param name="e">An <see cref="IPropertyChangingEventArgs"/> that contains the event data.</param>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "It is an event.")]
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            // Handlers receive the sender first and the event data second.
            object[] args = null;
            args = new object[] { sender, e };
            GetPropertyChanging().Invoke(args);
            GC.KeepAlive(this);
        }
        #endregion
        #region PropertyChanged

        /// <summary>
        /// This is created lazily by GetPropertyChanged, so it stays null until an event accessor
        /// or the raise method first touches it.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged == null)
                m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
            return m_PropertyChanged;
        }
        /// <summary>
        /// Occurs when a property value has changed.
        /// </summary>
        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // The handler state is taken before adding, so the native notification is attached
                // only once, when the first handler arrives.
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!hadHandlers)
                    global::Module1.AttachCauchyPropertyChanged(GetProxy());
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                // The native notification is detached only when handlers existed before this
                // removal and none remain after it.
                bool hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if (hadHandlers == expected)
                {
                    if (!GetPropertyChanged())
                        global::Module1.DetachCauchyPropertyChanged(GetProxy());
                }
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="sender">The <see cref="IPropertyChangeEvents"/> that raised the event.</param>
        /// <param name="e">An <see cref="IPropertyChangedEventArgs"/> that contains the event data.</param>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "It is an event.")]
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            object[] args = null;
            args = new object[] { sender, e };
            GetPropertyChanged().Invoke(args);
            GC.KeepAlive(this);
        }
        #endregion

        /// <summary>
        /// This returns a raw pointer into the proxy. KeepAlive keeps this object from being
        /// collected before the pointer is obtained.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.ProxyStruct* GetProxy()
        {
            Jaltevio.Interop.Template.ProxyStruct* retVal = m_proxy.Proxy();
            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>
        /// Gets a reference to the proxy handle.
        /// </summary>
        /// <value>The proxy handle.</value>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.ReadOnly(true)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                // The handle is created on first access, so this property never returns null.
                // DestroyProxy also goes through it.
                if (m_proxy == null) m_proxy = new Jaltevio.Interop.Template.CauchyProxyHandle();
                return m_proxy;
            }
        }

        /// <summary>
        /// Initializes the object.
        /// </summary>
        public CauchyVariogramBase()
        {
            // All three indexers are created here, so Sill, Parameter and ParameterName are never
            // null once construction ends.
            m_parameterNameIndexer = new ParameterNameIndexer(this);
            m_parameterIndexer = new ParameterIndexer(this);
            m_sillIndexer = new SillIndexer(this);
        }

        #region Other

        /// <summary>
        /// Create an instance of the kriging function object. 
        /// </summary>
        /// <param name="variogramCount">The number of variograms used to create the kriging function.</param>
        internal virtual void CreateUnmanagedObject(int variogramCount)
        {
        }

        #endregion
        #region IDisposable

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public void Dispose()
        {
            // After explicit disposal the finalizer is suppressed, so release work does not run
            // twice.
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Releases the unmanaged resources used by this object and, optionally, releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The proxy handle is cleared only on explicit disposal, not on the finalizer path.
            if (disposing)
                DestroyProxy();
        }

        #endregion
    }
}
