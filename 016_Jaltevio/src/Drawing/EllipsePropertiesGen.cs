/*
 * Wraps a native object with a single nullable ArcDrawingStyle setting behind a typed proxy
 * handle. The internal constructor builds the proxy from an unmanaged pointer and stores it in a
 * lazily created handle, which GetProxy, the events and Dispose then read. Change subscribers are
 * held in weak lists created on demand, and a native hook is called when a list's state changes.
 * The setting round-trips through XML by enum member name.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Jaltevio;
using Jaltevio.Interop;
using Jaltevio.System.Template;

namespace Jaltevio.Drawing
{
	public partial class EllipseProperties : global::Jaltevio.Interop.IProxyContainer, IEllipseProperties, global::Jaltevio.System.IPropertyChangeEvents, global::System.ICloneable, global::Jaltevio.System.Serialization.Xml.ISerializable, global::System.IDisposable
	{
		/// <summary>
		/// Native proxy handle. It is created through ProxyHandle during construction and read
		/// directly by the event accessors and GetProxy.
		/// </summary>
		private global::Jaltevio.Interop.Template.EllipsePropertiesProxyHandle m_proxy;

		private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;

		private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

		/// <summary>
		/// Allocates the subscriber list on first use; the accessors and raise method never touch
		/// the field directly.
		/// </summary>
		private global::Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
		{
			if (m_PropertyChanging == (global::Jaltevio.System.WeakMulticastDelegate)null)
			{
				m_PropertyChanging = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_PropertyChanging;
		}

		public virtual unsafe event global::Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// Module1.aype is called only when the list's bool conversion was false before
				// this Add, not on every subscription.
				bool hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!hadHandlers)
				{
					// Uses m_proxy without the lazy getter, so this depends on the constructor
					// having set up the handle.
					Jaltevio.Interop.Template.CacheDescriptor* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.aype(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				// Module1.aypd runs only when the bool value changes from true to false across
				// this Remove.
				if (hadHandlers && !(bool)GetPropertyChanging())
				{
					Jaltevio.Interop.Template.CacheDescriptor* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.aypd(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanging(object sender, global::Jaltevio.System.IPropertyChangingEventArgs e)
		{
			// The weak list invokes its targets with an object array, so the sender and the
			// arguments are packed in that order.
			object[] args = new object[2] { sender, e };
            GetPropertyChanging().Invoke(args);
			global::System.GC.KeepAlive(this);
		}

		private global::Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
		{
			if (m_PropertyChanged == (global::Jaltevio.System.WeakMulticastDelegate)null)
			{
				m_PropertyChanged = new global::Jaltevio.System.WeakMulticastDelegate();
			}
			return m_PropertyChanged;
		}

		public virtual unsafe event global::Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				// Mirrors PropertyChanging, but calls Module1.aypc on the false-to-true change and
				// Module1.aypb on the true-to-false change.
				bool hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!hadHandlers)
				{
					Jaltevio.Interop.Template.CacheDescriptor* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.aypc(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if (hadHandlers && !(bool)GetPropertyChanged())
				{
					Jaltevio.Interop.Template.CacheDescriptor* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.aypb(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanged(object sender, global::Jaltevio.System.IPropertyChangedEventArgs e)
		{
			object[] args = new object[2] { sender, e };
            GetPropertyChanged().Invoke(args);
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Returns the typed native pointer to other code in this assembly; KeepAlive holds the
		/// wrapper until the pointer has been read.
		/// </summary>
		internal unsafe global::Jaltevio.Interop.Template.CacheDescriptor* GetProxy()
		{
			Jaltevio.Interop.Template.CacheDescriptor* result = m_proxy.Proxy();
			global::System.GC.KeepAlive(this);
			return result;
		}

		[Browsable(false)]
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			// Creates the handle on first read, so the getter never returns null.
			get
			{
				if (m_proxy == (global::Jaltevio.Interop.Template.EllipsePropertiesProxyHandle)null)
				{
					m_proxy = new Jaltevio.Interop.Template.EllipsePropertiesProxyHandle();
				}
				return m_proxy;
			}
		}

		public virtual void WriteXml(global::System.Xml.XmlWriter w)
		{
			bool hasValue = true;
			ArcDrawingStyleEnum? value;
			ArcDrawingStyleEnum arcDrawingStyle;
			// The element is written only when the setting has a value; a null style writes
			// nothing.
			if (((global::Jaltevio.Drawing.ArcDrawingStyleEnum?)ArcDrawingStyle).HasValue == hasValue)
			{
				value = ArcDrawingStyle;
				arcDrawingStyle = value.Value;
                // The enum is written by member name and read back with Enum.Parse.
                w.WriteElementString("ArcDrawingStyle", arcDrawingStyle.ToString());
			}
			global::System.GC.KeepAlive(this);
		}

		public virtual void ReadXml(global::System.Xml.XmlReader r)
		{
			ArcDrawingStyleEnum? value;
			// Only the reader's current element is checked. If it is not ArcDrawingStyle, the
			// setting is set to null and nothing is consumed.
			if (r.Name == "ArcDrawingStyle")
			{
				// Enum.Parse is case-sensitive and throws ArgumentException on an unknown name.
				value = (ArcDrawingStyleEnum)Enum.Parse(typeof(ArcDrawingStyleEnum), r.ReadElementString("ArcDrawingStyle"));
			}
			else
			{
				ArcDrawingStyleEnum? empty = default(ArcDrawingStyleEnum?);
				empty = null;
				value = empty;
			}
			ArcDrawingStyle = value;
			global::System.GC.KeepAlive(this);
		}
		/// <summary>
		/// Runs Library.Initialize before the type is first used.
		/// </summary>
		static EllipseProperties()
		{
			Library.Initialize();
		}

		public override string ToString()
		{
			return "";
		}

		/// <summary>
		/// Requests a 160-byte block, has Module1.aypf build the proxy from it, this wrapper and
		/// the unmanaged object, and then stores the proxy in the handle.
		/// </summary>
		internal unsafe EllipseProperties(Jaltevio.System.Template.NativeStub57* unmanagedObject)
		{
			Jaltevio.Interop.Template.CacheDescriptor* ptr = (Jaltevio.Interop.Template.CacheDescriptor*)(void*)Module1.@new(160uL);
			// Becomes true only once aypf returns, so a throw inside it sends the block back to
			// Module1.delete with the matching size.
			bool constructed = false;
			Jaltevio.Interop.Template.CacheDescriptor* proxy;
			try
			{
				if (ptr != null)
				{
					proxy = Module1.aypf(ptr, this, unmanagedObject, true, 1);
				}
				else
				{
					// A null allocation leaves the handle holding a null pointer.
					proxy = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(ptr, 160uL);
				}
			}
			// Reads the lazy ProxyHandle so the handle exists before the pointer is assigned.
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
			global::System.GC.KeepAlive(this);
		}

		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Only an explicit dispose detaches the native pointer; the false path does nothing.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ProxyHandle.Handle = null;
				global::System.GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Disposes, then suppresses finalization for this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
			global::System.GC.KeepAlive(this);
		}
	}
}
