namespace Jaltevio.Math.Classification.FuzzyLogic
{
	using Jaltevio.System;
	using Jaltevio.System.Serialization.Binary;

	/// <summary>
	/// The classes and their variables: for each class and variable the range the learning samples
	/// took, their standard deviation, the membership shape, the fuzzy factor (how many standard
	/// deviations the membership takes to fall from 1 to 0 outside the range) and the weight.
	/// </summary>
	public partial class Classifier
	{
		private int m_classCount;
		private int m_variableCount;
		/// <summary>
		/// The arrays start empty, never null, and Resize replaces them all together. Each is
		/// indexed [class, variable].
		/// </summary>
		private VariableTypeEnum[,] m_variableTypes = new VariableTypeEnum[0, 0];
		private IRangeD[,] m_variableRanges = new IRangeD[0, 0];
		private double[,] m_fuzzyFactors = new double[0, 0];
		private double[,] m_variableSDs = new double[0, 0];
		private double[,] m_variableWeights = new double[0, 0];
		private double m_confidenceLevelThreshold;
		private ExtendedPropertyDictionary m_extendedProperties = new ExtendedPropertyDictionary();

		internal Classifier(int classCount, int variableCount)
		{
			Resize(classCount, variableCount);
			m_functionTypeIndexer = new VariableTypeIndexer(this);
			m_functionRangeIndexer = new VariableRangeIndexer(this);
			m_functionFactorIndexer = new FuzzyFactorIndexer(this);
			m_functionSDIndexer = new VariableSDIndexer(this);
			m_functionWeightIndexer = new VariableWeightIndexer(this);
		}

		private void Resize(int classCount, int variableCount)
		{
			// Resize discards every earlier value.
			m_classCount = classCount;
			m_variableCount = variableCount;
			m_variableTypes = new VariableTypeEnum[classCount, variableCount];
			m_variableRanges = new IRangeD[classCount, variableCount];
			m_fuzzyFactors = new double[classCount, variableCount];
			m_variableSDs = new double[classCount, variableCount];
			m_variableWeights = new double[classCount, variableCount];
			for (int classIndex = 0; classIndex < classCount; ++classIndex)
			{
				for (int variableIndex = 0; variableIndex < variableCount; ++variableIndex)
				{
					// Every entry starts trapezoidal with an empty range and weight 1. Its fuzzy
					// factor and standard deviation are 0, so membership is 0 anywhere outside the
					// range until they are set.
					m_variableTypes[classIndex, variableIndex] = VariableTypeEnum.vtTrapezoidal;
					m_variableRanges[classIndex, variableIndex] = new RangeD();
					m_variableWeights[classIndex, variableIndex] = 1.0;
				}
			}
		}

		public virtual int ClassCount
		{
			get { return m_classCount; }
		}

		public virtual int VariableCount
		{
			get { return m_variableCount; }
		}

		/// <summary>
		/// Below this confidence level an input is put in no class (-1).
		/// </summary>
		public virtual double ConfidenceLevelThreshold
		{
			get { return m_confidenceLevelThreshold; }
			set { m_confidenceLevelThreshold = value; }
		}

		internal VariableTypeEnum GetVariableType(int classIndex, int variableIndex)
		{
			// Indices must lie below ClassCount and VariableCount; outside them the array throws
			// IndexOutOfRangeException.
			return m_variableTypes[classIndex, variableIndex];
		}

		internal void SetVariableType(int classIndex, int variableIndex, VariableTypeEnum value)
		{
			m_variableTypes[classIndex, variableIndex] = value;
		}

		internal IRangeD GetVariableRange(int classIndex, int variableIndex)
		{
			return m_variableRanges[classIndex, variableIndex];
		}

		internal void SetVariableRange(int classIndex, int variableIndex, double minimum, double maximum)
		{
			// A new range is made each time, so a range handed out earlier keeps its old bounds.
			m_variableRanges[classIndex, variableIndex] = new RangeD(minimum, maximum);
		}

