/*
 * Runs a step-by-step wizard for a FilteringSegmentationTool. Four child option views share the
 * top cell of the table layout, and only the one that matches the current step is visible. The
 * Back and Next handlers work out the next step and write it to the tool. They do not call
 * UpdateControls themselves; they rely on the tool's PropertyChanged for "CurrentStep" to refresh
 * visibility and button state. The tool setter and ApplyToolState hand the tool on to every child
 * view. The whole control is disabled while there is no tool or the tool has no Data.
 */
using System;
using System.Windows.Forms;
using Aphelion4.Tools;
using Jaltevio.System;
using Jaltevio.Preview;


namespace Aphelion4.Controls
{
    /// <summary>
    /// A class for viewing all filtering segmentation options together.
    /// </summary>
    public partial class FilteringSegmentationOptionsView : UserControl
    {
        #region Class Members
        // Private Members
        private FilteringSegmentationTool m_filteringSegmentationTool = null;
        /// <summary>
        /// The four child views are created with this control and kept for its lifetime; the
        /// read-only properties below expose these same instances.
        /// </summary>
        private BandSelectionView m_bandSelectionView = new BandSelectionView();
        private FilterThresholdView m_filterThresholdView = new FilterThresholdView();
        private ColorSegmentationView m_colorSegmentationView = new ColorSegmentationView();
        private ObjectPostProcessingView m_objectPostProcessingView = new ObjectPostProcessingView();
        #endregion

        /// <summary>
        /// Local copy of the wizard step that drives UpdateControls. It starts at BandSelection and
        /// is resynced from the tool in the setter and in ApplyToolState.
        /// </summary>
        private FilteringSegmentationStepEnum m_currentStep = FilteringSegmentationStepEnum.BandSelection;

        #region Constructor & Destructor
        /// <summary>
        /// Instantiates an FilteringSegmentationOptionsView to its default setting.
        /// </summary>
        public FilteringSegmentationOptionsView()
        {
            InitializeComponent();

            // All four views go into cell (0,0) and span both columns, so they overlap in the top
            // row above the buttons in row 1. The Visible flags set here are overridden by
            // UpdateControls, which shows exactly one view per step.
            tableLayoutPanel1.Controls.Add(m_bandSelectionView, 0, 0);
            tableLayoutPanel1.SetColumnSpan(m_bandSelectionView, 2);
            m_bandSelectionView.Dock = DockStyle.Fill;
            tableLayoutPanel1.Controls.Add(m_filterThresholdView, 0, 0);
            tableLayoutPanel1.SetColumnSpan(m_filterThresholdView, 2);
            m_filterThresholdView.Dock = DockStyle.Fill;
            m_filterThresholdView.Visible = false;
            tableLayoutPanel1.Controls.Add(m_colorSegmentationView, 0, 0);
            tableLayoutPanel1.SetColumnSpan(m_colorSegmentationView, 2);
            m_colorSegmentationView.Dock = DockStyle.Fill;
            m_colorSegmentationView.Visible = false;
            tableLayoutPanel1.Controls.Add(m_objectPostProcessingView, 0, 0);
            tableLayoutPanel1.SetColumnSpan(m_objectPostProcessingView, 2);
            m_objectPostProcessingView.Dock = DockStyle.Fill;
            m_objectPostProcessingView.Visible = false;

            // No tool is attached yet, so this leaves the control disabled with the band selection
            // view showing.
            UpdateControls();
        }

