/*
 * Base keeps a BaseProxyHandle for its native object, created on the first read of ProxyHandle,
 * and publishes defaults through one shared DefaultValuesClass instance. No managed field stores
 * those defaults. Each setting is read through one Module1 function and written through another.
 * GetProxy turns the handle into a typed pointer, and disposing releases the handle object itself
 * rather than only clearing its pointer.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.System.Serialization.Binary;

namespace Jaltevio.Math.Classification
{
	public partial class Base : IProxyContainer, IBase, ISerializable, IDisposable
	{
		public class DefaultValuesClass
		{
			public bool ComputeFeaturesLimitsOnLearningSamplesMapped
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					bool result = global::Module1.affo();
					// Keeps this instance reachable until the native read has returned.
					GC.KeepAlive(this);
					return result;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					global::Module1.affn(value);
				}
			}

			public bool LearnMultipleClassSamples
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					bool result = global::Module1.affm();
					GC.KeepAlive(this);
					return result;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					global::Module1.affl(value);
				}
			}

			public bool IgnoreMultipleClassSamples
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					bool result = global::Module1.affk();
					GC.KeepAlive(this);
					return result;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					global::Module1.affj(value);
				}
			}

			public double TestRatio
			{
				get
				{
					double result = global::Module1.affi();
					GC.KeepAlive(this);
					return result;
				}
				// There is no range check here, so NaN or a negative value reaches Module1.affh
				// unchanged.
				set
				{
					global::Module1.affh(value);
				}
			}
		}

		/// <summary>
		/// Created once by the static initializer; DefaultValues hands out this same instance to
		/// every caller.
		/// </summary>
		private static DefaultValuesClass m_defaultValues = new DefaultValuesClass();

		private Jaltevio.Interop.Template.BaseProxyHandle m_proxy;

		public static DefaultValuesClass DefaultValues => m_defaultValues;

		[Browsable(false)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[ReadOnly(true)]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				// The handle is created on first access and reused afterwards, so this getter
				// never returns null.
				if (m_proxy == null)
				{
					m_proxy = new Jaltevio.Interop.Template.BaseProxyHandle();
				}
				return m_proxy;
			}
		}

		internal unsafe Jaltevio.Interop.Template.NativeBaseProxy* GetProxy()
		{
			// Reads m_proxy directly, not through ProxyHandle, so ProxyHandle must have been read
			// at least once before this call.
			Jaltevio.Interop.Template.NativeBaseProxy* result = m_proxy.Proxy();
			GC.KeepAlive(this);
			return result;
		}

		private void Dispose_FreeProxy()
		{
			((IDisposable)m_proxy).Dispose();
			GC.KeepAlive(this);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// A call with disposing false does nothing, and a handle that was never created is
			// skipped by the null-conditional call.
			if (disposing)
			{
				((IDisposable)m_proxy)?.Dispose();
				GC.KeepAlive(this);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
