/*
 * Delegate type for handlers that receive progress reports from an RFGenerator.
 */
namespace Jaltevio.Classification.RandomForest {
	public delegate void RFGeneratorProgressHandler(RFGenerator sender, RFGeneratorProgressEventArgs args);

}