        /// <summary>
        /// Requires a non-null task with a ColorSegmentationIm. A thumbnail change re-runs
        /// UpdateControls, so the Next button is re-evaluated when segmentation input such as seeds
        /// may have changed.
        /// </summary>
        internal void InitializeColorSegmentationTools(Aphelion4.Activities.ObjectExtraction task)
        {
            task.ColorSegmentationIm.ThumbnailsChanged += new PreviewsChangedEventHandler(OnColorSegmentationImChanged);
            m_colorSegmentationView.InitializeTools(task);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the FilteringSegmentation tool.
        /// </summary>
        /// <value>
        /// <para> 
        /// The value can be null.
        /// </para>
        /// </value>
        public FilteringSegmentationTool FilteringSegmentationTool
        {
            get { return m_filteringSegmentationTool; }
            set
            {
                // Assigning the same instance returns early, which stops the handler from being
                // attached twice to one tool.
                if (m_filteringSegmentationTool == value)
                    return;

                if (m_filteringSegmentationTool != null)
                {                    
                    // The old tool is detached first so its property changes no longer drive this
                    // view.
                    m_filteringSegmentationTool.PropertyChanged -= FilteringSegmentationTool_PropertyChanged;                    
                }

                m_filteringSegmentationTool = value;
                // Every child view receives the new tool, even when it is null.
                m_bandSelectionView.FilteringSegmentationTool = value;
                m_filterThresholdView.FilteringSegmentationTool = value;
                m_colorSegmentationView.FilteringSegmentationTool = value;
                m_objectPostProcessingView.FilteringSegmentationTool = value;

                // The step is read from the tool, so attaching a tool resumes at that tool's step.
                // A null tool falls back to BandSelection.
                if (m_filteringSegmentationTool != null)
                    m_currentStep = m_filteringSegmentationTool.CurrentStep;
                else
                    m_currentStep = FilteringSegmentationStepEnum.BandSelection;

                if (m_filteringSegmentationTool != null)
                {
                    m_filteringSegmentationTool.PropertyChanged += FilteringSegmentationTool_PropertyChanged;
                }

                UpdateControls();
            }
        }
        public BandSelectionView BandSelectionView
        {
            get { return m_bandSelectionView; }
        }
        public FilterThresholdView FilterThresholdView
        {
            get { return m_filterThresholdView; }
        }
        public ColorSegmentationView ColorSegmentationView
        {
            get { return m_colorSegmentationView; }
        }
        public ObjectPostProcessingView ObjectPostProcessingView
        {
            get { return m_objectPostProcessingView; }
        }
        #endregion

        #region Highlevel internal stuff
        /// <summary>
        /// Pushes the state of the given tool into this view and every child view, with the step
        /// applied before the children. A null tool is ignored. This does not replace
        /// m_filteringSegmentationTool or change its subscription.
        /// </summary>
        internal void ApplyToolState(FilteringSegmentationTool tool)
        {
            if (tool == null) return;
            m_currentStep = tool.CurrentStep;
            UpdateControls();
            m_bandSelectionView.ApplyToolState(tool);
            m_filterThresholdView.ApplyToolState(tool);
            m_colorSegmentationView.ApplyToolState(tool, true, true);
            m_objectPostProcessingView.ApplyToolState(tool);
        }        
        #endregion
        #region Event handlers
        private void OnColorSegmentationImChanged(object sender, IPreviewsChangedEventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Only these four properties affect which view is shown or which buttons are enabled; any
        /// other property name is ignored.
        /// </summary>
        private void FilteringSegmentationTool_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Data":
                case "CurrentStep":
                case "BandThreshold":
                case "ColorSegmentationMethod":
                    UpdateControls();
                    break;
            }
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Threshold steps go back to BandSelection. PostProcessing goes back to the multi-band or
        /// single-band threshold step, depending on the tool's MultiBandThreshold flag.
        /// BandSelection has no case and stays put, and UpdateControls disables Back there. A tool
        /// is needed, which holds while the control is enabled.
        /// </summary>
        private void backButton_Click(object sender, EventArgs e)
        {
            switch (m_currentStep)
            {
            case FilteringSegmentationStepEnum.SingleBandThreshold:
            case FilteringSegmentationStepEnum.MultiBandThreshold:
                m_currentStep = FilteringSegmentationStepEnum.BandSelection;
                break;
            case FilteringSegmentationStepEnum.PostProcessing:
                m_currentStep = m_filteringSegmentationTool.MultiBandThreshold ? FilteringSegmentationStepEnum.MultiBandThreshold : FilteringSegmentationStepEnum.SingleBandThreshold;
                break;
            }

            // The step is stored on the tool so the tool stays the source of truth. The display
            // refresh comes back through its PropertyChanged handler.
            m_filteringSegmentationTool.CurrentStep = m_currentStep;
        }

        /// <summary>
        /// From BandSelection, Next goes to the multi-band or single-band threshold step according
        /// to MultiBandThreshold, mirroring the Back logic. Both threshold steps lead to
        /// PostProcessing. PostProcessing has no case, and UpdateControls disables Next there.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            switch (m_currentStep)
            {
            case FilteringSegmentationStepEnum.BandSelection:
                m_currentStep = m_filteringSegmentationTool.MultiBandThreshold ? FilteringSegmentationStepEnum.MultiBandThreshold : FilteringSegmentationStepEnum.SingleBandThreshold;
                break;
            case FilteringSegmentationStepEnum.SingleBandThreshold:
            case FilteringSegmentationStepEnum.MultiBandThreshold:
                m_currentStep = FilteringSegmentationStepEnum.PostProcessing;                
                break;
            }

            m_filteringSegmentationTool.CurrentStep = m_currentStep;
        }

