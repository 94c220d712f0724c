/*
 * Shows and edits the region count of a morphological partition tool through a trackbar and a
 * numeric up-down, and offers a button that runs the tool's "Clear" command. Assigning
 * SegmentationTool detaches the handlers from the previous tool and command, writes the trackbar's
 * current value into the new tool, reads the tool's state back into both controls, and subscribes
 * to the PropertyChanged events of the tool and of the command. After that, user edits write
 * RegionCount to the tool, and changes to RegionCount or MaximumRegionCount on the tool come back
 * through ApplyToolState. The m_skipEvent flag keeps that round trip from entering ApplyToolState
 * again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio;
using Jaltevio.System;

namespace Jaltevio.Images.Color.Segmentation
{
	/// <summary>
	/// Gibt die Werkzeugparameter auf der Bedienoberfläche aus.
	/// </summary>
	public class MorphologicalPartitionToolView : global::System.Windows.Forms.UserControl, ISegmentationToolView
	{
        /// <summary>
        /// Upper limit on the region count set by the view; ApplyToolState uses the smaller of this
        /// and the tool's own MaximumRegionCount as the maximum for both controls.
        /// </summary>
        private int m_maximumRegionCount = 1000;

        private IMorphologicalPartitionTool m_segmentationTool;

		private Jaltevio.System.AutoDecimalPlacesNumericUpDown m_numericUpDownRegionCount;
        private FloatTrackbar m_floatTrackbarRegionCount;
        private global::System.Windows.Forms.Label m_labelRegionCount;
        private Button clearButton;
        private Label label1;
        private global::System.ComponentModel.IContainer components = null;

        public MorphologicalPartitionToolView()
		{
			InitializeComponent();

            // Puts the trackbar at 100, which is its maximum in InitializeComponent; unless the
            // user moves it, this is the value the SegmentationTool setter writes into a newly
            // assigned tool.
            m_floatTrackbarRegionCount.Value = 100;

            // The control stays disabled until a tool is assigned.
            Enabled = false;
        }

        public IMorphologicalPartitionTool SegmentationTool
        {
            get { return m_segmentationTool; }
            set
            {
                if (m_segmentationTool != null)
                {
                    (m_segmentationTool as IPropertyChangeEvents).PropertyChanged -=
                        new Jaltevio.System.PropertyChangedEventHandler(OnSegmentationToolPropertyChanged);
                }

                // The Clear command belongs to the previous tool, so its handler is removed and
                // the field is cleared before the lookup for the new tool.
                if (m_clearCommand != null)
                {
                    (m_clearCommand as IPropertyChangeEvents).PropertyChanged -=
                        new Jaltevio.System.PropertyChangedEventHandler(OnClearCommandPropertyChanged);
                    m_clearCommand = null;
                }

                m_segmentationTool = value;
                if (m_segmentationTool != null)
                {
                    // The view's value replaces the tool's, so a new tool attached while the
                    // trackbar is still at 100 gets RegionCount 100; the cast truncates a
                    // fractional trackbar value, so 37.8 becomes 37.
                    m_segmentationTool.RegionCount = (long)m_floatTrackbarRegionCount.Value;
                    UpdateControls();

                    (m_segmentationTool as IPropertyChangeEvents).PropertyChanged +=
                        new Jaltevio.System.PropertyChangedEventHandler(OnSegmentationToolPropertyChanged);

                    // Looks up the command named "Clear" on the tool treated as a command
                    // container; when none is found the field stays null and UpdateClearButton
                    // disables the button.
                    m_clearCommand = CommandHelper.GetCommand(m_segmentationTool as Commands.ICommandContainer, "Clear");
                    if (m_clearCommand != null)
                        (m_clearCommand as IPropertyChangeEvents).PropertyChanged +=
                            new Jaltevio.System.PropertyChangedEventHandler(OnClearCommandPropertyChanged);
                    UpdateClearButton();
                }

                // This last assignment sets Enabled from whether a tool is attached, after
                // whatever ApplyToolState set above.
                Enabled = m_segmentationTool != null;
            }
        }
        public int MaximumRegionCount
        {
            get { return m_maximumRegionCount; }
            // A new value takes effect only at the next ApplyToolState call.
            set { m_maximumRegionCount = value; }
        }

        private bool m_skipEvent = false;
		private void OnSegmentationToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			// Only the two count properties affect what this view shows, so other property changes
			// are ignored.
			if(e.PropertyName == "RegionCount" ||
                e.PropertyName == "MaximumRegionCount")
			{
                UpdateControls();
			}
		}
        private Commands.ICommand m_clearCommand = null;
        private void OnClearCommandPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                UpdateClearButton();
            }
        }
        private void UpdateControls()
        {
            ApplyToolState(m_segmentationTool);
        }
        private void UpdateClearButton()
        {
            // Follows the command's Enabled state, or disables the button when the tool has no
            // Clear command.
            clearButton.Enabled = m_clearCommand != null ?
                m_clearCommand.Enabled : false;
        }
		public void ApplyToolState(ISegmentationTool tool)
		{
            // Setting the up-down below fires ValueChanged, which writes RegionCount to the tool,
            // and the tool's PropertyChanged then leads back here; returning while m_skipEvent is
            // true breaks that cycle.
            if (m_skipEvent) return;

            // Any other tool type, or null, leaves the controls unchanged.
            if (tool is IMorphologicalPartitionTool)
            {
                // PropertyRestore receives this field's name and true for the duration of the
                // block.
                using (new PropertyRestore(this, "m_skipEvent", true))
                {
                    if (tool != null && tool.Image != null)
                    {
                        Enabled = true;

                        IMorphologicalPartitionTool amp = tool as IMorphologicalPartitionTool;
                        // Maximum is set before Value because NumericUpDown rejects a Value above
                        // its Maximum with ArgumentOutOfRangeException; a view limit of 1000 with
                        // a tool maximum of 300 gives 300, and with a tool maximum of 5000 gives
                        // 1000.
                        m_floatTrackbarRegionCount.Maximum = global::System.Math.Min(
                            m_maximumRegionCount,
                            amp.MaximumRegionCount);
                        m_numericUpDownRegionCount.Maximum = global::System.Math.Min(
                            m_maximumRegionCount,
                            amp.MaximumRegionCount);
                        m_floatTrackbarRegionCount.Value = amp.RegionCount;
                        m_numericUpDownRegionCount.Value = amp.RegionCount;
                        m_numericUpDownRegionCount.Refresh();
                    }
                    else Enabled = false;
                }
            }
		}
        /// <summary>
        /// Writes the trackbar value to the tool, truncated to a whole number; the sender and event
        /// arguments are not read.
        /// </summary>
        private void m_floatTrackbarRegionCount_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_segmentationTool != null)
            {
                m_segmentationTool.RegionCount =
                    (long)m_floatTrackbarRegionCount.Value;
            }
        }
        private void OnFloatTrackbarRegionCountScroll(object sender, EventArgs e)
        {
            // Reuses the mouse-up logic, so each Scroll event updates the tool immediately.
            m_floatTrackbarRegionCount_MouseUp(null, null);
        }
        private void OnNumericUpDownRegionCountValueChanged(object sender, EventArgs e)
        {
            if (m_segmentationTool != null)
            {
                // Converting the decimal to long drops any fraction.
                m_segmentationTool.RegionCount = (long)m_numericUpDownRegionCount.Value;
            }
        }

        #region Button-Events
        private void clearButton_Click(object sender, EventArgs e)
        {
            // Does nothing when the tool has no Clear command.
            if (m_clearCommand != null) m_clearCommand.Execute();
        }
        #endregion
        #region Initialisation
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(MorphologicalPartitionToolView));
            this.m_labelRegionCount = new global::System.Windows.Forms.Label();
            this.clearButton = new global::System.Windows.Forms.Button();
            this.label1 = new global::System.Windows.Forms.Label();
            this.m_numericUpDownRegionCount = new Jaltevio.System.AutoDecimalPlacesNumericUpDown();
            this.m_floatTrackbarRegionCount = new Jaltevio.System.FloatTrackbar();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownRegionCount)).BeginInit();
            this.SuspendLayout();
            // 
            // m_labelRegionCount
            // 
            this.m_labelRegionCount.AccessibleDescription = null;
            this.m_labelRegionCount.AccessibleName = null;
            resources.ApplyResources(this.m_labelRegionCount, "m_labelRegionCount");
            this.m_labelRegionCount.Font = null;
            this.m_labelRegionCount.Name = "m_labelRegionCount";
            // 
            // clearButton
            // 
            this.clearButton.AccessibleDescription = null;
            this.clearButton.AccessibleName = null;
            resources.ApplyResources(this.clearButton, "clearButton");
            this.clearButton.BackgroundImage = null;
            this.clearButton.Font = null;
            this.clearButton.Name = "clearButton";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new global::System.EventHandler(this.clearButton_Click);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // m_numericUpDownRegionCount
            // 
            this.m_numericUpDownRegionCount.AccessibleDescription = null;
            this.m_numericUpDownRegionCount.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownRegionCount, "m_numericUpDownRegionCount");
            this.m_numericUpDownRegionCount.Font = null;
            this.m_numericUpDownRegionCount.IntegralIncrement = 1;
            this.m_numericUpDownRegionCount.MaxDecimalPlaces = -1;
            this.m_numericUpDownRegionCount.MinDecimalPlaces = 0;
            this.m_numericUpDownRegionCount.Name = "m_numericUpDownRegionCount";
            this.m_numericUpDownRegionCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numericUpDownRegionCount.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownRegionCountValueChanged);
            // 
            // m_floatTrackbarRegionCount
            // 
            this.m_floatTrackbarRegionCount.AccessibleDescription = null;
            this.m_floatTrackbarRegionCount.AccessibleName = null;
            resources.ApplyResources(this.m_floatTrackbarRegionCount, "m_floatTrackbarRegionCount");
            this.m_floatTrackbarRegionCount.AutoSet = true;
            this.m_floatTrackbarRegionCount.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.m_floatTrackbarRegionCount.BackgroundImage = null;
            this.m_floatTrackbarRegionCount.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_floatTrackbarRegionCount.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_floatTrackbarRegionCount.Font = null;
            this.m_floatTrackbarRegionCount.IsInteger = false;
            this.m_floatTrackbarRegionCount.LargeChange = 10D;
            this.m_floatTrackbarRegionCount.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_floatTrackbarRegionCount.LargeTickFrequency = 10D;
            this.m_floatTrackbarRegionCount.Maximum = 100D;
            this.m_floatTrackbarRegionCount.Minimum = 0D;
            this.m_floatTrackbarRegionCount.Name = "m_floatTrackbarRegionCount";
            this.m_floatTrackbarRegionCount.SmallChange = 1D;
            this.m_floatTrackbarRegionCount.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_floatTrackbarRegionCount.SmallTickFrequency = 2D;
            this.m_floatTrackbarRegionCount.TickAlignment = Jaltevio.System.TickAlignmentEnum.taMultiples;
            this.m_floatTrackbarRegionCount.Value = 10D;
            this.m_floatTrackbarRegionCount.Scroll += new global::System.EventHandler(this.OnFloatTrackbarRegionCountScroll);
            // 
            // MorphologicalPartitionToolView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.m_numericUpDownRegionCount);
            this.Controls.Add(this.m_floatTrackbarRegionCount);
            this.Controls.Add(this.m_labelRegionCount);
            this.Font = null;
            this.Name = "MorphologicalPartitionToolView";
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownRegionCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
