/*
 * Runs a step-by-step wizard for a FilteringSegmentationTool: four child views share one table
 * cell, and only the one for the current step is shown while Back and Next move between steps.
 * Steps go BandSelection, then SingleBandThreshold or MultiBandThreshold depending on the tool's
 * MultiBandThreshold flag, then PostProcessing. The button handlers only write the new step into
 * the tool. Visibility and button states are refreshed by UpdateControls when the tool reports a
 * change, and the tool setter passes the same tool to every child view.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Jaltevio.Geometry;
using Jaltevio.Images.Color;
using Jaltevio.Images.Color.Segmentation;
using Jaltevio.Images.Segmentation;
using Jaltevio.Preview;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Windows;
using Jaltevio.Windows.Forms;
using Jaltevio.Windows.Forms.ObjectSets;
using Jaltevio.Windows.Forms.PropertyGridLibrary;
using Jaltevio.Windows.Forms.PropertyGridLibrary.Drawing;
using Jaltevio.Windows.Forms.PropertyGridLibrary.UI.Images.Color;

using Aphelion4.Activities;
using Aphelion4.CustomImports;
using Aphelion4.Tools;

namespace Aphelion4.Controls
{
	public partial class FilteringSegmentationOptionsView : UserControl
	{
		/// <summary>
		/// Local copy of the step on screen. It is read from the tool when a tool is assigned or
		/// ApplyToolState runs, and the Back and Next handlers write it back.
		/// </summary>
		private FilteringSegmentationStepEnum m_currentStep;
		private FilteringSegmentationTool m_filteringSegmentationTool;

		private BandSelectionView m_bandSelectionView = new BandSelectionView();
		private FilterThresholdView m_filterThresholdView = new FilterThresholdView();
		private ColorSegmentationView m_colorSegmentationView = new ColorSegmentationView();
		private ObjectPostProcessingView m_objectPostProcessingView = new ObjectPostProcessingView();

		public FilteringSegmentationOptionsView()
		{
			InitializeComponent();

			// All four views go into cell (0,0) spanning both columns, so they stack in one area
			// above the buttons in row 1, and visibility decides which one is seen.
			tableLayoutPanel1.Controls.Add(this.m_bandSelectionView, 0, 0);
			tableLayoutPanel1.SetColumnSpan(this.m_bandSelectionView, 2);
			this.m_bandSelectionView.Dock = DockStyle.Fill;

			tableLayoutPanel1.Controls.Add(this.m_filterThresholdView, 0, 0);
			tableLayoutPanel1.SetColumnSpan(this.m_filterThresholdView, 2);
			this.m_filterThresholdView.Dock = DockStyle.Fill;
			this.m_filterThresholdView.Visible = false;

			tableLayoutPanel1.Controls.Add(this.m_colorSegmentationView, 0, 0);
			tableLayoutPanel1.SetColumnSpan(this.m_colorSegmentationView, 2);
			this.m_colorSegmentationView.Dock = DockStyle.Fill;
			this.m_colorSegmentationView.Visible = false;

			tableLayoutPanel1.Controls.Add(this.m_objectPostProcessingView, 0, 0);
			tableLayoutPanel1.SetColumnSpan(this.m_objectPostProcessingView, 2);
			this.m_objectPostProcessingView.Dock = DockStyle.Fill;
			this.m_objectPostProcessingView.Visible = false;

			// No tool is assigned yet, so this disables the control and shows the view for the
			// field's default step value.
			this.UpdateControls();
		}

		internal void InitializeColorSegmentationTools(ObjectExtraction task)
		{
			// Own events from original objects:
			task.ColorSegmentationIm.ThumbnailsChanged += this.OnColorSegmentationImChanged;
			// Thumbnail changes rerun UpdateControls, which rechecks the seed counts that gate the
			// Next button.
			this.m_colorSegmentationView.InitializeTools(task);
		}

		public FilteringSegmentationTool FilteringSegmentationTool
		{
			get { return this.m_filteringSegmentationTool; }
			set
			{
				// Assigning the same tool returns early, so the handler is never attached twice to
				// one tool. The old tool is detached before the swap, so its later notifications
				// stop reaching this view.
				if (this.m_filteringSegmentationTool == value)
				{
					return;
				}

				if (this.m_filteringSegmentationTool != null)
				{
					this.m_filteringSegmentationTool.PropertyChanged -= this.FilteringSegmentationTool_PropertyChanged;
				}

				this.m_filteringSegmentationTool = value;

				this.m_bandSelectionView.FilteringSegmentationTool = value;
				this.m_filterThresholdView.FilteringSegmentationTool = value;
				this.m_colorSegmentationView.FilteringSegmentationTool = value;
				this.m_objectPostProcessingView.FilteringSegmentationTool = value;

				// With no tool the wizard falls back to BandSelection, and UpdateControls below
				// disables the control.
				if (this.m_filteringSegmentationTool != null)
				{
					this.m_currentStep = this.m_filteringSegmentationTool.CurrentStep;
				}
				else
				{
					this.m_currentStep = FilteringSegmentationStepEnum.BandSelection;
				}

				if (this.m_filteringSegmentationTool != null)
				{
					this.m_filteringSegmentationTool.PropertyChanged += this.FilteringSegmentationTool_PropertyChanged;
				}

				this.UpdateControls();
			}
		}

		public BandSelectionView BandSelectionView { get { return this.m_bandSelectionView; } }
		public FilterThresholdView FilterThresholdView { get { return this.m_filterThresholdView; } }
		public ColorSegmentationView ColorSegmentationView { get { return this.m_colorSegmentationView; } }
		public ObjectPostProcessingView ObjectPostProcessingView { get { return this.m_objectPostProcessingView; } }

		/// <summary>
		/// Resyncs from a tool without subscribing to it or storing it. The step comes from the
		/// given tool, but UpdateControls still reads its button rules from the assigned tool
		/// field.
		/// </summary>
		internal void ApplyToolState(FilteringSegmentationTool tool)
		{
			if (tool == null) { return; }
			this.m_currentStep = tool.CurrentStep;
			this.UpdateControls();
			this.m_bandSelectionView.ApplyToolState(tool);
			this.m_filterThresholdView.ApplyToolState(tool);
			this.m_colorSegmentationView.ApplyToolState(tool, true, true);
			this.m_objectPostProcessingView.ApplyToolState(tool);
		}

		// Events:
		private void OnColorSegmentationImChanged(object sender, IPreviewsChangedEventArgs e)
		{
			this.UpdateControls();
		}

		private void FilteringSegmentationTool_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			// Only these four properties affect visibility or button states, so other tool changes
			// are ignored.
			switch (e.PropertyName)
			{
				case "Data":
				case "CurrentStep":
				case "BandThreshold":
				case "ColorSegmentationMethod":
					this.UpdateControls();
					break;
			}
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			// Back from either threshold step returns to BandSelection. From PostProcessing it
			// goes to the threshold step named by the tool's MultiBandThreshold flag now, which
			// may not be the one visited before. BandSelection has no case and stays put.
			switch (this.m_currentStep)
			{
				case FilteringSegmentationStepEnum.SingleBandThreshold:
				case FilteringSegmentationStepEnum.MultiBandThreshold:
					this.m_currentStep = FilteringSegmentationStepEnum.BandSelection;
					break;
				case FilteringSegmentationStepEnum.PostProcessing:
					this.m_currentStep = this.m_filteringSegmentationTool.MultiBandThreshold ? FilteringSegmentationStepEnum.MultiBandThreshold : FilteringSegmentationStepEnum.SingleBandThreshold;
					break;
			}

			// The refresh comes through the "CurrentStep" case in
			// FilteringSegmentationTool_PropertyChanged, not from a direct call here.
			this.m_filteringSegmentationTool.CurrentStep = this.m_currentStep;
		}

		private void nextButton_Click(object sender, EventArgs e)
		{
			// Example: with MultiBandThreshold true, Next from BandSelection goes to
			// MultiBandThreshold and then to PostProcessing, and PostProcessing is written back
			// unchanged.
			switch (this.m_currentStep)
			{
				case FilteringSegmentationStepEnum.BandSelection:
					this.m_currentStep = this.m_filteringSegmentationTool.MultiBandThreshold ? FilteringSegmentationStepEnum.MultiBandThreshold : FilteringSegmentationStepEnum.SingleBandThreshold;
					break;
				case FilteringSegmentationStepEnum.SingleBandThreshold:
				case FilteringSegmentationStepEnum.MultiBandThreshold:
					this.m_currentStep = FilteringSegmentationStepEnum.PostProcessing;
					break;
			}

			this.m_filteringSegmentationTool.CurrentStep = this.m_currentStep;
		}

		private void UpdateControls()
		{
			// When the control is disabled, the button states below keep whatever values they had
			// before.
			this.Enabled = this.m_filteringSegmentationTool != null && this.m_filteringSegmentationTool.Data != null;

			// Exactly one child view is visible per step: SingleBandThreshold uses the
			// filter-threshold view and MultiBandThreshold the color segmentation view.
			this.m_bandSelectionView.Visible = this.m_currentStep == FilteringSegmentationStepEnum.BandSelection;
			this.m_filterThresholdView.Visible = this.m_currentStep == FilteringSegmentationStepEnum.SingleBandThreshold;
			this.m_colorSegmentationView.Visible = this.m_currentStep == FilteringSegmentationStepEnum.MultiBandThreshold;
			this.m_objectPostProcessingView.Visible = this.m_currentStep == FilteringSegmentationStepEnum.PostProcessing;

			if (this.Enabled)
			{
				this.backButton.Enabled = this.m_currentStep != FilteringSegmentationStepEnum.BandSelection;
				// Next
				if (this.m_currentStep == FilteringSegmentationStepEnum.MultiBandThreshold)
				{
					// In the multi-band step, Next needs at least one seed for the interval and
					// distance tools and at least one foreground seed for region growing.
					// Morphological partition needs nothing, and any other or null method keeps
					// Next disabled.
					bool nextEnabled = false;

					if (m_filteringSegmentationTool.ColorSegmentationMethod is ColorIntervalThresholdTool)
					{
						ColorIntervalThresholdTool tool = (m_filteringSegmentationTool.ColorSegmentationMethod as ColorIntervalThresholdTool);
						nextEnabled = tool.Seeds.Count > 0;
					}
					else if (m_filteringSegmentationTool.ColorSegmentationMethod is ColorDistanceThresholdTool)
					{
						ColorDistanceThresholdTool tool = (m_filteringSegmentationTool.ColorSegmentationMethod as ColorDistanceThresholdTool);
						nextEnabled = tool.Seeds.Count > 0;
					}
					else if (m_filteringSegmentationTool.ColorSegmentationMethod is RegionGrowingTool)
					{
						RegionGrowingTool tool = (m_filteringSegmentationTool.ColorSegmentationMethod as RegionGrowingTool);
						nextEnabled = tool.ForegroundSeeds.Count > 0;
					}
					else if (m_filteringSegmentationTool.ColorSegmentationMethod is MorphologicalPartitionTool)
					{
						nextEnabled = true;
					}

					this.nextButton.Enabled = nextEnabled;
				}
				else
				{
					// Outside the multi-band step, Next is disabled only on PostProcessing, the
					// last step.
					this.nextButton.Enabled = this.m_currentStep != FilteringSegmentationStepEnum.PostProcessing;
				}

				// Special case: BandThreshold decides if we really want to enable nextBtn or not
				if (this.m_currentStep == FilteringSegmentationStepEnum.SingleBandThreshold)
				{
					// This overrides the rule above. For example, on SingleBandThreshold with
					// BandThreshold false, Next ends up disabled even though it is not the last
					// step.
					this.nextButton.Enabled = m_filteringSegmentationTool.BandThreshold;
				}
			}
		}
	}
}
