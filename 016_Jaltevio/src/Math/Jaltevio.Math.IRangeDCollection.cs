namespace Jaltevio.Math
{
	using global::System.Collections.Generic;

	/// <summary>
	/// A list of IRangeD values that adds nothing to IList&lt;IRangeD&gt;.
	/// </summary>
	public interface IRangeDCollection : IList<IRangeD>
	{
	}
}
