/*
 * Declares a classifier whose settings are read through indexers keyed by two integers, and whose
 * Classify methods map a vector of doubles to an integer result and pass a confidence level out.
 */
namespace Jaltevio.Math.Classification.FuzzyLogic
{
	using global::System;
	using global::System.Collections.Generic;
	using Jaltevio.System.Generic;
	using global::System.Linq;
	using global::System.Text;

	public interface IClassifier
	{
		#region Properties
		int ClassCount { get; }
		int VariableCount { get; }
		IIndexer2<VariableTypeEnum, int, int> VariableType { get; }
		IReadOnlyIndexer2<IRangeD, int, int> VariableRange { get; }
		IIndexer2<double, int, int> FuzzyFactor { get; }
		IReadOnlyIndexer2<double, int, int> VariableSD { get; }
		IIndexer2<double, int, int> VariableWeight { get; }
		double ConfidenceLevelThreshold { get; set; }
		#endregion Properties

		#region Functions
		int Classify(double[] inputs, out double confidenceLevel);
		/// <summary>
		/// Batch form of Classify: takes jagged input rows and returns an int array, with the
		/// confidence levels in an out array.
		/// </summary>
		int[] Classify(double[][] inputs, out double[] confidenceLevels);
		#endregion Functions
	}
}
