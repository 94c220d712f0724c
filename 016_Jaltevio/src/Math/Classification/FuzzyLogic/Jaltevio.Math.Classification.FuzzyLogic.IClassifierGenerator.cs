/*
 * Declares a factory that builds an IClassifier from learning and test samples held in three-level
 * jagged arrays, together with per-variable types and fuzzy factors, and passes an evaluation
 * factor out.
 */
namespace Jaltevio.Math.Classification.FuzzyLogic
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Runtime.InteropServices;
	using global::System.Linq;
	using global::System.Text;

	public interface IClassifierGenerator
	{
		#region Properties
		bool AutoWeights
		{
			// U1 marshals the bool as a single byte for interop callers.
			[return: MarshalAsAttribute(UnmanagedType.U1)]
			get;
			[param: MarshalAsAttribute(UnmanagedType.U1)]
			set;
		}
		#endregion Properties

		#region Functions
		IClassifier Classifier(double[][][] learningSamples, double[][][] testSamples, VariableTypeEnum[][] variableTypes, double[][] fuzzyFactors, double confidenceLevelThreshold, out double evaluationFactor);
		#endregion Functions
	}
}
