/*
 * Gaussian builds on VariogramModelCore either from a native pointer or from XML via ReadXml.
 * Disposing with true disposes the Gaussian proxy handle, and try/finally guarantees the base
 * cleanup runs afterwards.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Xml;

namespace Jaltevio.Images.Filtering.Kriging.Functions
{
	public partial class Gaussian : VariogramModelCore
	{
		internal unsafe Gaussian(Jaltevio.System.Template.CppBlockS* unmanagedObject)
			: base(unmanagedObject)
		{
		}

		public Gaussian(XmlReader xmlReader)
		{
			bool loaded = false;
			try
			{
				ReadXml(xmlReader);
				loaded = true;
			}
			finally
			{
				// The loaded flag is set only after ReadXml returns, so any exception triggers
				// base cleanup of the handle.
				if (!loaded)
				{
					base.Dispose(disposing: true);
				}
			}
		}

		private void DisposeProxy()
		{
			((IDisposable)m_proxy).Dispose();
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeProxy();
				}
				finally
				{
					base.Dispose(disposing: true);
				}
			}
			else
			{
				base.Dispose(disposing: false);
			}
		}
	}
}
