// The Cauchy function made with its variograms: the reader of kgm files makes each function of a
// model through this constructor, one variogram a pair of variables.
using System;

namespace Jaltevio.Images.Filtering.Kriging.Functions
{
	public unsafe partial class Cauchy
	{
		public Cauchy(int variogramCount)
		{
			CreateUnmanagedObject(variogramCount);
		}

		/// <summary>
		/// Makes the engine's Cauchy function with variogramCount variograms and wraps it.
		/// </summary>
		internal override void CreateUnmanagedObject(int variogramCount)
		{
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)global::Module1.KrigingFunctionNew((ushort)FunctionTypeEnum.ftCauchy, variogramCount);
			GC.KeepAlive(this);
		}
	}
}
