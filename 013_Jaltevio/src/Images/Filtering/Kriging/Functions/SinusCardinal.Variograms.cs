// The SinusCardinal function made with its variograms: the reader of kgm files makes each function of a
// model through this constructor, one variogram a pair of variables.
using System;

namespace Jaltevio.Images.Filtering.Kriging.Functions
{
	public unsafe partial class SinusCardinal
	{
		public SinusCardinal(int variogramCount)
		{
			CreateUnmanagedObject(variogramCount);
		}

		/// <summary>
		/// Makes the engine's SinusCardinal function with variogramCount variograms and wraps it.
		/// </summary>
		internal override void CreateUnmanagedObject(int variogramCount)
		{
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)global::Module1.KrigingFunctionNew((ushort)FunctionTypeEnum.ftSinusCardinal, variogramCount);
			GC.KeepAlive(this);
		}
	}
}
