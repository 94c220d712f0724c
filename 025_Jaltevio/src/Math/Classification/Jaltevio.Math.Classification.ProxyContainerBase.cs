/*
 * ProxyContainerBase gives generators an IProxyContainer backed by a GeneratorProxyHandle created
 * on the first read of ProxyHandle. Dispose follows the Dispose(true) plus SuppressFinalize
 * pattern. Disposing only sets the handle's pointer to null and does not dispose the handle
 * object.
 */
using System;
using Jaltevio.Interop;

namespace Jaltevio.Math.Classification
{
	public class ProxyContainerBase : IProxyContainer, IDisposable
	{
		#region Private Data

		internal Jaltevio.Interop.Template.GeneratorProxyHandle m_proxy;

		#endregion

		#region IProxyContainer interface

		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				// Created once; every later read returns the same handle.
				if (m_proxy == null)
				{
					m_proxy = new Jaltevio.Interop.Template.GeneratorProxyHandle();
				}

				return m_proxy;
			}
		}

		#endregion

		#region Public Constructors

		public ProxyContainerBase()
		{
		}

		#endregion

		#region IDisposable Members

		private unsafe void Dispose_FreeProxy()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			if (disposing)
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}

		public void Dispose()
		{
			// Overrides such as ClassifierGeneratorBase.Dispose(bool) run here through the virtual
			// call.
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		#endregion
	}
}
