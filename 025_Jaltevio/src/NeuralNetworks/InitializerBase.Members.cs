// The members of InitializerBase that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks
{
	public unsafe partial class InitializerBase
	{
		public virtual void Initialize(object @object)
		{
			global::Module1.InitializerBaseInitialize(ProxyHandle.Handle, @object);
			GC.KeepAlive(this);
		}

		public virtual void Initialize(ref double weight)
		{
			global::Module1.InitializerBaseInitialize(ProxyHandle.Handle, ref weight);
			GC.KeepAlive(this);
		}
	}
}
