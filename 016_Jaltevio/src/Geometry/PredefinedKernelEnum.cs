namespace Jaltevio.Geometry
{
	/// <summary>
	/// The kernels the engine predefines for filtering; callers pass the engine's own values.
	/// </summary>
	public enum PredefinedKernelEnum
	{
	}
}