		internal double GetFuzzyFactor(int classIndex, int variableIndex)
		{
			return m_fuzzyFactors[classIndex, variableIndex];
		}

		internal void SetFuzzyFactor(int classIndex, int variableIndex, double value)
		{
			m_fuzzyFactors[classIndex, variableIndex] = value;
		}

		internal double GetVariableSD(int classIndex, int variableIndex)
		{
			return m_variableSDs[classIndex, variableIndex];
		}

		internal void SetVariableSD(int classIndex, int variableIndex, double value)
		{
			m_variableSDs[classIndex, variableIndex] = value;
		}

		internal double GetVariableWeight(int classIndex, int variableIndex)
		{
			return m_variableWeights[classIndex, variableIndex];
		}

		internal void SetVariableWeight(int classIndex, int variableIndex, double value)
		{
			m_variableWeights[classIndex, variableIndex] = value;
		}

		/// <summary>
		/// The membership of a value in a class for one variable: 1 inside the range, falling
		/// linearly to 0 over fuzzy factor times the standard deviation outside it; a shoulder
		/// keeps 1 on its open side.
		/// </summary>
		internal double Membership(int classIndex, int variableIndex, double value)
		{
			IRangeD range = m_variableRanges[classIndex, variableIndex];
			VariableTypeEnum type = m_variableTypes[classIndex, variableIndex];
			double distance;
			if (value < range.Minimum)
			{
				// Any type other than the shoulders, trapezoidal included, falls off on both
				// sides.
				if (type == VariableTypeEnum.vtShoulderLeft || type == VariableTypeEnum.vtShoulderBoth)
					return 1.0;
				distance = range.Minimum - value;
			}
			else if (value > range.Maximum)
			{
				if (type == VariableTypeEnum.vtShoulderRight || type == VariableTypeEnum.vtShoulderBoth)
					return 1.0;
				distance = value - range.Maximum;
			}
			else
			{
				return 1.0;
			}
			// Example: range 10 to 20, fuzzy factor 2 and standard deviation 1.5 give a slope of
			// 3. A value of 21.5 is 1.5 past the maximum and has membership 0.5; 23 or more has 0.
			// A zero factor or deviation gives 0 everywhere outside the range.
			double slope = m_fuzzyFactors[classIndex, variableIndex] * m_variableSDs[classIndex, variableIndex];
			if (slope <= 0.0 || distance >= slope)
				return 0.0;
			return 1.0 - distance / slope;
		}

		/// <summary>
		/// The confidence level of a class: the weighted mean of the memberships of the inputs.
		/// </summary>
		internal double ConfidenceLevel(int classIndex, double[] inputs)
		{
			double sum = 0.0;
			double weights = 0.0;
			// Inputs must have at least VariableCount entries; any beyond that are ignored.
			for (int variableIndex = 0; variableIndex < m_variableCount; ++variableIndex)
			{
				double weight = m_variableWeights[classIndex, variableIndex];
				sum += weight * Membership(classIndex, variableIndex, inputs[variableIndex]);
				weights += weight;
			}
			// All weights 0 give 0. Weights 1 and 3 with memberships 1 and 0.5 give (1 + 1.5) / 4
			// = 0.625.
			return weights > 0.0 ? sum / weights : 0.0;
		}

		/// <summary>
		/// The class of the highest confidence level, or -1 when that level is under the threshold.
		/// </summary>
		public virtual int Classify(double[] inputs, out double confidenceLevel)
		{
			int result = -1;
			confidenceLevel = 0.0;
			for (int classIndex = 0; classIndex < m_classCount; ++classIndex)
			{
				double level = ConfidenceLevel(classIndex, inputs);
				// result < 0 takes the first class whatever its level. The strict > keeps the
				// lower index on a tie.
				if (result < 0 || level > confidenceLevel)
				{
					result = classIndex;
					confidenceLevel = level;
				}
			}
			// A level equal to the threshold is kept. The best level is still handed out when -1
			// is returned. With no classes, the result is -1 and the level is 0.
			return confidenceLevel < m_confidenceLevelThreshold ? -1 : result;
		}

