/*
 * Wraps a native object that holds six nullable drawing settings (visibility, symbol, two sizes
 * and two flags) behind a typed proxy handle, and adds change events and XML persistence. The
 * internal constructor builds the native proxy from an unmanaged pointer and stores it in the
 * lazily created handle. GetProxy, the event accessors and Dispose all reach the native side
 * through that handle. Subscribers live in weak multicast lists that are created on first use, and
 * a native hook is called when a list's state changes. WriteXml emits only the settings that have
 * values, and ReadXml expects them back in the same order.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Jaltevio;
using Jaltevio.Interop;
using Jaltevio.System.Template;

namespace Jaltevio.Drawing
{
	public partial class CenterProperties : global::Jaltevio.Interop.IProxyContainer, ICenterProperties, global::Jaltevio.System.IPropertyChangeEvents, global::System.ICloneable, global::Jaltevio.System.Serialization.Xml.ISerializable, global::System.IDisposable
	{
		/// <summary>
		/// Typed handle holding the native proxy pointer. It is created on the first read of
		/// ProxyHandle, which the constructor performs, and the event accessors and GetProxy read
		/// it directly.
		/// </summary>
		private global::Jaltevio.Interop.Template.CenterPropertiesProxyHandle m_proxy;

		/// <summary>
		/// Weak list of PropertyChanging subscribers; it stays null until GetPropertyChanging first
		/// runs.
		/// </summary>
		private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;

		private global::Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

		/// <summary>
		/// Creates the list on first call, so an event with no subscribers allocates nothing. Every
		/// accessor and raise method goes through here rather than through the field.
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
				// The list's bool conversion is read before the Add. Module1.aynf runs only when
				// that value was false, so the native side is called on that transition rather
				// than on each subscription.
				bool hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!hadHandlers)
				{
					// Reads m_proxy directly rather than through ProxyHandle, so this relies on
					// the constructor having already created the handle.
					Jaltevio.Interop.Template.CacheMap* ptr = m_proxy.Proxy();
					// Keeps this object reachable up to this point, so it cannot be collected
					// while the raw pointer taken from its handle is still about to be used.
					global::System.GC.KeepAlive(this);
					Module1.aynf(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				// Module1.ayne runs only when the bool value was true before the Remove and is
				// false after it.
				if (hadHandlers && !(bool)GetPropertyChanging())
				{
					Jaltevio.Interop.Template.CacheMap* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.ayne(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanging(object sender, global::Jaltevio.System.IPropertyChangingEventArgs e)
		{
			// Sender and arguments are packed in that order into an object array, which is the
			// form the weak list's Invoke takes.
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
				// Same transition rule as PropertyChanging, but Module1.aynd is called on the
				// false-to-true change and Module1.aync on the true-to-false change.
				bool hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!hadHandlers)
				{
					Jaltevio.Interop.Template.CacheMap* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.aynd(ptr);
				}
				global::System.GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if (hadHandlers && !(bool)GetPropertyChanged())
				{
					Jaltevio.Interop.Template.CacheMap* ptr = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.aync(ptr);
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
		/// Hands the typed native pointer to other code in this assembly; KeepAlive holds this
		/// wrapper alive until the pointer has been read.
		/// </summary>
		internal unsafe global::Jaltevio.Interop.Template.CacheMap* GetProxy()
		{
			Jaltevio.Interop.Template.CacheMap* result = m_proxy.Proxy();
			global::System.GC.KeepAlive(this);
			return result;
		}

		[Browsable(false)]
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			// Creates the handle lazily, so reading this property never returns null. The
			// attributes hide it from property grids and the debugger and mark it read-only.
			get
			{
				if (m_proxy == (global::Jaltevio.Interop.Template.CenterPropertiesProxyHandle)null)
				{
					m_proxy = new Jaltevio.Interop.Template.CenterPropertiesProxyHandle();
				}
				return m_proxy;
			}
		}

		public virtual void WriteXml(global::System.Xml.XmlWriter w)
		{
			// Each setting is written only when its HasValue equals this flag, so a null setting
			// produces no element at all.
			bool hasValue = true;
			bool? centerVisible;
			bool? applyToLines;
			bool applyToLinesValue;
			bool? autoScaleCheck;
			bool autoScaleValue;
			float innerSizeValue;
			float? size;
			float? sizeCheck;
			float sizeValue;
			float? innerSize;
			float? innerSizeCheck;
			PointSymbolEnum symbolValue;
			PointSymbolEnum? symbol;
			PointSymbolEnum? symbolCheck;
			bool centerVisibleValue;
			bool? applyToLinesCheck;
			bool? autoScale;
			if (CenterVisible.HasValue == hasValue)
			{
				centerVisible = CenterVisible;
				centerVisibleValue = centerVisible.Value;
                // Invariant culture keeps the text culture-neutral. A true value is written as
                // True, which bool.Parse in ReadXml accepts.
                w.WriteElementString("CenterVisible", centerVisibleValue.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
			}
			symbolCheck = Symbol;
			if (symbolCheck.HasValue == hasValue)
			{
				symbol = Symbol;
				symbolValue = symbol.Value;
                // Enum values are written by member name, which Enum.Parse maps back in ReadXml.
                w.WriteElementString("Symbol", symbolValue.ToString());
			}
			sizeCheck = Size;
			if (sizeCheck.HasValue == hasValue)
			{
				size = Size;
				sizeValue = size.Value;
                // InvariantCulture keeps the decimal point fixed. A Size of 2.5 is written as 2.5
                // even under a culture that uses a comma, and ReadXml parses it with the same
                // culture.
                w.WriteElementString("Size", sizeValue.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
			}
			innerSizeCheck = InnerSize;
			if (innerSizeCheck.HasValue == hasValue)
			{
				innerSize = InnerSize;
				innerSizeValue = innerSize.Value;
                w.WriteElementString("InnerSize", innerSizeValue.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
			}
			autoScaleCheck = AutoScale;
			if (autoScaleCheck.HasValue == hasValue)
			{
				autoScale = AutoScale;
				autoScaleValue = autoScale.Value;
                w.WriteElementString("AutoScale", autoScaleValue.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
			}
			applyToLinesCheck = ApplyToLines;
			if (applyToLinesCheck.HasValue == hasValue)
			{
				applyToLines = ApplyToLines;
				applyToLinesValue = applyToLines.Value;
                w.WriteElementString("ApplyToLines", applyToLinesValue.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
			}
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Reads the six elements in the fixed order WriteXml writes them, testing the reader's
		/// current element name at each step. ReadElementString moves past a matched element, so
		/// the next test sees the element that follows.
		/// </summary>
		public virtual void ReadXml(global::System.Xml.XmlReader r)
		{
			bool? value;
			bool? autoScale;
			float? innerSize;
			float? size;
			PointSymbolEnum? symbol;
			// Every setting is assigned, so a missing element sets it to null rather than keeping
			// its old value. For example, if the input starts at Size, CenterVisible and Symbol
			// become null, Size is read, and the checks go on from the next element.
			if (r.Name == "CenterVisible")
			{
				// bool.Parse throws FormatException on any text other than true or false.
				value = bool.Parse(r.ReadElementString("CenterVisible"));
			}
			else
			{
				bool? empty = default(bool?);
				empty = null;
				value = empty;
			}
			CenterVisible = value;
			if (r.Name == "Symbol")
			{
				// Enum.Parse here is case-sensitive and throws ArgumentException on a name that is
				// not a PointSymbolEnum member.
				symbol = (PointSymbolEnum)Enum.Parse(typeof(PointSymbolEnum), r.ReadElementString("Symbol"));
			}
			else
			{
				PointSymbolEnum? empty = default(PointSymbolEnum?);
				empty = null;
				symbol = empty;
			}
			Symbol = symbol;
			if (r.Name == "Size")
			{
				// float.Parse throws FormatException when the text is not a number in invariant
				// format, for example 2,5.
				size = float.Parse(r.ReadElementString("Size"), global::System.Globalization.CultureInfo.InvariantCulture);
			}
			else
			{
				float? empty = default(float?);
				empty = null;
				size = empty;
			}
			Size = size;
			if (r.Name == "InnerSize")
			{
				innerSize = float.Parse(r.ReadElementString("InnerSize"), global::System.Globalization.CultureInfo.InvariantCulture);
			}
			else
			{
				float? empty = default(float?);
				empty = null;
				innerSize = empty;
			}
			InnerSize = innerSize;
			if (r.Name == "AutoScale")
			{
				autoScale = bool.Parse(r.ReadElementString("AutoScale"));
			}
			else
			{
				bool? empty = default(bool?);
				empty = null;
				autoScale = empty;
			}
			AutoScale = autoScale;
			if (r.Name == "ApplyToLines")
			{
				value = bool.Parse(r.ReadElementString("ApplyToLines"));
			}
			else
			{
				bool? empty = default(bool?);
				empty = null;
				value = empty;
			}
			ApplyToLines = value;
			global::System.GC.KeepAlive(this);
		}
		/// <summary>
		/// Calls Library.Initialize once, before the first instance is created or any static member
		/// is used.
		/// </summary>
		static CenterProperties()
		{
			Library.Initialize();
		}

		public override string ToString()
		{
			return "";
		}

		/// <summary>
		/// Builds the native proxy for an unmanaged object. It requests a 160-byte block from
		/// Module1.@new, lets Module1.ayng set it up with this wrapper and the object, and stores
		/// the result in the handle.
		/// </summary>
		internal unsafe CenterProperties(Jaltevio.System.Template.NativeStub53* unmanagedObject)
		{
			Jaltevio.Interop.Template.CacheMap* ptr = (Jaltevio.Interop.Template.CacheMap*)(void*)Module1.@new(160uL);
			// Set only after ayng returns. If ayng throws, the finally block hands the block back
			// to Module1.delete with the same size, and the exception still propagates.
			bool constructed = false;
			Jaltevio.Interop.Template.CacheMap* proxy;
			try
			{
				if (ptr != null)
				{
					proxy = Module1.ayng(ptr, this, unmanagedObject, true, 1);
				}
				else
				{
					// If the allocation returns null, the handle ends up holding a null pointer
					// instead of this constructor throwing.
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
			// Goes through ProxyHandle so that the handle object exists before its pointer is set.
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Detaches the native pointer from the handle, the same step Dispose(true) takes.
		/// </summary>
		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Only the disposing path detaches the native pointer; a call with false does nothing in
		/// this class.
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
		/// SuppressFinalize comes after the disposing call, so finalization is skipped for an
		/// object that was disposed explicitly.
		/// </summary>
		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
			global::System.GC.KeepAlive(this);
		}
	}
}
