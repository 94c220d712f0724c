namespace Jaltevio.Math.Classification
{
	/// <summary>
	/// Defines feature selector event type.
	/// </summary>
	public enum FeatureSelectorEventTypeEnum : ushort
	{
		/// <summary>
		/// Calculation of evaluation function.
		/// </summary>
		fsetEvaluating = 1,

		/// <summary>
		/// Calculation of evaluation function has just finished.
		/// </summary>
		fsetEvaluated = 2,

		/// <summary>
		/// Features ware changed.
		/// </summary>
		fsetFeaturesChanged = 3,
	}
}
