using Jaltevio.Geometry;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Generic;
using Jaltevio.System.Serialization.Xml;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

namespace Jaltevio.Measurements
{
	public partial class Resolution : Jaltevio.Interop.IProxyContainer, IResolution, IExtendedPropertiesContainer, ISerializable, IPropertyChangeEvents, global::System.IFormattable, global::System.ICloneable, global::System.IDisposable
	{
		private ManagedProxyHandle m_proxy;
		internal LIString m_baseResolutionName;
		private WeakMulticastDelegate m_PropertyChanging;
		private WeakMulticastDelegate m_PropertyChanged;
		
		private ValueIndexer m_valueIndexer;
		
		private UnitIndexer m_unitIndexer;
		
		/// <summary>
		/// Gets or sets the display resolution in pixels per units along one <see cref="AxisEnum">axis</see>. This can be indexed by an enumeration type.
		/// </summary>
		public virtual IIndexer<double, AxisEnum> Value
		{
			get
			{
				return m_valueIndexer;
			} // get
		} // Value

		/// <summary>
		/// Gets or sets the unit of measurement along the specified <see cref="AxisEnum">axis</see>.
		/// </summary>
		/// <value>
		/// The unit of measurement along the specified axis.
		/// </value>
		public virtual IIndexer<IUnit /* Jaltevio.Measurements.IUnit */, AxisEnum> Unit
		{
			get
			{
				return m_unitIndexer;
			} // get
		} // Unit

		private WeakMulticastDelegate GetPropertyChanging()
		{
			if (m_PropertyChanging == null)
			{
				m_PropertyChanging = new WeakMulticastDelegate();
			}

			return m_PropertyChanging;
		} // GetPropertyChanging
		
		/// <summary>
		/// Occurs when a property value is changing.
		/// </summary>
		public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				bool hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!hadHandlers)
				{
					TokenHeader* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bagw(proxy);
				}

				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				if (hadHandlers && !(bool)GetPropertyChanging())
				{
					TokenHeader* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bagv(proxy);
				}

