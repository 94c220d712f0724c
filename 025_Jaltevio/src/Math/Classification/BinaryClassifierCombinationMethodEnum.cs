namespace Jaltevio.Math.Classification
{
	/// <summary>
	/// Stored as ushort, so values must stay within 0 to 65535 and the numbers must not change once
	/// persisted.
	/// </summary>
	public enum BinaryClassifierCombinationMethodEnum : ushort
	{
		/// <summary>
		/// One-Against-One MOCA method. Faster.
		/// </summary>
		bccmEliminate = 1,

		/// <summary>
		/// One-Against-All MOCA method for base with multiple class samples. More precise.
		/// </summary>
		bccmMultiplying = 2,

		/// <summary>
		/// One-Against-All MOCA method without doubles and based on One-Against-One. Little faster.
		/// </summary>
		bccmVote = 3,

		/// <summary>
		/// One-Against-All MOCA method with doubles and based on One-Against-One. Little faster.
		/// </summary>
		bccmVoteWithDoubles = 4,

		/// <summary>
		/// One-Against-All MOCA method without doubles and based on One-Against-One, but Eliminate affects deviation evaluation.
		/// </summary>
		bccmPrice = 5,
	}
}
