// The members of MOCAGenerator that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.Math.Classification
{
	public unsafe partial class MOCAGenerator
	{
		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.MOCAGeneratorRead(ProxyHandle.Handle, reader);
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.MOCAGeneratorWrite(ProxyHandle.Handle, writer);
			GC.KeepAlive(this);
		}
	}
}
