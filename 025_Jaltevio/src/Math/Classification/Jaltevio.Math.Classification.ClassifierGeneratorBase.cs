/*
 * ClassifierGeneratorBase extends ProxyContainerBase; on dispose it clears the proxy pointer and
 * then hands over to the base Dispose.
 */
using System;
using System.Runtime.ExceptionServices;

namespace Jaltevio.Math.Classification
{
	public abstract partial class ClassifierGeneratorBase : ProxyContainerBase, IClassifierGenerator
	{
		#region IDisposable Members

		private unsafe void Dispose_FreeProxy()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions()]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally block makes base.Dispose(true) run even if clearing the pointer
				// throws.
				try
				{
					Dispose_FreeProxy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		#endregion
	}
}
