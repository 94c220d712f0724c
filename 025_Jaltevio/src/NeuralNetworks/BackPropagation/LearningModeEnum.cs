namespace Jaltevio.NeuralNetworks.BackPropagation
{
	/// <summary>
	/// Defines learning modes.
	/// </summary>
	public enum LearningModeEnum : ushort
	{
		/// <summary>
		/// Gradients computed for each neural network weight are added all sampes.
		/// </summary>
		lmBatch = 0,

		/// <summary>
		/// Neural network weights are computed for each pair of sample and subset.
		/// </summary>
		lmSequential = 1,
	}
}
