namespace Jaltevio.DeepLearning
{
	/// <summary>
	/// What the output layer of a network gives: class scores or detected boxes.
	/// </summary>
	public enum OutputLayerCategoryEnum
	{
		Classes,
		Boxes
	}
}