		public virtual int[] Classify(double[][] inputs, out double[] confidenceLevels)
		{
			int[] result = new int[inputs.Length];
			confidenceLevels = new double[inputs.Length];
			for (int index = 0; index < inputs.Length; ++index)
				result[index] = Classify(inputs[index], out confidenceLevels[index]);
			return result;
		}

		public virtual IExtendedPropertyDictionary ExtendedProperties
		{
			get { return m_extendedProperties; }
		}

		public virtual bool ExtendedPropertyExists(LIString name)
		{
			return m_extendedProperties.ContainsKey(name);
		}

		/// <summary>
		/// Writes the class and variable counts, the threshold, then for each class and variable
		/// its type, range, fuzzy factor, standard deviation and weight, then the extended
		/// properties.
		/// </summary>
		public virtual unsafe void Write(IWriter writer)
		{
			// The counts and the threshold are copied into locals because only a local's address
			// can be taken without pinning.
			int classCount = m_classCount;
			int variableCount = m_variableCount;
			double threshold = m_confidenceLevelThreshold;
			writer.Write(new global::System.IntPtr(&classCount), sizeof(int));
			writer.Write(new global::System.IntPtr(&variableCount), sizeof(int));
			writer.Write(new global::System.IntPtr(&threshold), sizeof(double));
			double* values = stackalloc double[5];
			for (int classIndex = 0; classIndex < classCount; ++classIndex)
			{
				for (int variableIndex = 0; variableIndex < variableCount; ++variableIndex)
				{
					ushort type = (ushort)m_variableTypes[classIndex, variableIndex];
					values[0] = m_variableRanges[classIndex, variableIndex].Minimum;
					values[1] = m_variableRanges[classIndex, variableIndex].Maximum;
					values[2] = m_fuzzyFactors[classIndex, variableIndex];
					values[3] = m_variableSDs[classIndex, variableIndex];
					values[4] = m_variableWeights[classIndex, variableIndex];
					// Each entry is a ushort type then five doubles, 42 bytes, with classes
					// outermost. Two classes of 3 variables take 16 + 6 × 42 = 268 bytes before
					// the extended properties. The values go as raw memory, in the machine's byte
					// order.
					writer.Write(new global::System.IntPtr(&type), sizeof(ushort));
					writer.Write(new global::System.IntPtr(values), 5 * sizeof(double));
				}
			}
			((ISerializable)m_extendedProperties).Write(writer);
		}

		/// <summary>
		/// Reads what Write wrote, in place of the current classes.
		/// </summary>
		public virtual unsafe void Read(IReader reader)
		{
			int classCount;
			int variableCount;
			double threshold;
			reader.Read(new global::System.IntPtr(&classCount), sizeof(int));
			reader.Read(new global::System.IntPtr(&variableCount), sizeof(int));
			reader.Read(new global::System.IntPtr(&threshold), sizeof(double));
			// The counts read decide the new array sizes, and every earlier value is dropped
			// before the entries are read.
			Resize(classCount, variableCount);
			m_confidenceLevelThreshold = threshold;
			double* values = stackalloc double[5];
			for (int classIndex = 0; classIndex < classCount; ++classIndex)
			{
				for (int variableIndex = 0; variableIndex < variableCount; ++variableIndex)
				{
					ushort type;
					// The order must match Write exactly; there is no tag or length to
					// resynchronise on.
					reader.Read(new global::System.IntPtr(&type), sizeof(ushort));
					reader.Read(new global::System.IntPtr(values), 5 * sizeof(double));
					m_variableTypes[classIndex, variableIndex] = (VariableTypeEnum)type;
					m_variableRanges[classIndex, variableIndex] = new RangeD(values[0], values[1]);
					m_fuzzyFactors[classIndex, variableIndex] = values[2];
					m_variableSDs[classIndex, variableIndex] = values[3];
					m_variableWeights[classIndex, variableIndex] = values[4];
				}
			}
			((ISerializable)m_extendedProperties).Read(reader);
		}
	}
}
