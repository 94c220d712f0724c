namespace Jaltevio.NeuralNetworks.Classification
{
	/// <summary>
	/// The classifier that the MONNA generator builds: neural network classifiers by pair of
	/// classes, combined as a multiclass classifier.
	/// </summary>
	public partial class MONNA : Jaltevio.Math.Classification.MulticlassClassifier
	{
	}
}
