/*
 * Component wrapper whose native side is reached through a TiledImageHandle, read back by GetProxy
 * as a StreamInfo pointer. The static constructor runs Library.Initialize before the type is first
 * used. The shorter Read and Write overloads forward to four-argument versions, filling in null
 * readers or writers and RegionsOfInterest as the default conversion option. The two events keep
 * weak handler lists and call Module1 only when a list's bool value turns true on an add or false
 * on a remove. Disposing clears the handle and then always reaches Component.Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.Images.Capture;
using Jaltevio.Images.IO;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.IO;
using Jaltevio.System;

namespace Jaltevio.Images
{
	public partial class TiledImage : global::System.ComponentModel.Component, ITiledImage, IMultiResolutionImage, IExtendedPropertiesContainer, ISaveable, IPropertyChangeEvents, ISuspendUpdate, IProxyContainer
	{
		/// <summary>
		/// Created on the first read of ProxyHandle. GetProxy uses it without a null check, so the
		/// handle must exist before any event subscription.
		/// </summary>
		private TiledImageHandle m_proxy;

		private WeakMulticastDelegate m_PropertyChanging;

		private WeakMulticastDelegate m_PropertyChanged;

		public virtual void Read(string fileName, ConversionOptionsEnum conversionOptions, IBitmapReader dataReader)
		{
			// The null is cast to its interface type so that overload resolution picks the
			// four-argument Read.
			Read(fileName, conversionOptions, dataReader, (IExtendedPropertiesReaderCollection)null);
		}

		public virtual void Read(string fileName, ConversionOptionsEnum conversionOptions)
		{
			Read(fileName, conversionOptions, (IBitmapReader)null, (IExtendedPropertiesReaderCollection)null);
		}

		public virtual void Read(string fileName)
		{
			// Example: Read("a.tif") becomes Read("a.tif", RegionsOfInterest, null, null).
			// Write(fileName) follows the same pattern.
			Read(fileName, ConversionOptionsEnum.RegionsOfInterest, (IBitmapReader)null, (IExtendedPropertiesReaderCollection)null);
		}

		public virtual void Write(string fileName, ConversionOptionsEnum conversionOptions, IBitmapWriter dataWriter)
		{
			Write(fileName, conversionOptions, dataWriter, (IExtendedPropertiesWriterCollection)null);
		}

		public virtual void Write(string fileName, ConversionOptionsEnum conversionOptions)
		{
			Write(fileName, conversionOptions, (IBitmapWriter)null, (IExtendedPropertiesWriterCollection)null);
		}

		public virtual void Write(string fileName)
		{
			Write(fileName, ConversionOptionsEnum.RegionsOfInterest, (IBitmapWriter)null, (IExtendedPropertiesWriterCollection)null);
		}

		private WeakMulticastDelegate GetPropertyChanging()
		{
			if (m_PropertyChanging == null)
			{
				m_PropertyChanging = new WeakMulticastDelegate();
			}
			return m_PropertyChanging;
		}

		public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// Read before Add: only a false value here lets bgjx run, so the first subscriber
				// triggers it and later ones do not.
				bool hadHandlers = (bool)GetPropertyChanging();
				try
				{
					GetPropertyChanging().Add(value);
					if (!hadHandlers)
					{
						unsafe
						{
							// The pointer goes straight into bgjx with no KeepAlive in between.
							// The KeepAlive in the finally block still keeps this wrapper alive
							// until after the call.
							Module1.bgjx(GetProxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
			remove
			{
				bool hadHandlers = (bool)GetPropertyChanging();
				try
				{
					GetPropertyChanging().Remove(value);
					// bgjw runs only when this Remove turns a true value into false, pairing it
					// with the bgjx call made on the first add.
					if (hadHandlers && !(bool)GetPropertyChanging())
					{
						unsafe
						{
							Module1.bgjw(GetProxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
		}

		[SpecialName]
		public virtual unsafe void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
		{
			GetPropertyChanging().Invoke(new object[2]
			{
				sender,
				e
			});
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetPropertyChanged()
		{
			if (m_PropertyChanged == null)
			{
				m_PropertyChanged = new WeakMulticastDelegate();
			}
			return m_PropertyChanged;
		}

		public virtual event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				bool hadHandlers = (bool)GetPropertyChanged();
				try
				{
					GetPropertyChanged().Add(value);
					if (!hadHandlers)
					{
						unsafe
						{
							Module1.bgjv(GetProxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
			remove
			{
				bool hadHandlers = (bool)GetPropertyChanged();
				try
				{
					GetPropertyChanged().Remove(value);
					if (hadHandlers && !(bool)GetPropertyChanged())
					{
						unsafe
						{
							Module1.bgju(GetProxy());
						}
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
		}

		[SpecialName]
		public virtual unsafe void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			GetPropertyChanged().Invoke(new object[2]
			{
				sender,
				e
			});
			GC.KeepAlive(this);
		}

		internal unsafe StreamInfo* GetProxy()
		{
			StreamInfo* result = m_proxy.Proxy();
			GC.KeepAlive(this);
			return result;
		}

		[Browsable(false)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[ReadOnly(true)]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
				{
					m_proxy = new TiledImageHandle();
				}
				return m_proxy;
			}
		}

		/// <summary>
		/// Runs once, before the first instance is created or any static member is used, so
		/// Library.Initialize comes before any native call from this type.
		/// </summary>
		static TiledImage()
		{
			Library.Initialize();
		}

		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The try/finally makes sure Component.Dispose(true) still runs, for example to
				// raise Disposed, even if clearing the handle throws.
				try
				{
					ReleaseProxy();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			// On the finalizer path ReleaseProxy is skipped, and only Component does its own
			// cleanup.
			base.Dispose(false);
		}
	}
}