        /// <summary>
        /// Recomputes Enabled, the visible view and the button states from m_currentStep and the
        /// tool. When the control is disabled, the buttons keep their previous Enabled values, but
        /// they are unusable because the whole control is disabled.
        /// </summary>
        private void UpdateControls()
        {
            Enabled = m_filteringSegmentationTool != null && m_filteringSegmentationTool.Data != null;

            m_bandSelectionView.Visible = m_currentStep == FilteringSegmentationStepEnum.BandSelection;
            // SingleBandThreshold shows the filter threshold view, and MultiBandThreshold shows
            // the color segmentation view.
            m_filterThresholdView.Visible = m_currentStep == FilteringSegmentationStepEnum.SingleBandThreshold;
            m_colorSegmentationView.Visible = m_currentStep == FilteringSegmentationStepEnum.MultiBandThreshold;
            m_objectPostProcessingView.Visible = m_currentStep == FilteringSegmentationStepEnum.PostProcessing;

            if (Enabled)
            {
                backButton.Enabled = m_currentStep != FilteringSegmentationStepEnum.BandSelection;
                // In the multi-band step, Next depends on the segmentation method. The interval
                // and distance methods need at least one seed; for example, 0 seeds disables Next
                // and 1 seed enables it. Region growing counts only foreground seeds.
                // Morphological partition needs no seeds. Any other method, or none, leaves Next
                // disabled.
                if(m_currentStep == FilteringSegmentationStepEnum.MultiBandThreshold)
                {
                    bool enabled = false;
                    if (m_filteringSegmentationTool.ColorSegmentationMethod is Jaltevio.Images.Color.Segmentation.ColorIntervalThresholdTool)
                        enabled = (m_filteringSegmentationTool.ColorSegmentationMethod as Jaltevio.Images.Color.Segmentation.ColorIntervalThresholdTool).Seeds.Count > 0;
                    else if (m_filteringSegmentationTool.ColorSegmentationMethod is Jaltevio.Images.Color.Segmentation.ColorDistanceThresholdTool)
                        enabled = (m_filteringSegmentationTool.ColorSegmentationMethod as Jaltevio.Images.Color.Segmentation.ColorDistanceThresholdTool).Seeds.Count > 0;
                    else if (m_filteringSegmentationTool.ColorSegmentationMethod is Jaltevio.Images.Color.Segmentation.RegionGrowingTool)
                        enabled = (m_filteringSegmentationTool.ColorSegmentationMethod as Jaltevio.Images.Color.Segmentation.RegionGrowingTool).ForegroundSeeds.Count > 0;
                    else if (m_filteringSegmentationTool.ColorSegmentationMethod is Jaltevio.Images.Color.Segmentation.MorphologicalPartitionTool)
                        enabled = true;
                    nextButton.Enabled = enabled;
                }                    
                else
                    nextButton.Enabled = m_currentStep != FilteringSegmentationStepEnum.PostProcessing;

                // This overrides the assignment just made: in the single-band step, Next follows
                // the tool's BandThreshold flag.
                if (m_currentStep == FilteringSegmentationStepEnum.SingleBandThreshold)
                    nextButton.Enabled = m_filteringSegmentationTool.BandThreshold;
            }
                
        }
        #endregion        
    }
}
