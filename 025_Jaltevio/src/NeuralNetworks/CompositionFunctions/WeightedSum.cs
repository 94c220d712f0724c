/*
 * Wraps a native weighted-sum composition function behind a lazily created proxy, and GetProxy
 * returns the proxy's handle typed as a NativeBufferF pointer. When disposing is true, Dispose
 * disposes the proxy if one was created. Binary Read and Write carry no data.
 */
#pragma warning disable 1591

namespace Jaltevio.NeuralNetworks.CompositionFunctions
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Data;
	using global::System.Diagnostics;
	using global::System.Runtime.InteropServices;
	using global::System.Xml.Serialization;

	using Jaltevio.Interop;

	using Jaltevio.System.Serialization.Binary;





	public class WeightedSum : Jaltevio.Interop.IProxyContainer, IWeightedSum, Jaltevio.System.Serialization.Binary.ISerializable, IDisposable
	{
		private Jaltevio.Interop.Template.WeightedSumProxy m_proxy;
		/// <summary>
		/// The returned pointer type is NativeBufferF, matching what WeightedSumProxy.Proxy casts
		/// to, so the two must change together.
		/// </summary>
		internal unsafe Jaltevio.Interop.Template.NativeBufferF* GetProxy()
		{
			var result = this.m_proxy.Proxy();GC.KeepAlive(this);
			return result;
		}

		[ReadOnly(true)]
		[Browsable(false)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				if (this.m_proxy == null)
				{
					// Created on the first read; an object never read through ProxyHandle has
					// nothing for Dispose to release.
					this.m_proxy = new Jaltevio.Interop.Template.WeightedSumProxy();
				}
				return this.m_proxy;
			}
		}

		private void DisposeProxy()
		{		((IDisposable)this.m_proxy).Dispose();
			GC.KeepAlive(this);

		}
		/// <summary>
		/// Only the disposing path releases the proxy; if ProxyHandle was never read there is
		/// no proxy to release.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				((IDisposable)this.m_proxy)?.Dispose();
				GC.KeepAlive(this);
			}
		}


		/// <summary>
		/// The function has no parameters, so nothing is read or written.
		/// </summary>
		public virtual void Read(IReader reader)
		{
		}

		/// <summary>
		/// Writes nothing, mirroring Read; if a field is added here, Read must consume it in the
		/// same order.
		/// </summary>
		public virtual void Write(IWriter writer)
		{
		}
		#region Implementation of IDisposable
		public void Dispose()
		{
			// Disposing first and then suppressing finalization means that a throw from the
			// proxy's Dispose leaves finalization in place.
			this.Dispose(true);
			global::System.GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion Implementation of IDisposable
	}
}
namespace Jaltevio.Interop.Template
{
	internal class WeightedSumProxy : SafeProxyHandle
	{
		internal unsafe global::Jaltevio.Interop.Template.NativeBufferF* Proxy() { return (global::Jaltevio.Interop.Template.NativeBufferF*)Handle; }
	}
}
namespace Jaltevio.NeuralNetworks.CompositionFunctions
{
	internal class IWeightedSumRegistration : Jaltevio.Interop.IConversionRegistration
	{
	}
}

#pragma warning restore 1591