				GC.KeepAlive(this);
			}
		} // PropertyChanging

		/// <summary>
		/// Raises the <see cref="PropertyChanging"/> event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The arguments of the calling event.</param>
		[SpecialName]
		public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
		{
			GetPropertyChanging().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		} // raise_PropertyChanging

		private WeakMulticastDelegate GetPropertyChanged()
		{
			if (m_PropertyChanged == null)
			{
				m_PropertyChanged = new WeakMulticastDelegate();
			}

			return m_PropertyChanged;
		} // GetPropertyChanged
		
		/// <summary>
		/// Occurs when a property has changed.
		/// </summary>
		public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				bool hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!hadHandlers)
				{
					TokenHeader* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bagu(proxy);
				}

				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if (hadHandlers && !(bool)GetPropertyChanged())
				{
					TokenHeader* proxy = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bagt(proxy);
				}

				GC.KeepAlive(this);
			}
		} // PropertyChanged

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The arguments of the calling event.</param>
		[SpecialName]
		public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			GetPropertyChanged().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		} // raise_PropertyChanged

		/// <summary>
		/// Converts an object into its XML representation.
		/// </summary>
		/// <param name="w">The <see cref="XmlWriter"/> stream to which the object is serialized.</param>
		public virtual void WriteXml(XmlWriter w)
		{
			if (BaseResolution != null)
			{
				LIString baseName = ExtendedPropertiesHelper.Name[BaseResolution];
				if ((object)baseName == null)
				{
					throw new global::System.Exception(Library.LocalizedString("Base resolution must have a Name extended property"));
				}

				Jaltevio.System.Xml.Helper.WriteElementLIString(w, "BaseResolution", baseName);
				double multiplier = MultiplierFactor;
				w.WriteElementString("MultiplierFactor", multiplier.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				Jaltevio.System.Xml.Helper.WriteElementLIString(w, "BaseResolution", null);
				w.WriteElementString("Axes", ((AxisEnum)Axes).ToString());
				w.WriteStartElement("Value");
				for (int i = 1; i <= 16; i *= 2)
				{
					AxisEnum axis = (AxisEnum)i;
					if (((AxisEnum)Axes & axis) == axis)
					{
						double axisValue = Value[axis];
						w.WriteAttributeString(axis.ToString(), axisValue.ToString(CultureInfo.InvariantCulture));
					}
				}

				w.WriteEndElement();
				w.WriteStartElement("Unit");
				for (int i = 1; i <= 16; i *= 2)
				{
					AxisEnum axis = (AxisEnum)i;
					if (((AxisEnum)Axes & axis) == axis)
					{
						w.WriteAttributeString(axis.ToString(), this.Unit[axis].Symbol);
					}
				}

				w.WriteEndElement();
			}

			GC.KeepAlive(this);
		} // WriteXml

		/// <summary>
		/// Gets the unmanaged proxy of the instance.
		/// </summary>
		internal unsafe TokenHeader* GetProxy()
		{
			TokenHeader* proxy = m_proxy.Proxy();
			GC.KeepAlive(this);
			return proxy;
		} // GetProxy

		/// <summary>
		/// Gets the proxy handle for the instance.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
				{
					m_proxy = new ManagedProxyHandle();
				}

				return m_proxy;
			} // get
		} // ProxyHandle

		/// <summary>
		/// Returns a string that represents this instance.
		/// </summary>
		/// <returns>
		/// A string that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return ToString(null, null);
		} // ToString

		/// <summary>
		/// Returns a string that represents this instance.
		/// </summary>
		/// <param name="format">A numeric format string. If set to null, a general format (equivalent to "G") will be used.</param>
		/// <param name="formatProvider">The format provider; if set to null, the current culture will be used.</param>
		/// <returns>
		/// A string that represents this instance.
		/// </returns>
		public virtual string ToString(string format, IFormatProvider formatProvider)
		{
			LIString name = ExtendedPropertiesHelper.Name[this];
			if ((object)name != null)
			{
				string localizedName = name.LocalizedString;
				GC.KeepAlive(this);
				return localizedName;
			}

			string text = "";
			double firstValue = 0;
			IUnit unit = null;
			bool uniform = true;
			for (int i = 1; i <= 16; i *= 2)
			{
				AxisEnum axis = (AxisEnum)i;
				if (((AxisEnum)Axes & axis) == axis)
				{
					double axisValue = Value[axis];
					unit = this.Unit[axis];
					text = string.Format("{0} x {1} px/{2}", text, axisValue.ToString(format, formatProvider), unit.Symbol);
					if (firstValue != 0)
					{
						if (axisValue != firstValue)
						{
							uniform = false;
						}
					}
					else
					{
						firstValue = axisValue;
					}
				}
			}

			if (uniform)
			{
				string uniformText = string.Format("{0} px/{1}", firstValue.ToString(format, formatProvider), unit.Symbol);
				GC.KeepAlive(this);
				return uniformText;
			}

			string result = text.Substring(3, text.Length - 3);
			GC.KeepAlive(this);
			return result;
		} // ToString

		static Resolution()
		{
			// -- Ensure initialization
			Library.Initialize();
		} // Resolution::Resolution

		internal unsafe Resolution(Jaltevio_.System.Template.cpy* unmanagedObject)
		{
			TokenHeader* memory = (TokenHeader*)Module1.@new(160ul);
			TokenHeader* self;
			try
			{
				if (memory != null)
				{
					self = Module1.bagx(memory, this, unmanagedObject, true, 1);
				}
				else
				{
					self = null;
				}
			}
			catch
			{
				Module1.delete((void*)memory, 160ul);
				throw;
			}

			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)self;
			m_unitIndexer = new UnitIndexer(this);
			m_valueIndexer = new ValueIndexer(this);
		} // Resolution

		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		} // ReleaseProxy

		private double GetValue(AxisEnum axis)
		{
			return this[axis];
		} // GetValue

		private void SetValue(AxisEnum axis, double value)
		{
			this[axis] = value;
		} // SetValue

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// proxy = 0
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		} // Dispose

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		} // Dispose
		
		// Indexer Value
		/// <summary>
		/// Provides a type-safe indexer.
		/// </summary>
		public class ValueIndexer : IIndexer<double, AxisEnum>
		{
		    private Resolution m_owner;
		    public ValueIndexer(Resolution owner)
		    {
		        m_owner = owner;
		    } // initializer

		    public virtual double this[AxisEnum axis]
		    {
		        get
		        {
		            double axisValue = m_owner[axis];
		            GC.KeepAlive(this);
		            return axisValue;
		        }
		        set
		        {
		            m_owner[axis] = value;
		        }
		    }
		}
		
		// Indexer Unit
		/// <summary>
		/// Provides a type-safe indexer.
		/// </summary>
		public class UnitIndexer : IIndexer<IUnit /* Jaltevio.Measurements.IUnit */, AxisEnum>
		{
		    private Resolution m_owner;
		    public UnitIndexer(Resolution owner)
		    {
		        m_owner = owner;
		    } // initializer

		    public virtual IUnit /* Jaltevio.Measurements.IUnit */ this[AxisEnum axis]
		    {
		        get
		        {
		            IUnit axisUnit = m_owner.GetUnit(axis);
		            GC.KeepAlive(this);
		            return axisUnit;
		        }
		        set
		        {
		            m_owner.SetUnit(axis, value);
		        }
		    }
		}
	} // Resolution
} // Jaltevio.Measurements

namespace Jaltevio.Interop.Template
{
	unsafe internal class ManagedProxyHandle : Jaltevio.Interop.SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.TokenHeader* Proxy() { return (global::Jaltevio.Interop.Template.TokenHeader*)Handle; }
		unsafe public ManagedProxyHandle() {}
	}
} // Jaltevio.Interop.Template

namespace Jaltevio.Measurements
{
	unsafe internal class IResolutionRegistration : Jaltevio.Interop.IConversionRegistration
	{
		unsafe public IResolutionRegistration() {}
	}
} // Jaltevio.Measurements
