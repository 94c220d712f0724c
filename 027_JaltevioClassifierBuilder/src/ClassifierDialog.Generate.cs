using System;
using System.Windows.Forms;

using Jaltevio.Math.Classification.FuzzyLogic;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.NeuralNetworks;
using Jaltevio.NeuralNetworks.BackPropagation;
using Jaltevio.NeuralNetworks.Classification;
using Jaltevio.Classification.RandomForest;
using Exception = System.Exception;
using Attribute = Jaltevio.ObjectSets.Classification.Attribute;
using IClassifier = Jaltevio.Math.Classification.FuzzyLogic.IClassifier;
using Sample = Jaltevio.System.Collections.Generic.Pair<Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>;

namespace Jaltevio.ClassifierBuilder
{
	internal partial class ClassifierDialog
	{
		/// <summary>
		/// The dialog offers the three generators (MONNA, fuzzy logic, random forest), the one last
		/// chosen first, each with its options view.
		/// </summary>
		internal ClassifierDialog()
		{
			InitializeComponent();

			m_rfGeneratorOptionsView = new RFGeneratorOptionsView();
			m_monnaGeneratorOptions.Dock = DockStyle.Fill;
			m_fuzzyLogicGeneratorOptions.Dock = DockStyle.Fill;
			m_rfGeneratorOptionsView.Dock = DockStyle.Fill;

			m_generators.Add(m_monnaGenerator);
			m_generators.Add(m_flClassifierGenerator);
			m_generators.Add(m_rfGenerator);
			m_comboBoxClassifierGenerators.GetItemString = GeneratorName;
			m_comboBoxClassifierGenerators.Enumerable = m_generators;
			for (int i = 0; i < m_comboBoxClassifierGenerators.Items.Count; i++)
			{
				if (m_comboBoxClassifierGenerators.Items[i].ToString() == Application.Settings.Classification.CurrentGenerator)
					m_comboBoxClassifierGenerators.SelectedIndex = i;
			}

			m_contextMenuStrip.Items.Add(m_toolStripSelectAll);
			m_contextMenuStrip.Items.Add(m_toolStripDeselectAll);
			m_toolStripSelectAll.Click += new EventHandler(OnToolStripSelectAllClick);
			m_toolStripDeselectAll.Click += new EventHandler(OnToolStripDeselectAllClick);

			m_rfGenerator.Progress += new RFGeneratorProgressHandler(OnRFGeneratorProgress);
			m_monnaGenerator.InnerClassifierLearning += new Jaltevio.Math.Classification.MOCAGeneratorEventHandler(OnInnerClassifierLearning);

			Shown += new EventHandler(OnShown);
			Application.PropertyChanged += new PropertyChangedEventHandler(OnApplicationPropertyChanged);
		}

		private string GeneratorName(object generator)
		{
			if (generator == m_monnaGenerator)
				return Library.LocalizedString("CB.MONNA");
			if (generator == m_flClassifierGenerator)
				return Library.LocalizedString("CB.Fuzzy Logic");
			return Library.LocalizedString("CB.Random Forest");
		}

		/// <summary>
		/// Builds a classifier of the chosen generator on the selected attributes; a click while
		/// one is built asks it to stop.
		/// </summary>
		private void OnButtonGenerateClick(object sender, EventArgs e)
		{
			if (m_running)
			{
				m_cancel = true;
				return;
			}
			if (Application.Project == null)
				return;
			// The attribute checks have already asked before a change of attributes dropped the
			// classifier; the new classifier replaces the one there is.
			Application.Project.Attributes = SelectedAttributes;

			ClearLogs();
			m_labelProgress.Text = "";
			m_running = true;
			m_cancel = false;
			try
			{
				using (new PropertyRestore(this, "Cursor", Cursors.WaitCursor))
				{
					object classifier = Generate();
					if (classifier == null)
						return;
					// The classifier keeps what it was built on, so that it can be used on its own.
					LIStringCollection attributeNames = new LIStringCollection();
					foreach (Attribute attribute in Application.Project.Attributes)
						attributeNames.Add(attribute.Name);
					LIStringCollection classNames = new LIStringCollection();
					foreach (Class cl in Application.Project.Classes)
						classNames.Add(new LIString(cl.Name, false));
					ExtendedPropertiesHelper.Value[classifier, Project.m_attributesClassifierPropertyName] = attributeNames;
					ExtendedPropertiesHelper.Value[classifier, Project.m_measurementsClassifierPropertyName] = Application.Project.m_measurements;
					ExtendedPropertiesHelper.Value[classifier, Project.m_classesClassifierPropertyName] = classNames;
					Application.Project.Classifier = classifier;

					if (classifier is IClassifier)
					{
						ShowFuzzyLogicClassifier(classifier as IClassifier);
						m_labelProgress.Text = String.Format(Library.LocalizedString("CB.Error Ratio: {0:G3}%"), 100 * ErrorRatio());
					}
				}
			}
			catch (CancelException)
			{
				m_labelProgress.Text = Library.LocalizedString("CB.Generation cancelled");
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message, Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				m_running = false;
			}
		}

