using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml;
using System.Globalization;
using Jaltevio;
using Jaltevio.Interop;

namespace Jaltevio.System
{
    public partial class DeviceControl : IProxyContainer, IDeviceControl, IPropertyChangeEvents, global::System.ICloneable, Jaltevio.System.Serialization.Xml.ISerializable, global::System.IDisposable
    {
        internal Jaltevio.Interop.Template.DeviceControlHandle m_proxy;
        private WeakMulticastDelegate m_UpdateValue;
        private WeakMulticastDelegate GetUpdateValue()
        {
            if (this.m_UpdateValue == null)
            {
                this.m_UpdateValue = new WeakMulticastDelegate();
            }
            return this.m_UpdateValue;
        }
        public virtual event global::System.EventHandler UpdateValue
        {
            add
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetUpdateValue();
                    this.GetUpdateValue().Add(value);
                    if (!hadHandlers)
                    {
                        Jaltevio.Interop.NativeInteropRecord03* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blqe(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetUpdateValue();
                    this.GetUpdateValue().Remove(value);
                    if (hadHandlers && !(bool)this.GetUpdateValue())
                    {
                        Jaltevio.Interop.NativeInteropRecord03* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blqd(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
        }
        [SpecialName]
        public virtual void raise_UpdateValue(object sender, global::System.EventArgs e)
        {
            this.GetUpdateValue().Invoke(sender, e);
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate m_PropertyChanging;
        private WeakMulticastDelegate GetPropertyChanging()
        {
            if (this.m_PropertyChanging == null)
            {
                this.m_PropertyChanging = new WeakMulticastDelegate();
            }
            return this.m_PropertyChanging;
        }
        public virtual event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetPropertyChanging();
                    this.GetPropertyChanging().Add(value);
                    if (!hadHandlers)
                    {
                        Jaltevio.Interop.NativeInteropRecord03* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blqn((Jaltevio.Interop.Template.RouteHeader*)proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetPropertyChanging();
                    this.GetPropertyChanging().Remove(value);
                    if (hadHandlers && !(bool)this.GetPropertyChanging())
                    {
                        Jaltevio.Interop.NativeInteropRecord03* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blqm((Jaltevio.Interop.Template.RouteHeader*)proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
        }
        [SpecialName]
        public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            object[] arguments = new object[]
            {
                sender,
                e
            };
            
            this.GetPropertyChanging().Invoke(arguments);
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate m_PropertyChanged;
        private WeakMulticastDelegate GetPropertyChanged()
        {
            if (this.m_PropertyChanged == null)
            {
                this.m_PropertyChanged = new WeakMulticastDelegate();
            }
            return this.m_PropertyChanged;
        }
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetPropertyChanged();
                    this.GetPropertyChanged().Add(value);
                    if (!hadHandlers)
                    {
                        Jaltevio.Interop.NativeInteropRecord03* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blql((Jaltevio.Interop.Template.RouteHeader*)proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetPropertyChanged();
                    this.GetPropertyChanged().Remove(value);
                    if (hadHandlers && !(bool)this.GetPropertyChanged())
                    {
                        Jaltevio.Interop.NativeInteropRecord03* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blqk((Jaltevio.Interop.Template.RouteHeader*)proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
        }
        [SpecialName]
        public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            object[] arguments = new object[]
            {
                sender,
                e
            };
            
            this.GetPropertyChanged().Invoke(arguments);
            GC.KeepAlive(this);
        }
        internal global::System.Type m_type;
        internal bool m_allowSet;
        public virtual void WriteXml(global::System.Xml.XmlWriter w)
        {
            object currentValue = this.m_tag;
            object toWrite;
            if (currentValue != null)
            {
                toWrite = currentValue;
            }
            else
            {
                toWrite = this.Value;
            }
            string valueStr = (string)global::System.Convert.ChangeType(toWrite, typeof(string), NumberFormatInfo.InvariantInfo);
            w.WriteElementString("Value", valueStr);
            w.WriteElementString("State", (string)global::System.Convert.ChangeType(this.State, typeof(string)));
            GC.KeepAlive(this);
        }
        public virtual void ReadXml(global::System.Xml.XmlReader r)
        {
            object currentValue;
            string valueStr = r.ReadElementString("Value");
            ScalarDeviceControl scalar;
            string stateStr = r.ReadElementString("State");
            if (!this.IsReadOnly)
            {
                currentValue = this.Value;
                if (currentValue.GetType().IsEnum)
                {
                    this.Value = global::System.Enum.Parse(currentValue.GetType(), valueStr);
                }
                else
                {
                    try
                    {
                        this.Value = global::System.Convert.ChangeType(valueStr, currentValue.GetType(), NumberFormatInfo.InvariantInfo);
                    }
                    catch (global::System.Exception ex)
                    {
                        scalar = this as ScalarDeviceControl;
                        if (scalar == null || scalar.AdjustToBounds(valueStr, ex))
                        {
                            throw;
                        }
                    }
                }
                this.State = (DeviceControlStateEnum)global::System.Enum.Parse(typeof(DeviceControlStateEnum), stateStr);
            }
            GC.KeepAlive(this);
        }
        internal unsafe Jaltevio.Interop.NativeInteropRecord03* GetProxy()
        {
            Jaltevio.Interop.NativeInteropRecord03* result = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return result;
        }
        [global::System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.ReadOnly(true)]
        [global::System.ComponentModel.Browsable(false)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy == null)
                {
                    this.m_proxy = new Jaltevio.Interop.Template.DeviceControlHandle();
                }
                return this.m_proxy;
            }
        }
        internal unsafe DeviceControl(Jaltevio_.System.Template.NativeHandle063* unmanagedObject)
        {
            this.m_allowSet = false;
            Jaltevio.Interop.NativeInteropRecord03* newUnmanagedObject = (Jaltevio.Interop.NativeInteropRecord03*)Module1.@new(160ul);
            bool suppressRelease = false;
            Jaltevio.Interop.NativeInteropRecord03* proxy;
            try
            {
                if (newUnmanagedObject != null)
                {
                    proxy = Module1.blqg(newUnmanagedObject, this, unmanagedObject, true);
                    suppressRelease = true;
                }
                else
                {
                    proxy = null;
                    suppressRelease = true;
                }
            }
            finally
            {
                if (!suppressRelease)
                {
                    Module1.delete((void*)newUnmanagedObject, 160ul);
                }
            }
            this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            GC.KeepAlive(this);
        }
        internal DeviceControl()
        {
            this.m_allowSet = false;
        }
        private unsafe void ___rundown()
        {
            this.ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }
        private object Tag
        {
            get
            {
                return this.m_tag;
            }
            set
            {
                this.m_tag = value;
            }
        }
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        internal object m_tag;
    }
}
