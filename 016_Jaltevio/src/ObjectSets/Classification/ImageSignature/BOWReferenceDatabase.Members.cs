// The members of BOWReferenceDatabase that reach its native object, one entry point of the engine each.
using System;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.ObjectSets.Classification.ImageSignature
{
	public unsafe partial class BOWReferenceDatabase
	{
		/// <summary>
		/// The id, class and signature go to the engine as given.
		/// </summary>
		public virtual void AddImage(string imageId, int classId, float[] signature)
		{
			global::Module1.BOWReferenceDatabaseAddImage(ProxyHandle.Handle, imageId, classId, signature);
			GC.KeepAlive(this);
		}

		public virtual void UpdateTfIdf()
		{
			global::Module1.BOWReferenceDatabaseUpdateTfIdf(ProxyHandle.Handle);
			// Keeps this reachable until the engine call has returned.
			GC.KeepAlive(this);
		}

		public virtual bool TfIdfIsUpToDate()
		{
			bool result = global::Module1.BOWReferenceDatabaseTfIdfIsUpToDate(ProxyHandle.Handle);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// The signature is passed unchecked; the result is the engine's array as returned.
		/// </summary>
		public virtual Pair<Key, double>[] FindNearestImages(float[] signature)
		{
			Pair<Key, double>[] result = global::Module1.BOWReferenceDatabaseFindNearestImages(ProxyHandle.Handle, signature);
			GC.KeepAlive(this);
			return result;
		}
	}
}