		/// <summary>
		/// The training samples are split into learning and test samples by the generator's seed.
		/// </summary>
		private object Generate()
		{
			object generator = m_comboBoxClassifierGenerators.SelectedValue;
			if (generator == m_rfGenerator)
			{
				RFGeneratorOptions options = m_rfGeneratorOptionsView.RfGeneratorOptions;
				Application.Project.GetTrainingSamples(options.RandomSeed, out m_learningSamples, out m_testSamples);
				return m_rfGenerator.BuildAndTestRandomForest(m_learningSamples, m_testSamples, options);
			}
			if (generator == m_flClassifierGenerator)
			{
				Application.Project.GetTrainingSamples(m_fuzzyLogicGeneratorOptions.RandomSeed, out m_learningSamples, out m_testSamples);
				int variableCount = Application.Project.GetInputCount();
				VariableTypeEnum[][] variableTypes = new VariableTypeEnum[m_learningSamples.Length][];
				double[][] fuzzyFactors = new double[m_learningSamples.Length][];
				for (int i = 0; i < m_learningSamples.Length; i++)
				{
					variableTypes[i] = new VariableTypeEnum[variableCount];
					fuzzyFactors[i] = new double[variableCount];
					for (int j = 0; j < variableCount; j++)
					{
						variableTypes[i][j] = VariableTypeEnum.vtTrapezoidal;
						fuzzyFactors[i][j] = m_fuzzyLogicGeneratorOptions.DefaultFuzzyFactor;
					}
				}
				m_flClassifierGenerator.AutoWeights = m_fuzzyLogicGeneratorOptions.AutoWeights;
				double evaluationFactor;
				return m_flClassifierGenerator.Classifier(m_learningSamples, m_testSamples, variableTypes, fuzzyFactors, Application.m_minimumScore, out evaluationFactor);
			}

			// MONNA: one network a pair of classes, each sized by the optimizer between the
			// options' neuron counts and trained by back-propagation.
			m_randomColorSeed = GetTickCount();
			m_slnOptimizer = new SingleValroRexworkOptimizer();
			m_slnOptimizer.MinNeurons = m_monnaGeneratorOptions.MinNeurons;
			m_slnOptimizer.MaxNeurons = m_monnaGeneratorOptions.MaxNeurons;
			m_slnOptimizer.EpochCompleted += new EpochCompletedEventHandler(OnOptimizerEpochCompleted);
			RPropGradientBackPropagationEngine learningEngine = new RPropGradientBackPropagationEngine();
			learningEngine.EpochCompleted += new EpochCompletedEventHandler(OnLearningEngineEpochCompleted);
			m_slnOptimizer.InnerLearningEngine = learningEngine;
			NeuralNetworkClassifierGenerator innerGenerator = new NeuralNetworkClassifierGenerator();
			innerGenerator.InnerLearningEngine = m_slnOptimizer;
			m_monnaGenerator.InnerClassifierGenerator = innerGenerator;

			Application.Project.GetTrainingSamples(m_monnaGeneratorOptions.RandomSeed, out m_learningSamples, out m_testSamples);
			double evaluation = 0;
			return m_monnaGenerator.Classifier(Samples(m_learningSamples), Samples(m_testSamples), ref evaluation);
		}

		/// <summary>
		/// The samples of each class as (inputs, class index) pairs.
		/// </summary>
		private static Sample[] Samples(double[][][] samplesByClass)
		{
			global::System.Collections.Generic.List<Sample> samples = new global::System.Collections.Generic.List<Sample>();
			for (int i = 0; i < samplesByClass.Length; i++)
			{
				foreach (double[] inputs in samplesByClass[i])
					samples.Add(new Sample(new Pair<double[], int[]>(inputs, null), i));
			}
			return samples.ToArray();
		}

		/// <summary>
		/// Each tree that R grows is reported; a click on the button stops the training. R's output
		/// lines arrive off the UI thread, so the call is posted back to it, and the generator is asked
		/// to stop, which its wait loop does.
		/// </summary>
		private void OnRFGeneratorProgress(object sender, RFGeneratorProgressEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new RFGeneratorProgressHandler(OnRFGeneratorProgress), new object[] { sender, e });
				return;
			}
			m_labelProgress.Text = e.ToString();
			if (m_cancel)
			{
				m_cancel = false;
				m_rfGenerator.RequestCancel();
			}
		}
	}
}
