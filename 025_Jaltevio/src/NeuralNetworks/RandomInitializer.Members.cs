// The members of RandomInitializer that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks
{
	public unsafe partial class RandomInitializer
	{
		public virtual int Seed
		{
			get
			{
				int result = global::Module1.RandomInitializerGetSeed(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RandomInitializerSetSeed(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.RandomInitializerRead(ProxyHandle.Handle, reader);
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.RandomInitializerWrite(ProxyHandle.Handle, writer);
			GC.KeepAlive(this);
		}
	}
}
