namespace Jaltevio.Classification.RandomForest
{
	/// <summary>
	/// A class type that encapsulates information about classification performances
	/// </summary>
	public class ClassificationModelQuality
	{
		/// <summary>
		/// The file name argument is not used.
		/// </summary>
		public ClassificationModelQuality(string RResultFile) { }
	}
}
