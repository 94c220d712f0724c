namespace Jaltevio.Math.Classification
{
	/// <summary>
	/// Defines multiple one-against-all classifier generator event type.
	/// </summary>
	public enum MOCAGeneratorEventTypeEnum : ushort
	{
		/// <summary>
		/// The processing of the inner classifier learning began.
		/// </summary>
		mgetLearning = 1,

		/// <summary>
		/// The processing of the inner classifier learning ended.
		/// </summary>
		mgetLearned = 2,
	}
}
