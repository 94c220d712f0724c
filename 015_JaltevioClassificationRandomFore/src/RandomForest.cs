/*
 * Combines many DecisionTree objects into one model. For regression it averages the tree outputs,
 * and for classification it takes a majority vote over them. The trees are built once, either by
 * LoadFromR from the text export, which also sets the model type and feature count, or by Read
 * from a binary stream written by Write. Every prediction method first checks the input length
 * against the feature count and then asks each tree for its value.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Jaltevio.System;
using Exception = System.Exception;
using Jaltevio.Interop;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Serialization.Binary;

namespace Jaltevio.Classification.RandomForest
{
	/// <summary>
	/// A Random Forest classifier built with Breiman 'Random Forests'
	/// R implementation.
	/// </summary>
	public class RandomForest : ISerializable, IExtendedPropertiesContainer, IProxyContainer
	{
		private DecisionTree[]						m_decisionTrees;
		private int									m_featureCount;
		private ClassificationModelQuality			m_classificationQuality;
		internal int?								m_randomSeed;
		private ExtendedPropertyDictionary			m_extendedProperties = new ExtendedPropertyDictionary();
		private bool								m_classificationType = true;
		private SafeProxyHandle						m_proxyHandle = new SafeProxyHandle();

	    #region Proxy

        /// <summary>
        /// Gets a handle to the native object that proxies this one.
        /// </summary>
        public SafeProxyHandle ProxyHandle
		{
			get { return m_proxyHandle; }
		}

		#endregion

		#region ISerializable implementation

		/// <summary>
		/// The stream layout, shared with Write, is: a type byte, the feature count, the seed (-1
		/// when there is none), the tree count, each tree, then the extended properties.
		/// </summary>
		public void Read(IReader reader)
		{
			byte	classificationType;
			SerializationHelper.ReadValueType(reader, out classificationType);
			// Only the byte 1 means classification; any other value loads the model as regression.
			m_classificationType = (classificationType == 1) ? true : false;
			SerializationHelper.ReadValueType(reader, out m_featureCount);
			int		randomSeed;
			SerializationHelper.ReadValueType(reader, out randomSeed);
			// Any negative stored seed comes back as no seed, matching the -1 that Write uses for
			// null.
			m_randomSeed = (randomSeed >= 0) ? randomSeed : new int?();
			int		count = 0;
			SerializationHelper.ReadValueType(reader, out count);
			if(count < 0)
				throw new Exception(string.Format("Invalid tree count: {0}", count));
			global::System.Collections.Generic.List<DecisionTree>	trees = new global::System.Collections.Generic.List<DecisionTree>();
			for(int i = 0; i < count; ++i)
			{
				DecisionTree	tree = new DecisionTree();
				tree.Read(reader);
				trees.Add(tree);
			}
			m_decisionTrees = trees.ToArray();
			((ISerializable)m_extendedProperties).Read(reader);
		}

		public void Write(IWriter writer)
		{
			SerializationHelper.WriteValueType(writer, (byte)(m_classificationType ? 1 : 0));
			SerializationHelper.WriteValueType(writer, m_featureCount);
			SerializationHelper.WriteValueType(writer, m_randomSeed.HasValue ? m_randomSeed.Value : -1);
			SerializationHelper.WriteValueType(writer, m_decisionTrees.Length);
			for(int i = 0; i < m_decisionTrees.Length; ++i)
				m_decisionTrees[i].Write(writer);
			((ISerializable)m_extendedProperties).Write(writer);
		}

		#endregion

		#region IExtendedPropertiesContainer implementation

		public IExtendedPropertyDictionary ExtendedProperties
		{
			get { return m_extendedProperties; }
		}

		public bool ExtendedPropertyExists(LIString name)
		{
			return m_extendedProperties.ContainsKey(name);
		}

		#endregion

		public RandomForest()
		{
		}

	    /// <summary>
	    /// Regression case
	    /// </summary>
	    /// <param name="x">samples</param>
	    public double RegressionPredict(double[] x)
		{
			if(x.Length != m_featureCount)
				throw new Exception(string.Format("Invalid vector length({0}). Expected length is {1}", x.Length, m_featureCount));
			// Returns the mean of all tree outputs; for three trees giving 1.0, 2.0 and 6.0 the
			// result is 3.0.
			double	prediction = 0;
			foreach(DecisionTree decisionTree in m_decisionTrees)
				prediction += decisionTree.Predict(x);
			return prediction / m_decisionTrees.Length;
		}

	    /// <summary>
	    /// Classification case
	    /// </summary>
	    public double ClassificationPredict(double[] x)
		{
			if(x.Length != m_featureCount)
				throw new Exception(string.Format("Invalid vector length({0}). Expected length is {1}", x.Length, m_featureCount));
			// Counts votes per distinct predicted value, keyed by the exact double that each tree
			// returns.
			Jaltevio.System.Collections.Generic.Dictionary<double, int>		predictions = new Jaltevio.System.Collections.Generic.Dictionary<double, int>();
			foreach(DecisionTree decisionTree in m_decisionTrees)
			{
				double	prediction = decisionTree.Predict(x);
				if(predictions.ContainsKey(prediction))
					++predictions[prediction];
				else
					predictions.Add(prediction, 1);
			}
			double	selectedPrediction = 0;
			int		selectedPredictionCount = 0;
			foreach(KeyValuePair<double, int> keyValue in predictions)
			{
				// The strict comparison keeps the first value that reaches the highest count, so
				// on a tie the result depends on the dictionary's enumeration order. With no trees
				// the result stays 0.
				if(keyValue.Value > selectedPredictionCount)
				{
					selectedPrediction = keyValue.Key;
					selectedPredictionCount = keyValue.Value;
				}
			}
			return selectedPrediction;
		}

        /// <summary>
        /// Get or set the prediction quality
        /// </summary>
        public ClassificationModelQuality ClassificationModelQuality
		{
			get { return m_classificationQuality; }
			set { m_classificationQuality = value; }
		}

        /// <summary>
        /// Get the number of features used by the model
        /// </summary>
        public int FeatureCount
		{
			get { return m_featureCount; }
		}

        /// <summary>
        /// Get the number of trees in the model
        /// </summary>
        public int TreeCount
		{
			get { return m_decisionTrees.Length; }
		}

        /// <summary>
        /// Get the seed value used to generate the model
        /// </summary>
        public int? RandomSeed
		{
			get { return m_randomSeed; }
		}

        /// <summary>
        /// Get whether this model is for classification
        /// </summary>
        public bool IsClassificationRF
        {
            get { return m_classificationType; }
        }

		public int Classify(double[] x, out double confidenceLevel)
		{
			if(x.Length != m_featureCount)
				throw new Exception(string.Format("Invalid vector length({0}). Expected length is {1}", x.Length, m_featureCount));
			Jaltevio.System.Collections.Generic.Dictionary<double, int>		predictions = new Jaltevio.System.Collections.Generic.Dictionary<double, int>();
			foreach(DecisionTree decisionTree in m_decisionTrees)
			{
				double	prediction = decisionTree.Predict(x);
				if(predictions.ContainsKey(prediction))
					++predictions[prediction];
				else
					predictions.Add(prediction, 1);
			}
			double	selectedPrediction = 0;
			int		selectedPredictionCount = 0;
			foreach(KeyValuePair<double, int> keyValue in predictions)
			{
				if(keyValue.Value > selectedPredictionCount)
				{
					selectedPrediction = keyValue.Key;
					selectedPredictionCount = keyValue.Value;
				}
			}
			// Confidence is the winning class's share of all trees, so 7 votes out of 10 trees
			// gives 0.7. The class value is truncated to int on return.
			confidenceLevel = (double)selectedPredictionCount / (double)m_decisionTrees.Length;
			return (int)selectedPrediction;
		}

		public int Classify(double[] x, out double[] probabilitiesPerClass, out double[][] probabilitiesArray)
		{
			if(x.Length != m_featureCount)
				throw new Exception(string.Format("Invalid vector length({0}). Expected length is {1}", x.Length, m_featureCount));
			Jaltevio.System.Collections.Generic.Dictionary<double, int>		predictions = new Jaltevio.System.Collections.Generic.Dictionary<double, int>();
			// Tracks the highest class value voted for, which sets the length of the probability
			// array.
			int							maxClass = -1;
			foreach(DecisionTree decisionTree in m_decisionTrees)
			{
				double	prediction = decisionTree.Predict(x);
				if(predictions.ContainsKey(prediction))
					++predictions[prediction];
				else
					predictions.Add(prediction, 1);
				if(prediction > maxClass)
					maxClass = (int)prediction;
			}
			// probabilitiesArray is always set to null by this method.
			probabilitiesArray = null;

			// Index i holds the share of trees that voted for class i. For votes {0, 2, 2, 1} the
			// array is [0.25, 0.25, 0.5] and class 2 is returned; a class with no votes gets 0.
			probabilitiesPerClass = new double[maxClass + 1];
			int		selectedClass = 0;
			int		selectedClassCount = 0;
			for(int i = 0; i < probabilitiesPerClass.Length; ++i)
			{
				if(predictions.ContainsKey(i))
				{
					probabilitiesPerClass[i] = (double)(predictions[i]) / (double)m_decisionTrees.Length;
					// Classes are scanned in ascending order with a strict comparison, so on a tie
					// the lowest class index wins.
					if(predictions[i] > selectedClassCount)
					{
						selectedClass = i;
						selectedClassCount = predictions[i];
					}
				}
				else
					probabilitiesPerClass[i] = 0;
			}

			return selectedClass;
		}

		/// <summary>
		/// Reads the text export in a fixed order: a 'Type: ' line, a 'Features: ' line with the
		/// count N, N feature lines that are skipped, a blank line, a 'Tree number: ' line, and
		/// then one block per tree for DecisionTree.LoadFromR.
		/// </summary>
		internal void LoadFromR(TextReader reader)
		{
			string	line = reader.ReadLine();
			if(line.StartsWith("Type: ") == false)
				throw new Exception(string.Format("Invalid file format: first line should start with '{0}'", "Type: "));
			// Any type other than exactly 'classification' is treated as regression, which also
			// turns off the class shift in each tree's predictions.
			if(line.Substring("Type: ".Length) == "classification")
				m_classificationType = true;
			else
				m_classificationType = false;
			line = reader.ReadLine();
			if(line.StartsWith("Features: ") == false)
				throw new Exception(string.Format("Invalid file format: second line should start with '{0}'", "Features: "));
			if(int.TryParse(line.Substring("Features: ".Length), out m_featureCount) == false)
				throw new Exception(string.Format("Invalid feature count in line '{0}'", line));
			try
			{
				for(int i = 0; i < m_featureCount; ++i)
				{
					reader.ReadLine();
				}
			}
			catch(IOException)
			{
				throw new Exception(string.Format("Invalid feature count: {0}", m_featureCount));
			}
			// A non-blank line here means the file lists a different number of features than it
			// declared.
			if(string.IsNullOrEmpty(reader.ReadLine().Trim()) == false)
				throw new Exception(string.Format("Invalid feature count: {0}", m_featureCount));
			line = reader.ReadLine();
			if(line.StartsWith("Tree number: ") == false)
				throw new Exception(string.Format("Invalid file format: could not find tag '{0}'", "Tree number: "));
			int		treeCount;
			if(int.TryParse(line.Substring("Tree number: ".Length), out treeCount) == false)
				throw new Exception(string.Format("Invalid tree count in line '{0}'", line));
			if(treeCount < 0)
				throw new Exception(string.Format("Invalid tree count in line '{0}'", line));
			global::System.Collections.Generic.List<DecisionTree>	trees = new global::System.Collections.Generic.List<DecisionTree>();
			for(int i = 0; i < treeCount; ++i)
			{
				DecisionTree	tree = new DecisionTree();
				try
				{
					// The model type is passed down so that classification trees shift their class
					// values as they are read.
					tree.LoadFromR(reader, m_classificationType);
				}
				catch(Exception ex)
				{
					// Tree positions in this message count from 0.
					throw new Exception(string.Format("Invalid format at tree {0}: {1}", i, ex.Message));
				}
				trees.Add(tree);
			}
			m_decisionTrees = trees.ToArray();
		}
	}
}
