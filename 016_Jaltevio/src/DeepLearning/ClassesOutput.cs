/*
 * Gives a managed object a native counterpart. The constructor allocates a 96-byte block, has
 * Module1.ayer build the proxy in it from this object and the given unmanaged object, and stores
 * the resulting pointer in a lazily created DefaultProxyHandle. GetProxy reads that pointer back
 * for interop calls, while Dispose and ReleaseProxy detach it by setting the handle to null.
 * InputTags is a plain stored array with no link to the native side. GC.KeepAlive(this) after each
 * pointer use keeps the object reachable until the call has finished.
 */
#pragma warning disable 1591

namespace Jaltevio.DeepLearning
{
	public partial class ClassesOutput : global::System.IDisposable, global::Jaltevio.Interop.IProxyContainer, global::Jaltevio.DeepLearning.IClassesOutput
	{
		private global::Jaltevio.Interop.Template.DefaultProxyHandle m_proxy;
		
		private object[] m_inputTags;
		
		public virtual object[] InputTags
		{
			get
			{
				return this.m_inputTags;
			}
			set
			{
				this.m_inputTags = value;
			}
		}
		
		/// <summary>
		/// Returns the pointer held by m_proxy, cast to the block type. m_proxy is set when the
		/// constructor reads ProxyHandle, so the field is not null after construction.
		/// </summary>
		internal unsafe global::Jaltevio.System.Template.NativeBlock05* GetProxy()
		{
			global::Jaltevio.System.Template.NativeBlock05* proxy = (global::Jaltevio.System.Template.NativeBlock05*)this.m_proxy.Proxy();
			global::System.GC.KeepAlive(this);
			return proxy;
		}
		
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.Browsable(false), global::System.ComponentModel.ReadOnly(true)]
		public virtual global::Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			// The handle is created on the first read, so the constructor, Dispose and GetProxy
			// all work on the same handle instance.
			get
			{
				if (this.m_proxy == null)
				{
					this.m_proxy = new global::Jaltevio.Interop.Template.DefaultProxyHandle();
				}
				return this.m_proxy;
			}
		}
		
		internal unsafe ClassesOutput(global::Jaltevio.System.Template.NativeStub37* unmanagedObject)
		{
			// If Module1.ayer throws, constructed stays false and the finally block returns the 96
			// bytes through Module1.delete before the exception propagates. A null allocation
			// skips ayer and leaves the handle null.
			global::Jaltevio.System.Template.NativeBlock05* block = (global::Jaltevio.System.Template.NativeBlock05*)Module1.@new(96ul);
			bool constructed = false;
			global::Jaltevio.System.Template.NativeBlock05* proxy;
			try
			{
				if (block == null)
				{
					proxy = (global::Jaltevio.System.Template.NativeBlock05*)0L;
					constructed = true;
				}
				else
				{
					proxy = Module1.ayer(block, this, unmanagedObject, true, 1);
					constructed = true;
				}
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(block, 96ul);
				}
			}
			this.ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)proxy;
			global::System.GC.KeepAlive(this);
		}
		
		private unsafe void ReleaseProxy()
		{
			this.ProxyHandle.Handle = null;
			global::System.GC.KeepAlive(this);
		}
		
		protected virtual unsafe void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// Only the explicit disposal path detaches the handle. When disposing is false,
			// nothing runs here.
			if (disposing)
			{
				this.ProxyHandle.Handle = null;
				global::System.GC.KeepAlive(this);
			}
		}
		
		public void Dispose()
		{
			this.Dispose(true);
			// SuppressFinalize stops the runtime from later running a finalizer on an object that
			// has already been disposed.
			global::System.GC.SuppressFinalize(this);
			global::System.GC.KeepAlive(this);
		}
	}
}
#pragma warning restore 1591
