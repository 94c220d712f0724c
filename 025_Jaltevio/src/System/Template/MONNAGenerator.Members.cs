// The members of MONNAGenerator that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.Classification
{
	public unsafe partial class MONNAGenerator
	{
		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.MONNAGeneratorRead(ProxyHandle.Handle, reader);
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.MONNAGeneratorWrite(ProxyHandle.Handle, writer);
			GC.KeepAlive(this);
		}
	}
}
