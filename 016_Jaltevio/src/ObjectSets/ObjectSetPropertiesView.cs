/*
 * Wraps a native object set in a managed component. The native proxy lives in an ObjectSetHandle,
 * and each of the three events is backed by a weak handler list created on first use. Subscribing
 * the first handler attaches the native notification and removing the last detaches it, so native
 * hooks exist only while managed listeners do. The static constructor initialises the library
 * before the type is first used, and explicit disposal clears the proxy handle before base
 * disposal.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;

using Jaltevio.IO;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.Preview;

namespace Jaltevio.ObjectSets
{

	/// <summary>
	/// Represents a set of objects with their attributes.
	/// </summary>
	[Jaltevio.System.PropertyPage("Jaltevio.ObjectSets.ObjectSetGeneralPropertiesView, Jaltevio.UI.1", "ObjectSets.Properties.General", 1)]
	[Jaltevio.System.PropertyPage("Jaltevio.ObjectSets.ObjectSetAttributesPropertiesView, Jaltevio.UI.1", "ObjectSets.Properties.Attributes", 2)]
	public partial class ObjectSet : Component, IObjectSet, ISaveable, Jaltevio.System.IExtendedPropertiesContainer,
		Jaltevio.System.IPropertyChangeEvents, IPreviewExtendedPropertiesProvider, Jaltevio.System.IDisableEvents,
		IProxyContainer, Jaltevio.System.Serialization.Binary.ISerializable, ICloneable
	{
		/// <summary>
		/// Holds the native proxy; ProxyHandle creates it on first access and Dispose clears its
		/// handle.
		/// </summary>
		private ObjectSetHandle m_proxy;
		private IAttributeDictionary m_attributes;
		private IObjectDictionary m_objects;
		private static bool m_initialized = false;
		/// <summary>
		/// Each weak handler list stays null until its accessor first creates it, so a set with no
		/// subscribers allocates none.
		/// </summary>
		private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
		private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;
		private Jaltevio.System.WeakMulticastDelegate m_PreviewExtendedPropertiesChanged;

		/// <summary>
		/// Runs Library.Initialize once, before the first instance is created or any static member
		/// is touched.
		/// </summary>
		static ObjectSet()
		{
			Library.Initialize();
		}

		private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
		{
			if (m_PropertyChanging == null)
				m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
			return m_PropertyChanging;
		}

		public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// The list is converted to bool before adding, and the native hook is attached
				// only when that value was false. Native code is thus attached once however many
				// handlers subscribe, and remove detaches only when the value goes from true to
				// false.
				bool hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!hadHandlers)
					NativeMethods.AttachPropertyChanging((TokenChunk*)GetProxy());
				// Keeps this object reachable until the native call returns, so the collector
				// cannot reclaim it while native code still works on its proxy pointer.
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				if (hadHandlers && !GetPropertyChanging())
					NativeMethods.DetachPropertyChanging((TokenChunk*)GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
		{
			// Packs sender and args into an object array for the weak list; the list is created on
			// demand, so raising with no subscribers still succeeds.
			GetPropertyChanging().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
		{
			if (m_PropertyChanged == null)
				m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
			return m_PropertyChanged;
		}

		public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				bool hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!hadHandlers)
					NativeMethods.AttachPropertyChanged((TokenChunk*)GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if (hadHandlers && !GetPropertyChanged())
					NativeMethods.DetachPropertyChanged((TokenChunk*)GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			GetPropertyChanged().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetPreviewExtendedPropertiesChanged()
		{
			if (m_PreviewExtendedPropertiesChanged == null)
				m_PreviewExtendedPropertiesChanged = new Jaltevio.System.WeakMulticastDelegate();
			return m_PreviewExtendedPropertiesChanged;
		}

		public virtual unsafe event PreviewsChangedEventHandler PreviewExtendedPropertiesChanged
		{
			add
			{
				// Unlike the two property events, this passes the proxy pointer without a
				// TokenChunk* cast.
				bool hadHandlers = GetPreviewExtendedPropertiesChanged();
				GetPreviewExtendedPropertiesChanged().Add(value);
				if (!hadHandlers)
					NativeMethods.AttachPreviewExtendedPropertiesChanged(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetPreviewExtendedPropertiesChanged();
				GetPreviewExtendedPropertiesChanged().Remove(value);
				if (hadHandlers && !GetPreviewExtendedPropertiesChanged())
					NativeMethods.DetachPreviewExtendedPropertiesChanged(GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_PreviewExtendedPropertiesChanged(object sender, IPreviewsChangedEventArgs e)
		{
			GetPreviewExtendedPropertiesChanged().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		internal unsafe LayerLayout* GetProxy()
		{
			// The raw pointer is only meaningful while this object and its handle stay alive,
			// hence the KeepAlive before returning it.
			LayerLayout* proxy = m_proxy.Proxy();
			GC.KeepAlive(this);
			return proxy;
		}

		[Browsable(false)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[ReadOnly(true)]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
					m_proxy = new ObjectSetHandle();
				return m_proxy;
			}
		}

		public override string ToString()
		{
			Jaltevio.System.LIString name = Name;
			// Yields null instead of throwing when the set has no name; otherwise the localized
			// form of Name.
			string result = ReferenceEquals(name, null) ? null : name.LocalizedString;
			GC.KeepAlive(this);
			return result;
		}

		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// On explicit disposal the finally block makes base disposal run even if clearing the
			// proxy throws. From a finalizer only the base is disposed.
			if (disposing)
			{
				try
				{
					ReleaseProxy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}

}namespace Jaltevio.Interop.Template
{
	internal class ObjectSetHandle : SafeProxyHandle
	{
	    /// <summary>
	    /// Reinterprets the stored handle as LayerLayout* without any check, so the handle must
	    /// hold that type or null.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.Template.LayerLayout* Proxy() { return (global::Jaltevio.Interop.Template.LayerLayout*)Handle; }
	}
}
