/*
 * Runs the dialog that builds a classifier. An attribute tree's check states choose the inputs, a
 * generator combo swaps the options panel, and a tab area shows either training curves or one
 * fuzzy logic view per class. UpdateDialog rebuilds the tree from the project whenever the window
 * becomes visible or the project changes, and hiding the window writes the checked attributes back
 * into the project. Any change to the selection, made by hand or by the correlation-based
 * automatic selection that runs on a background worker, first goes through ResetClassifier, which
 * may discard the current classifier. The m_skipEvents and m_skipAutoSelectEvents flags are set in
 * PropertyRestore scopes around the dialog's own changes so that those changes do not re-enter the
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;

using Jaltevio.Math.Classification.FuzzyLogic;
using Jaltevio.Math;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.NeuralNetworks;
using Jaltevio.NeuralNetworks.Classification;
using Jaltevio.Classification.RandomForest;
using Jaltevio.ObjectSets.Classification;
using Crownwood.DotNetMagic.Controls;
using TreeControl = Crownwood.DotNetMagic.Controls.TreeControl;
using Node = Crownwood.DotNetMagic.Controls.Node;
using CheckState = Crownwood.DotNetMagic.Controls.CheckState;
using TabControl = System.Windows.Forms.TabControl;
using AttributeCollection = Jaltevio.ObjectSets.Classification.AttributeCollection;
using Attribute = Jaltevio.ObjectSets.Classification.Attribute;
using Exception = System.Exception;
using IClassifier = Jaltevio.Math.Classification.FuzzyLogic.IClassifier;
using Classifier = Jaltevio.Math.Classification.FuzzyLogic.Classifier;
using TabPage = System.Windows.Forms.TabPage;
using C1.Win.C1Chart;
using System.Runtime.InteropServices;

namespace Jaltevio.ClassifierBuilder
{
	internal partial class ClassifierDialog : Form
	{
		/// <summary>
		/// Win32 import of the system tick counter, in milliseconds since system start.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern int GetTickCount();
		private bool m_running = false;
		/// <summary>
		/// A cancel request. The next learning-engine epoch callback clears it and throws
		/// CancelException, so each request is used only once.
		/// </summary>
		private bool m_cancel = false;
		private List<object> m_generators = new List<object>();
		/// <summary>
		/// These exact instances are compared by reference with the combo's SelectedValue and are
		/// returned by MatchingGenerator. The options panel switch depends on that identity.
		/// </summary>
		private MONNAGenerator m_monnaGenerator = new MONNAGenerator();
		private ClassifierGenerator m_flClassifierGenerator = new ClassifierGenerator();
		private RFGenerator m_rfGenerator = new RFGenerator();
		/// <summary>
		/// OnInnerClassifierLearning reads its MinNeurons, so it must be non-null before that event
		/// is raised.
		/// </summary>
		private ISingleValroRexworkOptimizer m_slnOptimizer = null;
		private string m_text;
		/// <summary>
		/// Toggles on each learning-engine callback. When true, the callback formats progress text;
		/// when false, it plots. OnOptimizerEpochCompleted forces the next callback to be a text
		/// pass.
		/// </summary>
		private bool m_even = false;
		/// <summary>
		/// Counts plotting passes since the last optimizer epoch, which resets it to 0. The chart X
		/// values are derived from it.
		/// </summary>
		private int m_epochCount;
		/// <summary>
		/// Starts one below MinNeurons for each class pair and goes up by one on each optimizer
		/// epoch.
		/// </summary>
		private int m_neuronCount;
		/// <summary>
		/// When true, the next plotting pass creates a new chart series instead of adding a point.
		/// </summary>
		private bool m_newSeries = false;
		private C1Chart m_currentChart;
		private ChartDataSeries m_currentSeries;
		/// <summary>
		/// Copied into Helper.RandomSeed at the start of each class pair, before series colors are
		/// taken from Helper.GetColor.
		/// </summary>
		private int m_randomColorSeed;
		/// <summary>
		/// While set, both tree check handlers return at once, so programmatic check changes
		/// neither prompt nor propagate.
		/// </summary>
		private bool m_skipEvents = false;
		/// <summary>
		/// While set, the checkbox and trackbar handlers skip selection work but still refresh the
		/// enabled states and the label.
		/// </summary>
		private bool m_skipAutoSelectEvents = false;
		/// <summary>
		/// Thrown from inside the epoch callback to unwind an ongoing training run.
		/// </summary>
		private class CancelException : Exception {
			public CancelException() {}
		}
		private ContextMenuStrip m_contextMenuStrip = new ContextMenuStrip();
		private ToolStripMenuItem m_toolStripSelectAll = new ToolStripMenuItem(Library.LocalizedString("cb.Select all"));
		private ToolStripMenuItem m_toolStripDeselectAll = new ToolStripMenuItem(Library.LocalizedString("cb.Deselect all"));
		private MONNAGeneratorOptions m_monnaGeneratorOptions = new MONNAGeneratorOptions();
		private FuzzyLogicGeneratorOptions m_fuzzyLogicGeneratorOptions = new FuzzyLogicGeneratorOptions();
		/// <summary>
		/// May be null. UpdateOptionsView checks it before writing the tree count and seed.
		/// </summary>
		private RFGeneratorOptionsView m_rfGeneratorOptionsView;
		/// <summary>
		/// Indexed as [class][pattern][feature]. ErrorRatio compares the first index with the class
		/// returned by Classify.
		/// </summary>
		private double[][][] m_learningSamples;
		/// <summary>
		/// Filled on the first ErrorRatio call and kept for later calls.
		/// </summary>
		private double[][][] m_testSamples;
		/// <summary>
		/// OnClosing cancels every close while this is false.
		/// </summary>
		private bool m_forceClose = false;
		private IContainer components;
		private TreeControl m_treeControlAttributes;
		/// <summary>
		/// Flat list of every tree node. Each parent is added just before its own children.
		/// </summary>
		List<Node> m_allNodes = new List<Node>();
		private Button m_buttonGenerate;
		private Label m_nnProgress;
		private GroupBox m_groupBoxAttributes;
		private GroupBox m_groupBoxOptions;
		private TabControl m_tabControlLogs;
		private Label m_labelProgress;
		private Label m_labelClassifierType;
		private EnumerableComboBox m_comboBoxClassifierGenerators;
		private Button m_buttonClose;
		/// <summary>
		/// Lowest deviation seen for the current class pair. It is reset to 100 when each pair
		/// starts.
		/// </summary>
		double m_minErrorRatio = 100d;
		private CheckBox m_checkBoxAutoSelectAttributes;
		private TrackBar m_trackBarCorrelationThreshold;
		private Label m_labelR2Value;
		private Label m_labelNbSelectedAttr;
		/// <summary>
		/// Designer nodes added in InitializeComponent. UpdateDialog clears them when it fills the
		/// tree from a project.
		/// </summary>
		private Node node1;
		private Node node2;
		private CheckBox m_checkBoxHidePositionalAttributes;
		private bool m_firstTimeLaunch = true;
		private BackgroundWorker m_autoSelectAttributesBgWkr;
		private Label labelR2_1;
		private Label labelR2_0;
		private Button m_buttonShowContextMenu;
		/// <summary>
		/// Appel&eacute; pour fermer la fen&ecirc;tre
		/// </summary>
		internal void Close(bool forceClose)
		{
			// The flag stays set after this call, so every later close also goes through.
			m_forceClose = forceClose;
			Close();
		}

		/// <summary>
		/// Lors de la fermeture de la fen&ecirc;tre, on ne la d&eacute;truit pas,
		/// on la cache juste.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			if (Owner != null)
				Owner.Focus();
			// Hiding raises OnVisibleChanged, which stores the checked attributes in the project
			// before the close is cancelled. The form then survives, hidden, unless m_forceClose
			// is set.
			this.Visible = false;
			e.Cancel = !m_forceClose;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Becoming visible rebuilds the tree from the project. Becoming hidden saves the
			// current selection into it.
			if (Visible)
			{
				UpdateDialog();
			}
			else
			{
				if (Application.Project != null)
					Application.Project.Attributes = SelectedAttributes;
			}
		}

		private void OnShown(object sender, EventArgs e)
		{
			// The notice appears only when fewer than two generators are listed. The flag is
			// cleared only when the notice is shown, so with two or more generators it stays true.
			if (m_firstTimeLaunch && m_comboBoxClassifierGenerators.Items.Count < 2)
			{
				m_firstTimeLaunch = false;
				MessageBox.Show(
					Library.LocalizedString("CB.OptionalExtensions"),
					Application.Name,
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
			}
		}

		# region auto

		/// <summary>
		/// Walks only top-level nodes. A checked leaf adds its attribute. A fully checked parent
		/// adds only its own attribute, not its children. A partial parent adds each checked child.
		/// For example, a parent with 3 children, all checked, yields 1 entry; with 2 of them
		/// checked it yields those 2 child attributes.
		/// </summary>
		internal AttributeCollection SelectedAttributes
		{
			get {
				AttributeCollection ac = new AttributeCollection();
				foreach (Node node in m_treeControlAttributes.Nodes)
				{
					if (node.Nodes.Count == 0)
					{
						if (node.Checked)
						{
							ac.Add(node.Tag as Attribute);
						}
					}
					else
					{
						if (node.CheckState == CheckState.Checked)
						{
							ac.Add(node.Tag as Attribute);
						}
						else if (node.CheckState == CheckState.Partial)
						{
							foreach (Node node2 in node.Nodes)
							{
								if (node2.Checked)
								{
									ac.Add(node2.Tag as Attribute);
								}
							}
						}
					}
				}
				return ac;
			}
		}

		private void OnApplicationPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			// Only a change of the Project property matters here. The tree and the random forest
			// options are then refreshed.
			if (e.PropertyName == "Project")
			{
				UpdateDialog();
				UpdateOptionsView();
			}
		}

		private void UpdateDialog()
		{
			// Logs are cleared even when no project is loaded, in which case the tree is left as
			// it was.
			ClearLogs();
			if (Application.Project != null)
			{
				m_treeControlAttributes.Nodes.Clear();
				m_allNodes.Clear();
				// Checks are assigned with m_skipEvents set, so filling the tree does not ask to
				// discard the classifier or run the after-check propagation.
				using (new PropertyRestore(this, "m_skipEvents", true))
				{
					foreach (Attribute a in Application.Project.AvailableAttributes)
					{
						Node node = new Node(a.Name.LocalizedString);
						node.Tag = a;
						m_treeControlAttributes.Nodes.Add(node);
						m_allNodes.Add(node);
						if (a.SubAttributes.Count > 0)
						{
							int checkedChildren = 0;
							foreach (Attribute subAttribute in a.SubAttributes)
							{
								Node subNode = new Node(subAttribute.Name.LocalizedString);
								subNode.Tag = subAttribute;
								node.Nodes.Add(subNode);
								m_allNodes.Add(subNode);
								// A child counts as selected when the project lists its own name
								// or its parent's name. This matches SelectedAttributes, which
								// stores a fully checked parent as the single parent attribute.
								subNode.Checked = Application.Project.Attributes.Contains(subAttribute.Name) || Application.Project.Attributes.Contains(a.Name);
								checkedChildren += subNode.Checked ? 1 : 0;
							}
							// The parent state follows from its children: none checked gives
							// Unchecked, all checked gives Checked, anything else gives Partial.
							// For example, 2 of 5 children checked gives Partial.
							node.CheckState = checkedChildren == 0
								? CheckState.Unchecked
								: checkedChildren == a.SubAttributes.Count
									? CheckState.Checked
									: CheckState.Partial;
						}
						else
						{
							node.Checked = Application.Project.Attributes.Contains(a.Name);
						}
					}
				}
				// These values are restored under m_skipAutoSelectEvents, so loading them neither
				// starts an automatic selection nor prompts about the classifier.
				using (new PropertyRestore(this, "m_skipAutoSelectEvents", true))
				{
					// Shown as checked only when the project already holds a correlation matrix.
					m_checkBoxAutoSelectAttributes.Checked = Application.Project.AutoSelectAttributes && (Application.Project.CorrelationMatrix != null);
					// The project threshold is a fraction and the trackbar runs from 0 to 100. For
					// example, 0.75 becomes 75.
					m_trackBarCorrelationThreshold.Value = (int)(100d * Application.Project.AutoSelectionThreshold);
				}
				// A generator is picked only when none is selected yet, so later rebuilds keep the
				// user's choice. Index 0 is used when the project's classifier is null or of no
				// known type.
				if (m_comboBoxClassifierGenerators.SelectedIndex == -1)
				{
					object o = MatchingGenerator(Application.Project.Classifier);
					if (o != null)
					{
						m_comboBoxClassifierGenerators.SelectedValue = o;
					}
					else
					{
						m_comboBoxClassifierGenerators.SelectedIndex = 0;
					}
				}
				// A fuzzy logic classifier gets one editable view per class in the log tabs.
				if (Application.Project.Classifier is IClassifier)
				{
					ShowFuzzyLogicClassifier(Application.Project.Classifier as IClassifier);
				}
			}
		}

		private void UpdateOptionsView()
		{
			if (Application.Project == null) return;
			// Copies the tree count and seed of the project's random forest into the options
			// panel.
			RandomForest rf = Application.Project.Classifier as RandomForest;
			if (rf != null && m_rfGeneratorOptionsView != null)
			{
				m_rfGeneratorOptionsView.RfGeneratorOptions.TreeCount = rf.TreeCount;
				m_rfGeneratorOptionsView.RfGeneratorOptions.RandomSeed = rf.RandomSeed;
			}
		}

		private object MatchingGenerator(object classifier)
		{
			// Maps a classifier instance to the generator instance that builds that type. It
			// returns null for null or for any other type.
			if (classifier is MONNA)
				return m_monnaGenerator;
			else if (classifier is Classifier)
				return m_flClassifierGenerator;
			else if (classifier is RandomForest)
				return m_rfGenerator;
			else
				return null;
		}

		private void OnTreeControlAttributesBeforeCheck(TreeControl tc, CancelNodeEventArgs e)
		{
			if (m_skipEvents) return;
			// A user check change is vetoed when the user declines to discard the classifier. With
			// no classifier, ResetClassifier returns true and nothing is asked.
			e.Cancel = !ResetClassifier();
		}

		private void OnTreeControlAttributesAfterCheck(TreeControl tc, NodeEventArgs e)
		{
			if (m_skipEvents) return;
			Node node = e.Node;
			using (new PropertyRestore(this, "m_skipEvents", true))
			{
				// A click that leaves a node partial is turned into unchecked.
				if (node.CheckState == CheckState.Partial)
				{
					node.CheckState = CheckState.Unchecked;
				}
				// A child was changed, so the parent state is recomputed with the same none, all
				// or some rule used in UpdateDialog.
				if (node.Parent != null)
				{
					int checkedChildren = 0;
					foreach (Node n in node.Parent.Nodes)
					{
						checkedChildren += n.Checked ? 1 : 0;
					}
					node.Parent.CheckState = checkedChildren == 0
						? CheckState.Unchecked
						: checkedChildren == node.Parent.Nodes.Count
							? CheckState.Checked
							: CheckState.Partial;
				}
				else
				{
					// A top-level parent pushes its new state to every child. m_skipEvents keeps
					// those child changes from prompting again.
					if (node.Nodes.Count > 0)
					{
						foreach (Node n in node.Nodes)
						{
							n.Checked = node.Checked;
						}
					}
				}
			}
			// This runs outside the skip scope, so any manual edit switches automatic selection
			// off. The checkbox handler then stores AutoSelectAttributes = false without starting
			// the worker.
			m_checkBoxAutoSelectAttributes.Checked = false;
		}

		private void OnButtonShowContextMenuClick(object sender, EventArgs e)
		{
			m_contextMenuStrip.Show(Cursor.Position);
		}

		private void OnToolStripSelectAllClick(object sender, EventArgs e)
		{
			// Only top-level nodes are set. Each change goes through the before-check and
			// after-check handlers, so the first one may ask to discard the classifier, and each
			// parent passes its state on to its children.
			foreach (Node node in m_allNodes)
			{
				if (node.Parent == null)
					node.Checked = true;
			}
		}

		private void OnToolStripDeselectAllClick(object sender, EventArgs e)
		{
			// Mirrors select all. Only top-level nodes change, and the after-check handler clears
			// their children.
			foreach (Node node in m_allNodes)
			{
				if (node.Parent == null)
					node.Checked = false;
			}
		}

		private void OnCheckBoxHidePositionalAttributesCheckedChanged(object sender, EventArgs e)
		{
			// The current selection is saved into the project before the rebuild, because
			// UpdateDialog derives every check from Project.Attributes.
			Application.m_hidePositionalAttributes = m_checkBoxHidePositionalAttributes.Checked;
			if (Application.Project != null)
			{
				Application.Project.Attributes = SelectedAttributes;
			}
			UpdateDialog();
		}

		private void OnCheckBoxAutoSelectAttributesCheckedChanged(object sender, EventArgs e)
		{
			if (!m_skipAutoSelectEvents)
			{
				// Turning automatic selection on requires discarding the classifier. If the user
				// refuses, the box is unchecked again without re-entering this handler.
				if (m_checkBoxAutoSelectAttributes.Checked)
				{
					if (!ResetClassifier())
					{
						using (new PropertyRestore(this, "m_skipAutoSelectEvents", true))
						{
							m_checkBoxAutoSelectAttributes.Checked = false;
						}
						return;
					}
				}
				// If the classifier was just discarded, the ResetClassifier call inside
				// UpdateSelectedAttributes finds none and does not prompt a second time. On
				// failure, the box is set back to the project's stored value.
				if (UpdateSelectedAttributes())
				{
					if (Application.Project != null)
						Application.Project.AutoSelectAttributes = m_checkBoxAutoSelectAttributes.Checked;
				}
				else
				{
					using (new PropertyRestore(this, "m_skipAutoSelectEvents", true))
					{
						if (Application.Project != null)
							m_checkBoxAutoSelectAttributes.Checked = Application.Project.AutoSelectAttributes;
					}
				}
			}
			// This runs even in skip mode, so programmatic changes made by UpdateDialog also keep
			// the slider and labels consistent with the box.
			m_trackBarCorrelationThreshold.Enabled = m_checkBoxAutoSelectAttributes.Checked;
			m_labelR2Value.Enabled = m_checkBoxAutoSelectAttributes.Checked;
			m_labelNbSelectedAttr.Visible = m_checkBoxAutoSelectAttributes.Checked;
		}

		private void OnTrackBarCorrelationThresholdValueChanged(object sender, EventArgs e)
		{
			if (!m_skipAutoSelectEvents)
			{
				// With automatic selection off, UpdateSelectedAttributes returns true without
				// work, so the threshold is still saved. The slider value is divided by 100, so 75
				// is stored as 0.75. On failure the slider returns to the project value.
				if (UpdateSelectedAttributes())
				{
					if (Application.Project != null)
						Application.Project.AutoSelectionThreshold = ((float)m_trackBarCorrelationThreshold.Value)/100;
				}
				else
				{
					using (new PropertyRestore(this, "m_skipAutoSelectEvents", true))
					{
						if (Application.Project != null)
							m_trackBarCorrelationThreshold.Value = (int)(100*Application.Project.AutoSelectionThreshold);
					}
				}
			}
			// Shows the threshold with an invariant decimal point. For example, 75 is shown as
			// "0.75".
			m_labelR2Value.Text =
				String.Format(
					"{0}",
					((double)m_trackBarCorrelationThreshold.Value / 100).ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Reinitialisation du classifieur
		/// </summary>
		/// <returns>Est-ce que le classifieur a été réinitialisé</returns>
		private bool ResetClassifier()
		{
			// Returns true without asking when there is no classifier to lose. Yes clears the
			// classifier and the main form's classified nodes. No and Cancel both return false.
			if (Application.Project == null || Application.Project.Classifier == null)
				return true;
			if (MessageBox.Show(
				Library.LocalizedString("ds.Changing the selected attributes implies the deletion of the current classifier.\nDo you really want to change the selection?"),
				Application.Name,
				MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Asterisk) == DialogResult.Yes)
			{
				Application.Project.Classifier = null;
				Application.MainForm.ResetClassifiedNodes();
				return true;
			}
			else return false;
		}

		private bool UpdateSelectedAttributes()
		{
			// Returns false only when there is no project or the user refuses to discard the
			// classifier. With automatic selection off it returns true and changes nothing.
			if (Application.Project == null) return false;
			if (m_checkBoxAutoSelectAttributes.Checked)
			{
				if (!ResetClassifier())
				{
					return false;
				}

				// A running worker is only asked to cancel. The completion handler then sees
				// Cancelled and calls this method again, and that call starts a fresh run for the
				// current slider value.
				if (m_autoSelectAttributesBgWkr.IsBusy)
				{
					m_autoSelectAttributesBgWkr.CancelAsync();
				}
				else
				{
					// Editing controls stay disabled during a run and are enabled again by the
					// completion handler on success or error.
					Cursor = Cursors.AppStarting;
					m_treeControlAttributes.Enabled = false;
					m_checkBoxHidePositionalAttributes.Enabled = false;
					m_checkBoxAutoSelectAttributes.Enabled = false;
					m_buttonGenerate.Enabled = false;
					// The "Computing" text appears only when the label is empty, so an earlier
					// count stays visible during later runs.
					if (m_labelNbSelectedAttr.Text.Trim() == String.Empty)
						m_labelNbSelectedAttr.Text = Library.LocalizedString("ClassifierDialog.ds.Computing...");
					m_labelNbSelectedAttr.Enabled = false;

					// The argument is boxed as a float, and DoWork unboxes it with a float cast,
					// so both must keep the same type.
					m_autoSelectAttributesBgWkr.RunWorkerAsync(((float)m_trackBarCorrelationThreshold.Value) / 100);
				}
			}
			return true;
		}

		private void m_autoSelectAttributesBgWkr_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs on the worker thread and reads Application.Project directly.
			float treshold = (float)e.Argument;
			// UpdateCorrelationValues receives the square root of the threshold. For example, 0.81
			// becomes 0.9.
			double thresholdSquareRoot = global::System.Math.Sqrt(treshold);
			IMatrixD correlationMatrix = Application.Project.CorrelationMatrix;
			// The matrix is computed on first use and stays on the project for later runs.
			if (correlationMatrix == null)
			{
				Application.Project.ComputeCorrelationMatrix();
				correlationMatrix = Application.Project.CorrelationMatrix;
			}
			AttributeCollection attributeCollection = Application.Project.SignificantAttributes;
			List<AttributeCorrelation> correlationList = new List<AttributeCorrelation>();
			// One entry per significant attribute, with c as its index into the correlation
			// matrix.
			for (int c = 0; c < attributeCollection.Count; ++c)
				correlationList.Add(new AttributeCorrelation(correlationMatrix, c, attributeCollection[c]));
			// tant que des colonnes corrélées existent
			AttributeCorrelation bestCorrelation = null;
			// Elimination loop. Each round recomputes every remaining entry against the remaining
			// list, picks the highest by CompareTo, and removes it only if it still has correlated
			// columns. The loop stops when the best entry has none or the list is empty, so it
			// runs at most once more than the number of attributes.
			do
			{
				// met à jour le nombre de colonnes corrélées et le score de corrélation
				foreach (AttributeCorrelation correlation in correlationList)
				{
					// Cancellation is checked before each entry's update, so a cancel ends the run
					// within one update.
					if (m_autoSelectAttributesBgWkr.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					correlation.UpdateCorrelationValues(thresholdSquareRoot, correlationList);
				}
				bestCorrelation = null;
				// parcours la liste pour trouver la plus auto-corrélée
				foreach (AttributeCorrelation correlation in correlationList)
				{
					// Only a strictly greater entry replaces the current best, so ties keep the
					// earlier entry in the list.
					if (bestCorrelation == null || correlation.CompareTo(bestCorrelation) > 0)
						bestCorrelation = correlation;
				}
				if (bestCorrelation != null && bestCorrelation.NbCorrelatedColumns > 0)
				{
					correlationList.Remove(bestCorrelation);
				}
			} while (bestCorrelation != null && bestCorrelation.NbCorrelatedColumns > 0);
			AttributeCollection acRes = new AttributeCollection();
			foreach (AttributeCorrelation ac in correlationList)
			{
				acRes.Add(ac.Attribute);
			}
			// The threshold travels with the result, so the completion handler can tell whether
			// the slider moved during the run.
			e.Result = new object[] { treshold, acRes };
		}

		private void m_autoSelectAttributesBgWkr_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A cancelled run starts again through UpdateSelectedAttributes. The worker is no
			// longer busy at this point, so a new run begins and the controls stay disabled.
			if (e.Cancelled)
			{
				UpdateSelectedAttributes();
			}
			else if (e.Error != null)
			{
				// On error, the controls are enabled again and the current checks are left
				// unchanged.
				Cursor = Cursors.Default;
				m_treeControlAttributes.Enabled = true;
				m_checkBoxHidePositionalAttributes.Enabled = true;
				m_checkBoxAutoSelectAttributes.Enabled = true;
				m_buttonGenerate.Enabled = true;
				m_labelNbSelectedAttr.Enabled = true;
			}
			else
			{
				float resultTreshold = (float)(e.Result as object[])[0];
				// A result more than half a slider step (0.005) away from the current value is
				// thrown away and a new run starts. For example, a run at 0.75 with the slider now
				// at 0.80 differs by 0.05 and is repeated.
				if (global::System.Math.Abs(resultTreshold - ((float)m_trackBarCorrelationThreshold.Value) / 100) > 0.005)
				{
					UpdateSelectedAttributes();
				}
				else
				{
					AttributeCollection ac = (e.Result as object[])[1] as AttributeCollection;
					// Checks are applied under m_skipEvents, so no prompt appears and automatic
					// selection is not switched off.
					using (new PropertyRestore(this, "m_skipEvents", true))
					{
						foreach (Node node in m_allNodes)
						{
							// Each node is checked by name; a child is also checked when its parent is.
							node.Checked = ac.Contains((node.Tag as Attribute).Name) || (node.Parent != null && ac.Contains((node.Parent.Tag as Attribute).Name));
						}
						// A second pass sets each parent's state from its children, which were all
						// set in the first pass.
						foreach (Node node in m_allNodes)
						{
							if (node.Nodes.Count > 0)
							{
								int checkedChildren = 0;
								foreach (Node n in node.Nodes)
								{
									checkedChildren += n.Checked ? 1 : 0;
								}
								node.CheckState = checkedChildren == 0
									? CheckState.Unchecked
									: checkedChildren == node.Nodes.Count
										? CheckState.Checked
										: CheckState.Partial;
							}
						}
						// The count is the number of entries in the result, where a parent
						// attribute counts as one.
						m_labelNbSelectedAttr.Text = String.Format(Library.LocalizedString("ClassifierDialog.ds.({0} attributes selected)"), ac.Count);
					}
					Cursor = Cursors.Default;
					m_treeControlAttributes.Enabled = true;
					m_checkBoxHidePositionalAttributes.Enabled = true;
					m_checkBoxAutoSelectAttributes.Enabled = true;
					m_buttonGenerate.Enabled = true;
					m_labelNbSelectedAttr.Enabled = true;
				}
			}
		}

		private void OnComboBoxClassifierTypeSelectedIndexChanged(object sender, EventArgs e)
		{
			// Previous logs and the options panel are dropped. Only the panel whose generator
			// instance matches the selection is added back, so an unmatched item leaves the panel
			// empty.
			ClearLogs();
			m_labelProgress.Text = "";
			m_groupBoxOptions.Controls.Clear();
			if (m_comboBoxClassifierGenerators.SelectedValue == m_monnaGenerator)
			{
				m_groupBoxOptions.Controls.Add(m_monnaGeneratorOptions);
			}
			else if (m_comboBoxClassifierGenerators.SelectedValue == m_flClassifierGenerator)
			{
				m_groupBoxOptions.Controls.Add(m_fuzzyLogicGeneratorOptions);
			}
			else if (m_comboBoxClassifierGenerators.SelectedValue == m_rfGenerator)
			{
				m_groupBoxOptions.Controls.Add(m_rfGeneratorOptionsView);
			}
			// Stores the display text of the selected item in the settings.
			Application.Settings.Classification.CurrentGenerator = m_comboBoxClassifierGenerators.Items[m_comboBoxClassifierGenerators.SelectedIndex].ToString();
		}

		private void OnButtonCloseClick(object sender, EventArgs e)
		{
			// Hides rather than closes. OnVisibleChanged then saves the selection into the
			// project.
			Hide();
		}

		# endregion

		# region MONNA method

		/// <summary>
		/// On itere sur les parties du réseau de neurones, soit une combinaison C(k) parmi K classes.
		/// </summary>
		private void OnInnerClassifierLearning(object sender, Jaltevio.Math.Classification.IMOCAGeneratorEventArgs e)
		{
			// e.Classes holds two indices into Project.Classes. They name the tab as "first /
			// second".
			Pair<int, int> classes = (Pair<int, int>)e.Classes;
			m_tabControlLogs.TabPages.Add(String.Format("{0} / {1}", Application.Project.Classes[classes.First].Name, Application.Project.Classes[classes.Second].Name));
			TabPage tabPage = m_tabControlLogs.TabPages[m_tabControlLogs.TabPages.Count - 1];

			// Each class pair gets a new chart with a Y range of 0 to 100. It sits below the
			// progress label at y = 20 and fills the rest of the tab.
			m_currentChart = new C1Chart();
			m_currentChart.ChartArea.AxisY.Min = 0;
			m_currentChart.ChartArea.AxisY.Max = 100;
			m_currentChart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			m_currentChart.Location = new Point(0, 20);
			m_currentChart.Size = new Size(tabPage.Width, tabPage.Height-m_currentChart.Location.Y);
			// The progress label is replaced for each pair, so progress updates go to the newest
			// tab.
			m_nnProgress = new Label();
			m_nnProgress.Location = new Point(0, 4);
			m_nnProgress.AutoSize = true;
			m_minErrorRatio = 100d; 
			tabPage.Controls.Add(m_nnProgress);
			tabPage.Controls.Add(m_currentChart);


			// The new tab is selected so its chart is visible while the pair trains.
			m_tabControlLogs.SelectedIndex = m_tabControlLogs.TabPages.Count - 1;
			m_currentChart.ChartGroups.Group0.ChartData.SeriesList.Clear();
			// Starts one below MinNeurons. After the first optimizer epoch adds one, it equals
			// MinNeurons.
			m_neuronCount = m_slnOptimizer.MinNeurons-1;
			m_newSeries = true;
			Helper.RandomSeed = m_randomColorSeed;
		}

		private void OnFeaturesEvaluating(object sender, Jaltevio.Math.Classification.IFeatureSelectorEventArgs e)
		{}

		private void OnOptimizerEpochCompleted(object sender, IEpochCompletedEventArgs e)
		{
			// Moves on to the next neuron count. The next learning callback formats text, and the
			// following one creates a new series whose epochs count from 0.
			m_neuronCount++;
			m_newSeries = true;
			m_even = true;
			m_epochCount = 0;

		}

		private void OnLearningEngineEpochCompleted(object sender, IEpochCompletedEventArgs e)
		{
			// The cancel request is cleared and raised as an exception so that training stops from
			// inside the callback.
			if (m_cancel)
			{
				m_cancel = false;
				throw new CancelException();
			}

			// Text passes and plot passes alternate. The text gives the neuron count, the epoch,
			// whether the error is on the test set (last epoch) or the validation set, and the
			// deviation to 5 decimals.
			if (m_even)
			{
				m_text = String.Format(Library.LocalizedString("{3} {4}, epoch {0}, Mean Square Error on {1} set = {2}"), e.Count, e.IsLastEpoch ? "test" : "validation", e.Deviation.ToString("F5"), m_neuronCount, Library.LocalizedString(m_neuronCount == 1 ? "CB.neuron" : "CB.neurons"));
				m_even = false;
			}
			else
			{
				// The first plot pass after a new series only creates the series and adds no
				// point.
				if (m_newSeries)
				{
					m_currentSeries = new C1.Win.C1Chart.ChartDataSeries(m_currentChart.ChartGroups.Group0.ChartData);
					m_currentSeries.SymbolStyle.Shape = SymbolShapeEnum.None;
					m_currentSeries.LineStyle.Color = Helper.GetColor();
					m_currentChart.ChartGroups.Group0.ChartData.SeriesList.Add(m_currentSeries);
					m_newSeries = false;
				}
				else if ((m_epochCount % m_monnaGeneratorOptions.ChartRefreshPeriod) == 1 % m_monnaGeneratorOptions.ChartRefreshPeriod)
				{
					m_currentSeries.X.Add(m_epochCount/m_monnaGeneratorOptions.ChartRefreshPeriod);
					m_currentSeries.Y.Add(e.Deviation);
					// Lets pending UI messages, such as chart repaints, run during training.
					global::System.Windows.Forms.Application.DoEvents();
				}
				m_even = true;
				// The count goes up only on plot passes, including the pass that creates a series.
				++m_epochCount;
				if (m_nnProgress != null)
				{
					// Shows the lowest deviation seen for this pair, to two decimals, followed by
					// a percent sign.
					m_minErrorRatio = global::System.Math.Min(m_minErrorRatio, e.Deviation);
					m_nnProgress.Text = String.Format("Error ratio = {0} %", m_minErrorRatio.ToString("F2"));
				}
			}
		}

		#endregion
		# region fuzzy logic

		private void OnFLCViewCellEdited(object sender, EventArgs e)
		{
			using (new PropertyRestore(Application.MainForm, "Cursor"))
			{
				// The ratio is a fraction, shown as a percent with 3 significant digits. For
				// example, 0.0425 is shown as "4.25%".
				m_labelProgress.Text = String.Format(Library.LocalizedString("CB.Error Ratio: {0:G3}%"), 100 * ErrorRatio());
			}
		}

		private void ShowFuzzyLogicClassifier(IClassifier classifier)
		{
			if (Application.Project == null) return;
			// One tab per project class. Each view's ClassIndex is that class's position in
			// Project.Classes.
			ClearLogs();

			int index = 0;
			foreach (Class cls in Application.Project.Classes)
			{
				m_tabControlLogs.TabPages.Add(cls.Name);
				FuzzyLogicClassifierView view = new FuzzyLogicClassifierView();
				view.CellEdited += OnFLCViewCellEdited;
				view.Classifier = classifier;
				view.ClassIndex = index++;
				view.Dock = DockStyle.Fill;
				m_tabControlLogs.TabPages[m_tabControlLogs.TabPages.Count - 1].Controls.Add(view);
			}
		}

		private double ErrorRatio()
		{
			// Returns the fraction of test patterns that are misclassified. It returns 0 when
			// there is no project or the classifier is not a fuzzy one.
			if (Application.Project == null) return 0;
			IClassifier fuzzyClassifier = Application.Project.Classifier as IClassifier;
			if (fuzzyClassifier == null) return 0;

			// Samples are drawn once, with the fuzzy logic random seed current at that time, and
			// reused afterwards.
			if (m_testSamples == null)
			{
				Application.Project.GetTrainingSamples(
					m_fuzzyLogicGeneratorOptions.RandomSeed,
					out m_learningSamples,
					out m_testSamples);
			}

			int totalResult = 0;
			int errorResult = 0;
			double confidence;
			for (int patternClassCount = 0; patternClassCount < m_testSamples.Length; ++patternClassCount)
			{
				double[][] testPatternSet = m_testSamples[patternClassCount];
				for (int testPatternCount = 0; testPatternCount < testPatternSet.Length; ++testPatternCount)
				{
					// A pattern counts as an error when Classify returns an index other than the
					// class set it came from.
					errorResult += fuzzyClassifier.Classify(testPatternSet[testPatternCount], out confidence) ==
						patternClassCount ? 0 : 1;
				}
				totalResult += testPatternSet.Length;
			}
			// For example, 2 classes with 10 and 30 test patterns and 4 errors give 4/40 = 0.1.
			// With no test patterns, 0.0/0 yields NaN.
			return (double) errorResult/totalResult;
		}

		#endregion

		private void ClearLogs()
		{
			// Removes every tab, together with its charts or views.
			m_tabControlLogs.TabPages.Clear();
		}

		# region auto
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ClassifierDialog));
			this.m_treeControlAttributes = new Crownwood.DotNetMagic.Controls.TreeControl();
			this.node1 = new Crownwood.DotNetMagic.Controls.Node();
			this.node2 = new Crownwood.DotNetMagic.Controls.Node();
			this.m_buttonGenerate = new global::System.Windows.Forms.Button();
			this.m_groupBoxAttributes = new global::System.Windows.Forms.GroupBox();
			this.labelR2_1 = new global::System.Windows.Forms.Label();
			this.labelR2_0 = new global::System.Windows.Forms.Label();
			this.m_checkBoxHidePositionalAttributes = new global::System.Windows.Forms.CheckBox();
			this.m_labelNbSelectedAttr = new global::System.Windows.Forms.Label();
			this.m_labelR2Value = new global::System.Windows.Forms.Label();
			this.m_trackBarCorrelationThreshold = new global::System.Windows.Forms.TrackBar();
			this.m_checkBoxAutoSelectAttributes = new global::System.Windows.Forms.CheckBox();
			this.m_groupBoxOptions = new global::System.Windows.Forms.GroupBox();
			this.m_tabControlLogs = new global::System.Windows.Forms.TabControl();
			this.m_labelProgress = new global::System.Windows.Forms.Label();
			this.m_labelClassifierType = new global::System.Windows.Forms.Label();
			this.m_buttonClose = new global::System.Windows.Forms.Button();
			this.m_comboBoxClassifierGenerators = new Jaltevio.System.EnumerableComboBox();
			this.m_autoSelectAttributesBgWkr = new global::System.ComponentModel.BackgroundWorker();
			this.m_buttonShowContextMenu = new global::System.Windows.Forms.Button();
			// Layout is suspended while controls are configured and resumed at the end.
			this.m_groupBoxAttributes.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.m_trackBarCorrelationThreshold)).BeginInit();
			this.SuspendLayout();
			// 
			// m_treeControlAttributes
			// 
			this.m_treeControlAttributes.AutoEdit = false;
			this.m_treeControlAttributes.CheckStates = Crownwood.DotNetMagic.Controls.CheckStates.CheckBox;
			resources.ApplyResources(this.m_treeControlAttributes, "m_treeControlAttributes");
			this.m_treeControlAttributes.FocusNode = null;
			this.m_treeControlAttributes.HotBackColor = global::System.Drawing.Color.Empty;
			this.m_treeControlAttributes.HotForeColor = global::System.Drawing.Color.Empty;
			this.m_treeControlAttributes.LabelEdit = false;
			this.m_treeControlAttributes.Name = "m_treeControlAttributes";
			this.m_treeControlAttributes.Nodes.AddRange(new Crownwood.DotNetMagic.Controls.Node[] {
            this.node1,
            this.node2});
			this.m_treeControlAttributes.SelectedNode = null;
			this.m_treeControlAttributes.SelectedNoFocusBackColor = global::System.Drawing.SystemColors.Control;
			// The tree check handlers drive the classifier reset prompt and the parent and child
			// propagation.
			this.m_treeControlAttributes.BeforeCheck += new Crownwood.DotNetMagic.Controls.CancelNodeEventHandler(this.OnTreeControlAttributesBeforeCheck);
			this.m_treeControlAttributes.AfterCheck += new Crownwood.DotNetMagic.Controls.NodeEventHandler(this.OnTreeControlAttributesAfterCheck);
			// 
			// node1
			// 
			this.node1.Checked = false;
			resources.ApplyResources(this.node1, "node1");
			// 
			// node2
			// 
			this.node2.Checked = false;
			resources.ApplyResources(this.node2, "node2");
			// 
			// m_buttonGenerate
			// 
			resources.ApplyResources(this.m_buttonGenerate, "m_buttonGenerate");
			this.m_buttonGenerate.Name = "m_buttonGenerate";
			this.m_buttonGenerate.UseVisualStyleBackColor = true;
			this.m_buttonGenerate.Click += new global::System.EventHandler(this.OnButtonGenerateClick);
			// 
			// m_groupBoxAttributes
			// 
			resources.ApplyResources(this.m_groupBoxAttributes, "m_groupBoxAttributes");
			this.m_groupBoxAttributes.Controls.Add(this.m_buttonShowContextMenu);
			this.m_groupBoxAttributes.Controls.Add(this.labelR2_1);
			this.m_groupBoxAttributes.Controls.Add(this.labelR2_0);
			this.m_groupBoxAttributes.Controls.Add(this.m_checkBoxHidePositionalAttributes);
			this.m_groupBoxAttributes.Controls.Add(this.m_labelNbSelectedAttr);
			this.m_groupBoxAttributes.Controls.Add(this.m_labelR2Value);
			this.m_groupBoxAttributes.Controls.Add(this.m_trackBarCorrelationThreshold);
			this.m_groupBoxAttributes.Controls.Add(this.m_checkBoxAutoSelectAttributes);
			this.m_groupBoxAttributes.Controls.Add(this.m_treeControlAttributes);
			this.m_groupBoxAttributes.Name = "m_groupBoxAttributes";
			this.m_groupBoxAttributes.TabStop = false;
			// 
			// labelR2_1
			// 
			resources.ApplyResources(this.labelR2_1, "labelR2_1");
			this.labelR2_1.Name = "labelR2_1";
			// 
			// labelR2_0
			// 
			resources.ApplyResources(this.labelR2_0, "labelR2_0");
			this.labelR2_0.Name = "labelR2_0";
			// 
			// m_checkBoxHidePositionalAttributes
			// 
			resources.ApplyResources(this.m_checkBoxHidePositionalAttributes, "m_checkBoxHidePositionalAttributes");
			this.m_checkBoxHidePositionalAttributes.Name = "m_checkBoxHidePositionalAttributes";
			this.m_checkBoxHidePositionalAttributes.UseVisualStyleBackColor = true;
			this.m_checkBoxHidePositionalAttributes.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxHidePositionalAttributesCheckedChanged);
			// 
			// m_labelNbSelectedAttr
			// 
			resources.ApplyResources(this.m_labelNbSelectedAttr, "m_labelNbSelectedAttr");
			this.m_labelNbSelectedAttr.Name = "m_labelNbSelectedAttr";
			// 
			// m_labelR2Value
			// 
			resources.ApplyResources(this.m_labelR2Value, "m_labelR2Value");
			this.m_labelR2Value.Name = "m_labelR2Value";
			// 
			// m_trackBarCorrelationThreshold
			// 
			resources.ApplyResources(this.m_trackBarCorrelationThreshold, "m_trackBarCorrelationThreshold");
			// The trackbar range is 0 to 100, read as a fraction by dividing by 100. The default
			// of 75 means 0.75.
			this.m_trackBarCorrelationThreshold.LargeChange = 10;
			this.m_trackBarCorrelationThreshold.Maximum = 100;
			this.m_trackBarCorrelationThreshold.Name = "m_trackBarCorrelationThreshold";
			this.m_trackBarCorrelationThreshold.SmallChange = 2;
			this.m_trackBarCorrelationThreshold.TickFrequency = 10;
			this.m_trackBarCorrelationThreshold.Value = 75;
			this.m_trackBarCorrelationThreshold.ValueChanged += new global::System.EventHandler(this.OnTrackBarCorrelationThresholdValueChanged);
			// 
			// m_checkBoxAutoSelectAttributes
			// 
			resources.ApplyResources(this.m_checkBoxAutoSelectAttributes, "m_checkBoxAutoSelectAttributes");
			this.m_checkBoxAutoSelectAttributes.Name = "m_checkBoxAutoSelectAttributes";
			this.m_checkBoxAutoSelectAttributes.UseVisualStyleBackColor = true;
			this.m_checkBoxAutoSelectAttributes.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxAutoSelectAttributesCheckedChanged);
			// 
			// m_groupBoxOptions
			// 
			resources.ApplyResources(this.m_groupBoxOptions, "m_groupBoxOptions");
			this.m_groupBoxOptions.Name = "m_groupBoxOptions";
			this.m_groupBoxOptions.TabStop = false;
			// 
			// m_tabControlLogs
			// 
			resources.ApplyResources(this.m_tabControlLogs, "m_tabControlLogs");
			this.m_tabControlLogs.Name = "m_tabControlLogs";
			this.m_tabControlLogs.SelectedIndex = 0;
			// 
			// m_labelProgress
			// 
			resources.ApplyResources(this.m_labelProgress, "m_labelProgress");
			this.m_labelProgress.Name = "m_labelProgress";
			// 
			// m_labelClassifierType
			// 
			resources.ApplyResources(this.m_labelClassifierType, "m_labelClassifierType");
			this.m_labelClassifierType.Name = "m_labelClassifierType";
			// 
			// m_buttonClose
			// 
			resources.ApplyResources(this.m_buttonClose, "m_buttonClose");
			// Also the form's CancelButton, so Escape goes through the same hide path.
			this.m_buttonClose.DialogResult = global::System.Windows.Forms.DialogResult.OK;
			this.m_buttonClose.Name = "m_buttonClose";
			this.m_buttonClose.UseVisualStyleBackColor = true;
			this.m_buttonClose.Click += new global::System.EventHandler(this.OnButtonCloseClick);
			// 
			// m_comboBoxClassifierGenerators
			// 
			resources.ApplyResources(this.m_comboBoxClassifierGenerators, "m_comboBoxClassifierGenerators");
			this.m_comboBoxClassifierGenerators.AutoPopulate = false;
			this.m_comboBoxClassifierGenerators.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxClassifierGenerators.Enumerable = null;
			this.m_comboBoxClassifierGenerators.FormattingEnabled = true;
			this.m_comboBoxClassifierGenerators.Name = "m_comboBoxClassifierGenerators";
			this.m_comboBoxClassifierGenerators.SelectedIndexChanged += new global::System.EventHandler(this.OnComboBoxClassifierTypeSelectedIndexChanged);
			// 
			// m_autoSelectAttributesBgWkr
			// 
			this.m_autoSelectAttributesBgWkr.WorkerSupportsCancellation = true;
			this.m_autoSelectAttributesBgWkr.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.m_autoSelectAttributesBgWkr_DoWork);
			this.m_autoSelectAttributesBgWkr.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.m_autoSelectAttributesBgWkr_RunWorkerCompleted);
			// 
			// m_buttonShowContextMenu
			// 
			this.m_buttonShowContextMenu.BackColor = global::System.Drawing.Color.White;
			resources.ApplyResources(this.m_buttonShowContextMenu, "m_buttonShowContextMenu");
			this.m_buttonShowContextMenu.Name = "m_buttonShowContextMenu";
			this.m_buttonShowContextMenu.UseVisualStyleBackColor = false;
			this.m_buttonShowContextMenu.Click += new global::System.EventHandler(this.OnButtonShowContextMenuClick);
			// 
			// ClassifierDialog
			// 
			this.AcceptButton = this.m_buttonGenerate;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_buttonClose;
			this.Controls.Add(this.m_comboBoxClassifierGenerators);
			this.Controls.Add(this.m_labelClassifierType);
			this.Controls.Add(this.m_labelProgress);
			this.Controls.Add(this.m_groupBoxOptions);
			this.Controls.Add(this.m_groupBoxAttributes);
			this.Controls.Add(this.m_buttonClose);
			this.Controls.Add(this.m_buttonGenerate);
			this.Controls.Add(this.m_tabControlLogs);
			this.Name = "ClassifierDialog";
			this.m_groupBoxAttributes.ResumeLayout(false);
			this.m_groupBoxAttributes.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.m_trackBarCorrelationThreshold)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		# endregion
	}
}
