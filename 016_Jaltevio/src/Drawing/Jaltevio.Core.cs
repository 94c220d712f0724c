/*
 * Wraps native objects in three managed classes, StandardProperties, TextProperties and Axes, each
 * holding a pointer to a native proxy inside a SafeProxyHandle subclass. Each internal constructor
 * allocates a 160-byte block, has a Module1 routine build the proxy there around the given
 * unmanaged object, and stores the result in the handle; GetProxy, the event accessors and Dispose
 * later work through that handle. PropertyChanging and PropertyChanged subscribers sit in lazily
 * created weak multicast lists, and a native hook is called only when a list's bool test flips
 * across an Add or Remove. StandardProperties and TextProperties also write their non-null
 * properties as XML elements and read them back in the same fixed order.
 */
namespace Jaltevio.Drawing
{
    [global::System.ComponentModel.TypeConverterAttribute(typeof(global::System.ComponentModel.ExpandableObjectConverter))]
    public partial class StandardProperties : Jaltevio.Interop.IProxyContainer, IStandardProperties, Jaltevio.System.IPropertyChangeEvents, global::System.ICloneable, Jaltevio.System.Serialization.Xml.ISerializable, global::System.IDisposable
    {
        /// <summary>
        /// Set by the constructor through ProxyHandle; the event accessors and GetProxy read it
        /// directly, so they rely on the constructor having run.
        /// </summary>
        private Jaltevio.Interop.Template.StandardPropertiesHandle m_proxy;
        /// <summary>
        /// Holds PropertyChanging subscribers; it stays null until the first call to
        /// GetPropertyChanging creates it.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;
        /// <summary>
        /// Creates the list on first use, so every caller gets a non-null list and may call Add,
        /// Remove, Invoke or the bool test directly.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null)
            {
                m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }
        /// <summary>
        /// The native side is told about subscriptions only at the edges: the first effective Add
        /// calls Module1.bbwj, and the Remove that makes the list test false calls Module1.bbwi.
        /// </summary>
        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add {
                bool hadHandlers;
                // The list is tested before Add, so the result describes the state before this
                // subscriber joins. With two subscribers, the first sees false and triggers the
                // native call, and the second sees true and skips it.
                hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.BufferInfo* proxy = m_proxy.Proxy();
                    // Keeps this object reachable after its raw proxy pointer has been read, so
                    // the handle holding that pointer cannot be finalized while the pointer is in
                    // hand.
                    global::System.GC.KeepAlive(this);
                    Module1.bbwj(proxy);
                }
                // Keeps this object alive until the native call above has returned.
                global::System.GC.KeepAlive(this);
            }
            remove {
                bool hadHandlers;
                hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                // Both tests are needed. With two subscribers, removing one goes true to true and
                // makes no native call, while removing the last goes true to false and calls
                // Module1.bbwi. Removing from an empty list starts at false, so it makes no call.
                if (hadHandlers && !GetPropertyChanging())
                {
                    Jaltevio.Interop.Template.BufferInfo* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bbwi(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Packs sender and e into an object array because the weak multicast list invokes its
        /// targets with an argument array and not with typed parameters.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            object[] args = new object[] {
                sender,
                e
            };
            // Goes through the lazy getter, so raising with no subscribers invokes an empty list
            // instead of failing on a null field.
            GetPropertyChanging().Invoke(args);
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Same lazy creation as GetPropertyChanging, but for the PropertyChanged list.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged == null)
            {
                m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }
        /// <summary>
        /// Mirrors PropertyChanging. The first effective subscriber triggers Module1.bbwh, and the
        /// Remove that leaves the list testing false triggers Module1.bbwg.
        /// </summary>
        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add {
                bool hadHandlers;
                // Tested before Add, so only the subscription that finds the list false makes the
                // native call.
                hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.BufferInfo* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bbwh(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove {
                bool hadHandlers;
                hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                // A Remove that takes the list from true to false is the only case that calls
                // Module1.bbwg.
                if (hadHandlers && !GetPropertyChanged())
                {
                    Jaltevio.Interop.Template.BufferInfo* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bbwg(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            object[] args = new object[] {
                sender,
                e
            };
            GetPropertyChanged().Invoke(args);
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Returns the raw native proxy pointer for internal callers. The KeepAlive runs after the
        /// read so the handle is not finalized while the pointer is being fetched.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.BufferInfo* GetProxy()
        {
            Jaltevio.Interop.Template.BufferInfo* proxy = m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return proxy;
        }
        /// <summary>
        /// Hidden from designers and the debugger, and read-only for the property grid.
        /// </summary>
        [global::System.ComponentModel.ReadOnly(true)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.Browsable(false)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get {
                // Lazily creates an empty handle, so the constructor can assign Handle through
                // this getter even though m_proxy starts null.
                if (m_proxy == null)
                {
                    m_proxy = new Jaltevio.Interop.Template.StandardPropertiesHandle();
                }
                return m_proxy;
            }
        }
        /// <summary>
        /// Writes one element per property that has a value and skips null ones, always in the
        /// order Visible, LineStyle, LineColor, LineWidth, FillStyle, FillColor, HatchStyle,
        /// BackMode, BackColor, RasterOp. ReadXml depends on that order.
        /// </summary>
        public virtual void WriteXml(global::System.Xml.XmlWriter w)
        {
            // Each property getter is read once into a local, so the HasValue test and the written
            // value come from the same read.
            global::System.Nullable<bool> visible = Visible;
            if (visible.HasValue)
            {
                // Invariant culture makes the text "True" or "False" on every machine, which
                // bool.Parse in ReadXml accepts.
                w.WriteElementString("Visible", visible.Value.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
            }
            global::System.Nullable<LineStyleEnum> lineStyle = LineStyle;
            if (lineStyle.HasValue)
            {
                // Enum values are written by name, which Enum.Parse in ReadXml turns back into the
                // value.
                w.WriteElementString("LineStyle", lineStyle.Value.ToString());
            }
            global::System.Nullable<global::System.Drawing.Color> lineColor = LineColor;
            if (lineColor.HasValue)
            {
                // Colours and sizes go through the shared Helper with invariant culture, so number
                // formatting does not depend on the current locale.
                Jaltevio.System.Serialization.Xml.Helper.Write(w, lineColor.Value, "LineColor", global::System.Globalization.CultureInfo.InvariantCulture);
            }
            global::System.Nullable<global::System.Drawing.SizeF> lineWidth = LineWidth;
            if (lineWidth.HasValue)
            {
                Jaltevio.System.Serialization.Xml.Helper.Write(w, lineWidth.Value, "LineWidth", global::System.Globalization.CultureInfo.InvariantCulture);
            }
            global::System.Nullable<FillStyleEnum> fillStyle = FillStyle;
            if (fillStyle.HasValue)
            {
                w.WriteElementString("FillStyle", fillStyle.Value.ToString());
            }
            global::System.Nullable<global::System.Drawing.Color> fillColor = FillColor;
            if (fillColor.HasValue)
            {
                Jaltevio.System.Serialization.Xml.Helper.Write(w, fillColor.Value, "FillColor", global::System.Globalization.CultureInfo.InvariantCulture);
            }
            global::System.Nullable<HatchStyleEnum> hatchStyle = HatchStyle;
            if (hatchStyle.HasValue)
            {
                w.WriteElementString("HatchStyle", hatchStyle.Value.ToString());
            }
            global::System.Nullable<BackModeEnum> backMode = BackMode;
            if (backMode.HasValue)
            {
                w.WriteElementString("BackMode", backMode.Value.ToString());
            }
            global::System.Nullable<global::System.Drawing.Color> backColor = BackColor;
            if (backColor.HasValue)
            {
                Jaltevio.System.Serialization.Xml.Helper.Write(w, backColor.Value, "BackColor", global::System.Globalization.CultureInfo.InvariantCulture);
            }
            global::System.Nullable<RasterOpEnum> rasterOp = RasterOp;
            if (rasterOp.HasValue)
            {
                w.WriteElementString("RasterOp", rasterOp.Value.ToString());
            }
            // Keeps this object alive until every property getter above has finished with the
            // native object.
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Expects the reader to be positioned on the first child element. It checks names in the
        /// same order WriteXml uses, and any property whose element is not at the current position
        /// is set to null. If WriteXml skipped a null LineStyle, the reader finds LineColor after
        /// Visible, so LineStyle becomes null and LineColor is still read. An element that appears
        /// out of this order is not matched.
        /// </summary>
        public virtual void ReadXml(global::System.Xml.XmlReader r)
        {
            if (r.Name == "Visible")
            {
                // ReadElementString consumes the element and moves the reader to the next node, so
                // the following name check sees the next sibling. bool.Parse throws
                // FormatException on text other than true or false, in any letter case.
                Visible = bool.Parse(r.ReadElementString("Visible"));
            }
            else
            {
                // A missing element clears the property, so a read overwrites every property and
                // does not merge into earlier values.
                Visible = null;
            }
            if (r.Name == "LineStyle")
            {
                // Enum.Parse throws ArgumentException for a name that is not a member, and the
                // properties after it are then left unread.
                LineStyle = (LineStyleEnum)global::System.Enum.Parse(typeof(LineStyleEnum), r.ReadElementString("LineStyle"));
            }
            else
            {
                LineStyle = null;
            }
            if (r.Name == "LineColor")
            {
                global::System.Drawing.Color lineColor = default(global::System.Drawing.Color);
                // Reads into a default-initialized local, then assigns it to the property.
                Jaltevio.System.Serialization.Xml.Helper.Read(r, ref lineColor, "LineColor", global::System.Globalization.CultureInfo.InvariantCulture);
                LineColor = lineColor;
            }
            else
            {
                LineColor = null;
            }
            if (r.Name == "LineWidth")
            {
                global::System.Drawing.SizeF lineWidth = default(global::System.Drawing.SizeF);
                Jaltevio.System.Serialization.Xml.Helper.Read(r, ref lineWidth, "LineWidth", global::System.Globalization.CultureInfo.InvariantCulture);
                LineWidth = lineWidth;
            }
            else
            {
                LineWidth = null;
            }
            if (r.Name == "FillStyle")
            {
                FillStyle = (FillStyleEnum)global::System.Enum.Parse(typeof(FillStyleEnum), r.ReadElementString("FillStyle"));
            }
            else
            {
                FillStyle = null;
            }
            if (r.Name == "FillColor")
            {
                global::System.Drawing.Color fillColor = default(global::System.Drawing.Color);
                Jaltevio.System.Serialization.Xml.Helper.Read(r, ref fillColor, "FillColor", global::System.Globalization.CultureInfo.InvariantCulture);
                FillColor = fillColor;
            }
            else
            {
                FillColor = null;
            }
            if (r.Name == "HatchStyle")
            {
                HatchStyle = (HatchStyleEnum)global::System.Enum.Parse(typeof(HatchStyleEnum), r.ReadElementString("HatchStyle"));
            }
            else
            {
                HatchStyle = null;
            }
            if (r.Name == "BackMode")
            {
                BackMode = (BackModeEnum)global::System.Enum.Parse(typeof(BackModeEnum), r.ReadElementString("BackMode"));
            }
            else
            {
                BackMode = null;
            }
            if (r.Name == "BackColor")
            {
                global::System.Drawing.Color backColor = default(global::System.Drawing.Color);
                Jaltevio.System.Serialization.Xml.Helper.Read(r, ref backColor, "BackColor", global::System.Globalization.CultureInfo.InvariantCulture);
                BackColor = backColor;
            }
            else
            {
                BackColor = null;
            }
            if (r.Name == "RasterOp")
            {
                RasterOp = (RasterOpEnum)global::System.Enum.Parse(typeof(RasterOpEnum), r.ReadElementString("RasterOp"));
            }
            else
            {
                RasterOp = null;
            }
            // Keeps this object alive until all the property setters have reached the native
            // object.
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Runs Library.Initialize before any instance is built or any static member is used.
        /// </summary>
        static StandardProperties()
        {
            Library.Initialize();
        }
        public override string ToString()
        {
            return "";
        }
        /// <summary>
        /// Only internal code can wrap an existing unmanaged object. Steps: allocate 160 bytes,
        /// build the proxy there with this object as the managed owner, then store the proxy
        /// pointer in the handle.
        /// </summary>
        internal unsafe StandardProperties(Jaltevio.System.Template.NativeStub69* unmanagedObject)
        {
            // The 160-byte size is passed to both the allocation and the delete in the catch
            // block, so the two must stay equal.
            Jaltevio.Interop.Template.BufferInfo* memory = (Jaltevio.Interop.Template.BufferInfo*)Module1.@new(160UL);
            Jaltevio.Interop.Template.BufferInfo* proxy = null;
            try
            {
                // If the allocation returns null, proxy stays null and a null Handle is stored
                // without building anything.
                if (memory != null)
                {
                    // Module1.bbwk receives the raw block, this managed object, the unmanaged
                    // object, true and 1, and returns the proxy pointer kept in the handle.
                    proxy = Module1.bbwk(memory, this, unmanagedObject, true, 1);
                }
            }
            catch
            {
                // If building the proxy throws, the block would otherwise not be reachable from
                // any handle, so it is freed here with the same size before the exception is
                // rethrown.
                Module1.delete((void*)memory, 160UL);
                throw;
            }
            // Goes through ProxyHandle rather than m_proxy, because that getter creates the handle
            // object that the event accessors and GetProxy later read directly.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Only the disposing path does anything here: it clears the handle's pointer. A call with
        /// false, such as from a derived finalizer, leaves the handle to its own cleanup.
        /// </summary>
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Uses ProxyHandle, so disposing still works on an object whose handle was never
                // created; in that case an empty one is made and cleared.
                ProxyHandle.Handle = null;
                global::System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Standard dispose pattern: it runs the managed cleanup path and then stops the runtime
        /// from finalizing this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }
    }
}
namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Stores the native proxy for StandardProperties. Proxy() reads the base Handle back as the
    /// BufferInfo pointer type the owning class works with.
    /// </summary>
    internal class StandardPropertiesHandle : Jaltevio.Interop.SafeProxyHandle
    {
        /// <summary>
        /// A plain cast of Handle with no null check; before the constructor has assigned a handle,
        /// or after Dispose, it yields null.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.BufferInfo* Proxy() { return (global::Jaltevio.Interop.Template.BufferInfo*)Handle; }
        public StandardPropertiesHandle()
        {
        }
    }
}
namespace Jaltevio.Drawing
{
    /// <summary>
    /// Holds no state: it consists only of the IConversionRegistration interface and a public
    /// parameterless constructor.
    /// </summary>
    internal class IStandardPropertiesRegistration : Jaltevio.Interop.IConversionRegistration
    {
        public IStandardPropertiesRegistration()
        {
        }
    }
    public partial class TextProperties : Jaltevio.Interop.IProxyContainer, ITextProperties, Jaltevio.System.IPropertyChangeEvents, global::System.ICloneable, Jaltevio.System.Serialization.Xml.ISerializable, global::System.IDisposable
    {
        /// <summary>
        /// Set through ProxyHandle in the constructor and read directly by the event accessors and
        /// GetProxy. It works as in StandardProperties, but with the BufferChunk pointer type.
        /// </summary>
        private Jaltevio.Interop.Template.TextPropertiesHandle m_proxy;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null)
            {
                m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }
        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add {
                bool hadHandlers;
                // Tested before Add. Only the subscriber that finds the list false calls
                // Module1.bbyh, and the last effective Remove calls Module1.bbyg.
                hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.BufferChunk* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bbyh(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove {
                bool hadHandlers;
                hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                if (hadHandlers && !GetPropertyChanging())
                {
                    Jaltevio.Interop.Template.BufferChunk* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bbyg(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            object[] args = new object[] {
                sender,
                e
            };
            GetPropertyChanging().Invoke(args);
            global::System.GC.KeepAlive(this);
        }
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged == null)
            {
                m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }
        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add {
                bool hadHandlers;
                // Same edge rule for PropertyChanged: Module1.bbyf runs on the first subscription
                // and Module1.bbye when the list stops testing true.
                hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.BufferChunk* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bbyf(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove {
                bool hadHandlers;
                hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if (hadHandlers && !GetPropertyChanged())
                {
                    Jaltevio.Interop.Template.BufferChunk* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bbye(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            object[] args = new object[] {
                sender,
                e
            };
            GetPropertyChanged().Invoke(args);
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Returns the raw BufferChunk proxy pointer. The object is kept alive past the read so the
        /// handle cannot be finalized in between.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.BufferChunk* GetProxy()
        {
            Jaltevio.Interop.Template.BufferChunk* proxy = m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return proxy;
        }
        [global::System.ComponentModel.ReadOnly(true)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.Browsable(false)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get {
                if (m_proxy == null)
                {
                    m_proxy = new Jaltevio.Interop.Template.TextPropertiesHandle();
                }
                return m_proxy;
            }
        }
        /// <summary>
        /// Writes Font and then AutoScale, each only when it has a value. ReadXml expects this
        /// order.
        /// </summary>
        public virtual void WriteXml(global::System.Xml.XmlWriter w)
        {
            // Font is a reference type, so it is skipped when null instead of tested with
            // HasValue.
            if (Font != null)
            {
                Jaltevio.System.Serialization.Xml.Helper.Write(w, Font, "Font", global::System.Globalization.CultureInfo.InvariantCulture);
            }
            global::System.Nullable<bool> autoScale = AutoScale;
            if (autoScale.HasValue)
            {
                w.WriteElementString("AutoScale", autoScale.Value.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
            }
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Checks for Font and then AutoScale at the current reader position; a property whose
        /// element is absent there is set to null. If only AutoScale was written, Font becomes null
        /// and AutoScale is parsed.
        /// </summary>
        public virtual void ReadXml(global::System.Xml.XmlReader r)
        {
            if (r.Name == "Font")
            {
                // Starts from null and lets the Helper fill in the font before it is assigned to
                // the property.
                global::System.Drawing.Font font = null;
                Jaltevio.System.Serialization.Xml.Helper.Read(r, ref font, "Font", global::System.Globalization.CultureInfo.InvariantCulture);
                Font = font;
            }
            else
            {
                Font = null;
            }
            if (r.Name == "AutoScale")
            {
                // bool.Parse throws FormatException on malformed text and leaves the earlier Font
                // assignment in place.
                AutoScale = bool.Parse(r.ReadElementString("AutoScale"));
            }
            else
            {
                AutoScale = null;
            }
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Runs Library.Initialize before the first use of the type.
        /// </summary>
        static TextProperties()
        {
            Library.Initialize();
        }
        public override string ToString()
        {
            return "";
        }
        /// <summary>
        /// Same construction sequence as StandardProperties: a 160-byte block, Module1.bbyi builds
        /// the proxy with this object as owner, and the block is freed and the exception rethrown
        /// if that call fails.
        /// </summary>
        internal unsafe TextProperties(Jaltevio.System.Template.NativeHandleReleaser01* unmanagedObject)
        {
            // The size here must match the 160 used by the delete in the catch block.
            Jaltevio.Interop.Template.BufferChunk* memory = (Jaltevio.Interop.Template.BufferChunk*)Module1.@new(160UL);
            Jaltevio.Interop.Template.BufferChunk* proxy = null;
            try
            {
                if (memory != null)
                {
                    proxy = Module1.bbyi(memory, this, unmanagedObject, true, 1);
                }
            }
            catch
            {
                Module1.delete((void*)memory, 160UL);
                throw;
            }
            // Goes through the ProxyHandle getter so the handle object exists before the pointer
            // is stored in it.
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Only the disposing path clears the handle's pointer; a call with false does nothing
        /// here.
        /// </summary>
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                ProxyHandle.Handle = null;
                global::System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Runs the managed cleanup path and then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }
    }
}
namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Stores the TextProperties proxy, and Proxy() reads the same Handle back as a BufferChunk
    /// pointer.
    /// </summary>
    internal class TextPropertiesHandle : Jaltevio.Interop.SafeProxyHandle
    {
        public TextPropertiesHandle()
        {
        }
        /// <summary>
        /// A plain cast with no null check: before the pointer is assigned or after Dispose clears
        /// it, the result is null.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.BufferChunk* Proxy() { return (global::Jaltevio.Interop.Template.BufferChunk*)Handle; }
    }
}
namespace Jaltevio.Drawing
{
    /// <summary>
    /// Holds no state: it consists only of the IConversionRegistration interface and a
    /// parameterless constructor.
    /// </summary>
    internal class ITextPropertiesRegistration : Jaltevio.Interop.IConversionRegistration
    {
        public ITextPropertiesRegistration()
        {
        }
    }
}
namespace Jaltevio.Drawing.ThreeD
{
    /// <summary>
    /// Uses the same proxy, weak-event and dispose machinery as the classes above, with a BufferMap
    /// proxy type. It has no XML or clone support.
    /// </summary>
    [global::System.ComponentModel.TypeConverterAttribute(typeof(global::System.ComponentModel.ExpandableObjectConverter))]
    public class Axes : IAxes, Jaltevio.Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, global::System.IDisposable
    {
        /// <summary>
        /// Assigned through ProxyHandle during construction and read directly by the event
        /// accessors and GetProxy.
        /// </summary>
        private Jaltevio.Interop.Template.AxesHandle m_proxy;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null)
            {
                m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }
        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add {
                bool hadHandlers;
                // Tested before Add. Only the subscriber that finds the list false calls
                // Module1.bcab, and the Remove that makes it false calls Module1.bcaa.
                hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.BufferMap* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bcab(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove {
                bool hadHandlers;
                hadHandlers = GetPropertyChanging();
                GetPropertyChanging().Remove(value);
                if (hadHandlers && !GetPropertyChanging())
                {
                    Jaltevio.Interop.Template.BufferMap* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bcaa(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            object[] args = new object[] {
                sender,
                e
            };
            GetPropertyChanging().Invoke(args);
            global::System.GC.KeepAlive(this);
        }
        private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged == null)
            {
                m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }
        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add {
                bool hadHandlers;
                // Same edge rule for PropertyChanged: Module1.bbzz runs on the first subscription
                // and Module1.bbzy when the list stops testing true.
                hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Add(value);
                if (!hadHandlers)
                {
                    Jaltevio.Interop.Template.BufferMap* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bbzz(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
            remove {
                bool hadHandlers;
                hadHandlers = GetPropertyChanged();
                GetPropertyChanged().Remove(value);
                if (hadHandlers && !GetPropertyChanged())
                {
                    Jaltevio.Interop.Template.BufferMap* proxy = m_proxy.Proxy();
                    global::System.GC.KeepAlive(this);
                    Module1.bbzy(proxy);
                }
                global::System.GC.KeepAlive(this);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            object[] args = new object[] {
                sender,
                e
            };
            GetPropertyChanged().Invoke(args);
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Returns the raw BufferMap proxy pointer and keeps this object alive past the read.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.BufferMap* GetProxy()
        {
            Jaltevio.Interop.Template.BufferMap* proxy = m_proxy.Proxy();
            global::System.GC.KeepAlive(this);
            return proxy;
        }
        [global::System.ComponentModel.ReadOnly(true)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.Browsable(false)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get {
                if (m_proxy == null)
                {
                    m_proxy = new Jaltevio.Interop.Template.AxesHandle();
                }
                return m_proxy;
            }
        }
        /// <summary>
        /// Runs Library.Initialize before the first use of Axes.
        /// </summary>
        static Axes()
        {
            Library.Initialize();
        }
        /// <summary>
        /// Internal construction around a NativeAxesData pointer. It allocates 160 bytes, has
        /// Module1.bcac build the proxy there with this object as owner, and stores the result
        /// through ProxyHandle.
        /// </summary>
        internal unsafe Axes(Jaltevio.System.Template.NativeAxesData* unmanagedObject)
        {
            Jaltevio.Interop.Template.BufferMap* memory = (Jaltevio.Interop.Template.BufferMap*)Module1.@new(160UL);
            Jaltevio.Interop.Template.BufferMap* proxy = null;
            try
            {
                if (memory != null)
                {
                    // If this call throws, the catch block frees the 160-byte block and rethrows,
                    // so no half-built proxy stays allocated.
                    proxy = Module1.bcac(memory, this, unmanagedObject, true, 1);
                }
            }
            catch
            {
                Module1.delete((void*)memory, 160UL);
                throw;
            }
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Clears the handle's pointer only on the disposing path, as in the other wrappers.
        /// </summary>
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                ProxyHandle.Handle = null;
                global::System.GC.KeepAlive(this);
            }
        }
        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }
    }
}
namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Stores the Axes proxy, and Proxy() reads the same Handle back as a BufferMap pointer.
    /// </summary>
    internal class AxesHandle : Jaltevio.Interop.SafeProxyHandle
    {
        public AxesHandle()
        {
        }
        /// <summary>
        /// A plain cast with no null check: before assignment or after Dispose, the result is null.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.BufferMap* Proxy() { return (global::Jaltevio.Interop.Template.BufferMap*)Handle; }
    }
}
namespace Jaltevio.Drawing.ThreeD
{
    /// <summary>
    /// Holds no state beyond its interface and a parameterless constructor.
    /// </summary>
    internal class IAxesRegistration : Jaltevio.Interop.IConversionRegistration
    {
        public IAxesRegistration()
        {
        }
    }
}
namespace Jaltevio.System.Template
{
    /// <summary>
    /// An opaque 8-byte native value. Sequential layout with Size = 8 makes the managed struct
    /// exactly as large as its native counterpart, so pointers to it can be passed across without
    /// marshaling.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8), global::System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeAxesData
    {
        /// <summary>
        /// Gives the struct its 8 bytes of storage; managed code never reads it directly.
        /// </summary>
        private long m_value;
        [global::System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Release(NativeAxesData* instance)
        {
            // Release hands the instance pointer to Module1.brpd; the struct itself holds no
            // release logic.
            Module1.brpd(instance);
        }
    }
}
namespace Jaltevio.System.Template
{
    /// <summary>
    /// Same 8-byte opaque layout as NativeAxesData. Release forwards to Module1.brpf.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8), global::System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeBlockOne
    {
        private long m_value;
        [global::System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Release(NativeBlockOne* instance)
        {
            Module1.brpf(instance);
        }
    }
}
namespace Jaltevio.System.Template
{
    /// <summary>
    /// Same 8-byte opaque layout. Release forwards the instance pointer to Module1.brph.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8), global::System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeBlockTwo
    {
        private long m_value;
        [global::System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Release(NativeBlockTwo* instance)
        {
            Module1.brph(instance);
        }
    }
}
namespace Jaltevio.System.Template
{
    /// <summary>
    /// Same 8-byte opaque layout. Release forwards the instance pointer to Module1.brpb.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8), global::System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeBlockThree
    {
        private long m_value;
        [global::System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Release(NativeBlockThree* instance)
        {
            Module1.brpb(instance);
        }
    }
}
