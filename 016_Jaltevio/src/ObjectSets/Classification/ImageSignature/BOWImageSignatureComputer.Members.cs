// The members of BOWImageSignatureComputer that reach its native object, one entry point of the engine each.
using System;
using Jaltevio.Images;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.ObjectSets.Classification.ImageSignature
{
	public unsafe partial class BOWImageSignatureComputer
	{
		/// <summary>
		/// The arguments go to the engine as given; nothing is checked here.
		/// </summary>
		public virtual void BuildDictionary(IObjectSet[] descriptorFiles, int nbLearningDescriptors, int nbWords)
		{
			global::Module1.BOWImageSignatureComputerBuildDictionary(ProxyHandle.Handle, descriptorFiles, nbLearningDescriptors, nbWords);
			// Keeps this reachable until the native call returns, so the handle stays valid
			// through it.
			GC.KeepAlive(this);
		}

		public virtual bool IsDictionaryComputed()
		{
			bool result = global::Module1.BOWImageSignatureComputerIsDictionaryComputed(ProxyHandle.Handle);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// This overload and the image one below reach engine entries of the same name, told apart
		/// by argument type.
		/// </summary>
		public virtual float[] ComputeSignature(IObjectSet descriptorsOS)
		{
			float[] result = global::Module1.BOWImageSignatureComputerComputeSignature(ProxyHandle.Handle, descriptorsOS);
			GC.KeepAlive(this);
			return result;
		}

		public virtual float[] ComputeSignature(IImage image)
		{
			float[] result = global::Module1.BOWImageSignatureComputerComputeSignature(ProxyHandle.Handle, image);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Each pair holds a Key and a double as the engine returns them; no sorting or filtering
		/// is done here.
		/// </summary>
		public virtual Pair<Key, double>[] FindNearestImages(IObjectSet descriptorsOS, IBOWReferenceDatabase referenceDatabase)
		{
			Pair<Key, double>[] result = global::Module1.BOWImageSignatureComputerFindNearestImages(ProxyHandle.Handle, descriptorsOS, referenceDatabase);
			GC.KeepAlive(this);
			return result;
		}

		public virtual Pair<Key, double>[] FindNearestImages(IImage image, IBOWReferenceDatabase referenceDatabase)
		{
			Pair<Key, double>[] result = global::Module1.BOWImageSignatureComputerFindNearestImages(ProxyHandle.Handle, image, referenceDatabase);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Reading and writing are done by the engine through the given reader or writer.
		/// </summary>
		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.BOWImageSignatureComputerRead(ProxyHandle.Handle, reader);
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.BOWImageSignatureComputerWrite(ProxyHandle.Handle, writer);
			GC.KeepAlive(this);
		}
	}
}
