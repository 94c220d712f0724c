namespace Jaltevio.Math.Classification.FuzzyLogic
{
	/// <summary>
	/// Builds a classifier from the learning samples of each class and measures it on the test
	/// samples.
	/// </summary>
	public partial class ClassifierGenerator
	{
		private bool m_autoWeights = true;

		public ClassifierGenerator()
		{
		}

		/// <summary>
		/// When set, each variable of a class weighs as much as it keeps the other classes'
		/// learning samples out of the class range; else every weight is 1.
		/// </summary>
		public virtual bool AutoWeights
		{
			get { return m_autoWeights; }
			set { m_autoWeights = value; }
		}

		/// <summary>
		/// Samples are indexed class, then sample, then variable. Each class and variable gets the
		/// range and standard deviation of its learning samples; evaluationFactor is the share of
		/// test samples that the classifier puts in their own class.
		/// </summary>
		public virtual IClassifier Classifier(double[][][] learningSamples, double[][][] testSamples, VariableTypeEnum[][] variableTypes, double[][] fuzzyFactors, double confidenceLevelThreshold, out double evaluationFactor)
		{
			int classCount = learningSamples.Length;
			int variableCount = variableTypes.Length > 0 ? variableTypes[0].Length : 0;
			Classifier classifier = new Classifier(classCount, variableCount);
			classifier.ConfidenceLevelThreshold = confidenceLevelThreshold;
			for (int classIndex = 0; classIndex < classCount; ++classIndex)
			{
				double[][] samples = learningSamples[classIndex];
				for (int variableIndex = 0; variableIndex < variableCount; ++variableIndex)
				{
					double minimum = double.MaxValue;
					double maximum = double.MinValue;
					double sum = 0.0;
					foreach (double[] sample in samples)
					{
						double value = sample[variableIndex];
						minimum = global::System.Math.Min(minimum, value);
						maximum = global::System.Math.Max(maximum, value);
						sum += value;
					}
					double mean = samples.Length > 0 ? sum / samples.Length : 0.0;
					double squares = 0.0;
					foreach (double[] sample in samples)
						squares += (sample[variableIndex] - mean) * (sample[variableIndex] - mean);
					if (samples.Length == 0)
						minimum = maximum = 0.0;
					classifier.SetVariableRange(classIndex, variableIndex, minimum, maximum);
					classifier.SetVariableSD(classIndex, variableIndex, samples.Length > 1 ? global::System.Math.Sqrt(squares / (samples.Length - 1)) : 0.0);
					classifier.SetVariableType(classIndex, variableIndex, variableTypes[classIndex][variableIndex]);
					classifier.SetFuzzyFactor(classIndex, variableIndex, fuzzyFactors[classIndex][variableIndex]);
					classifier.SetVariableWeight(classIndex, variableIndex, m_autoWeights ? Separation(learningSamples, classIndex, variableIndex, minimum, maximum) : 1.0);
				}
			}

			int total = 0;
			int right = 0;
			for (int classIndex = 0; classIndex < testSamples.Length; ++classIndex)
			{
				foreach (double[] sample in testSamples[classIndex])
				{
					double confidenceLevel;
					if (classifier.Classify(sample, out confidenceLevel) == classIndex)
						++right;
					++total;
				}
			}
			evaluationFactor = total > 0 ? (double)right / total : 0.0;
			return classifier;
		}

		/// <summary>
		/// The share of the other classes' learning samples whose value lies outside the range.
		/// </summary>
		private static double Separation(double[][][] learningSamples, int classIndex, int variableIndex, double minimum, double maximum)
		{
			int total = 0;
			int outside = 0;
			for (int otherIndex = 0; otherIndex < learningSamples.Length; ++otherIndex)
			{
				if (otherIndex == classIndex)
					continue;
				foreach (double[] sample in learningSamples[otherIndex])
				{
					double value = sample[variableIndex];
					if (value < minimum || value > maximum)
						++outside;
					++total;
				}
			}
			return total > 0 ? (double)outside / total : 1.0;
		}
	}
}
