// The members of MONNAGenerator that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.Classification
{
	public unsafe partial class MONNAGenerator
	{
		/// <summary>
		/// Made with its native object, which its members then reach.
		/// </summary>
		public MONNAGenerator()
		{
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)global::Module1.AddonsNativeObjectNew();
			GC.KeepAlive(this);
		}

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
