namespace Jaltevio.NeuralNetworks
{
	/// <summary>
	/// Stored as ushort; blsmNone is 0, so a default value means no balancing.
	/// </summary>
	public enum BalanceLearnSamplesModeEnum : ushort
	{
		/// <summary>
		/// No need to balance learn samples.
		/// </summary>
		blsmNone = 0,

        /// <summary>
        /// Balance learn samples by removing samples from biggest class.
        /// </summary>
		blsmPartial = 1,

        /// <summary>
        /// Balance learn samples by doubling samples from smallest class.
        /// </summary>
        blsmFull = 2,
    }
}
