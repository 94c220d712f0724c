/*
 * Shows and edits the distance of a region growing tool with a trackbar and a numeric up-down,
 * shows the line colours of its foreground and background seed sets on two buttons that open a
 * colour dialog, and runs its "Clear" command. Assigning SegmentationTool copies the tool's state
 * into the controls and subscribes to the PropertyChanged events of the tool and its Clear
 * command. When the tool reports a new Image, the seed-colour handler moves to the current seed
 * sets' StandardProperties, so a colour picked in the dialog comes back through
 * OnSeedsPropertyChanged. Distance edits go straight to the tool.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio;
using Jaltevio.System;
using Jaltevio.Commands;
using Jaltevio.Drawing;

namespace Jaltevio.Images.Color.Segmentation
{
	/// <summary>
	/// Gibt die Werkzeugparameter auf der Bedienoberfläche aus.
	/// </summary>
	public class RegionGrowingToolView : global::System.Windows.Forms.UserControl, ISegmentationToolView
	{
        private IRegionGrowingTool m_segmentationTool;

        private Jaltevio.System.FloatTrackbar m_floatTrackbarDistance;
        private global::System.Windows.Forms.Label m_labelDistance;
        private Jaltevio.System.AutoDecimalPlacesNumericUpDown m_numericUpDownDistance;
        private Button clearButton;
        private Label label1;
        private Label label2;
        private Button foreSeedColorButton;
        private Button backSeedColorButton;
        private ColorDialog colorDialog;
        private global::System.ComponentModel.IContainer components = null;

        public RegionGrowingToolView()
		{
			InitializeComponent();

            // Keeps the up-down's upper bound equal to the trackbar's 200, so a Distance copied
            // into both controls fits in either one.
            m_numericUpDownDistance.Maximum = (decimal)m_floatTrackbarDistance.Maximum;
        }

        public IRegionGrowingTool SegmentationTool
        {
            get { return m_segmentationTool; }
            set
            {
                if (m_segmentationTool != null)
                {
                    (m_segmentationTool as IPropertyChangeEvents).PropertyChanged -=
                        new Jaltevio.System.PropertyChangedEventHandler(OnSegmentationToolPropertyChanged);
                }

                if (m_clearCommand != null)
                {
                    (m_clearCommand as IPropertyChangeEvents).PropertyChanged -=
                        new Jaltevio.System.PropertyChangedEventHandler(OnClearCommandPropertyChanged);
                    m_clearCommand = null;
                }

                m_segmentationTool = value;
                if (m_segmentationTool != null)
                {
                    // Copies the tool's current Distance and seed colours into the controls;
                    // nothing is written to the tool here.
                    UpdateControls();

                    (m_segmentationTool as IPropertyChangeEvents).PropertyChanged +=
                        new Jaltevio.System.PropertyChangedEventHandler(OnSegmentationToolPropertyChanged);

                    // Looks up the tool's "Clear" command; when none is found the field stays null
                    // and UpdateClearButton disables the button.
                    m_clearCommand = CommandHelper.GetCommand(m_segmentationTool as Commands.ICommandContainer, "Clear");
                    if (m_clearCommand != null)
                        (m_clearCommand as IPropertyChangeEvents).PropertyChanged +=
                            new Jaltevio.System.PropertyChangedEventHandler(OnClearCommandPropertyChanged);
                    UpdateClearButton();
                }
            }
        }

        /// <summary>
        /// The Clear command of the current tool, or null when the tool has none.
        /// </summary>
        Commands.ICommand m_clearCommand = null;
        /// <summary>
        /// The StandardProperties objects that currently have OnSeedsPropertyChanged attached; they
        /// are kept so the handler can be removed from them when the tool's image changes.
        /// </summary>
        StandardProperties m_fgSeedsSP = null;
        StandardProperties m_bgSeedsSP = null;
		private void OnSegmentationToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
            if (e.PropertyName == "Image")
            {
                // Removes the handlers from the old objects before the fields are replaced, so the
                // old seed sets stop calling into this view; both removing and attaching happen
                // only when both fields are set.
                if (m_fgSeedsSP != null && m_bgSeedsSP != null)
                {
                    m_fgSeedsSP.PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnSeedsPropertyChanged);
                    m_bgSeedsSP.PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnSeedsPropertyChanged);
                }
                // If a seed set is not IDrawable or has no StandardProperties, its field keeps the
                // previous object; the as cast gives null when the properties are of another type.
                if (m_segmentationTool.ForegroundSeeds is IDrawable &&
                    (m_segmentationTool.ForegroundSeeds as IDrawable).StandardProperties != null)
                    m_fgSeedsSP = (m_segmentationTool.ForegroundSeeds as IDrawable).StandardProperties as StandardProperties;
                if (m_segmentationTool.BackgroundSeeds is IDrawable &&
                    (m_segmentationTool.BackgroundSeeds as IDrawable).StandardProperties != null)
                    m_bgSeedsSP = (m_segmentationTool.BackgroundSeeds as IDrawable).StandardProperties as StandardProperties;

                // Refreshes the distance controls and the button colours for the seed sets that
                // belong to the new image.
                ApplyToolState(m_segmentationTool);

                if (m_fgSeedsSP != null && m_bgSeedsSP != null)
                {
                    m_fgSeedsSP.PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnSeedsPropertyChanged);
                    m_bgSeedsSP.PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnSeedsPropertyChanged);
                }
            }
            else
            if (e.PropertyName == "Distance")
			{
                UpdateControls();
			}
        }
        private void OnSeedsPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // A LineColor change, such as one made through OpenColorDialog, repaints both seed
            // buttons and refreshes the distance controls.
            if (e.PropertyName == "LineColor") ApplyToolState(m_segmentationTool);
        }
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
            clearButton.Enabled = m_clearCommand != null ?
                m_clearCommand.Enabled : false;
        }
        /// <summary>
        /// There is no re-entry guard here: setting the up-down can raise ValueChanged, which
        /// writes Distance back to the tool and may send a Distance notification back into this
        /// method.
        /// </summary>
        public void ApplyToolState(ISegmentationTool tool)
		{
            if (tool is IRegionGrowingTool)
            {
                IRegionGrowingTool rgt = tool as IRegionGrowingTool;
                m_floatTrackbarDistance.Value = rgt.Distance;
                // rgt.Distance must lie within the up-down's range, whose maximum the constructor
                // set to 200, or NumericUpDown throws ArgumentOutOfRangeException.
                m_numericUpDownDistance.Value = (decimal)rgt.Distance;
                m_numericUpDownDistance.Refresh();

                // A button keeps its previous colour when its seed set has no LineColor value.
                if (rgt.ForegroundSeeds is IDrawable &&
                    (rgt.ForegroundSeeds as IDrawable).StandardProperties != null &&
                    (rgt.ForegroundSeeds as IDrawable).StandardProperties.LineColor.HasValue)
                    foreSeedColorButton.BackColor = (rgt.ForegroundSeeds as IDrawable).StandardProperties.LineColor.Value;
                if (rgt.BackgroundSeeds is IDrawable &&
                    (rgt.BackgroundSeeds as IDrawable).StandardProperties != null &&
                    (rgt.BackgroundSeeds as IDrawable).StandardProperties.LineColor.HasValue)
                    backSeedColorButton.BackColor = (rgt.BackgroundSeeds as IDrawable).StandardProperties.LineColor.Value;
            }
            else
            {
                // Any other tool type, or null, resets both buttons to the default control colour;
                // the distance controls keep their values.
                foreSeedColorButton.BackColor = Control.DefaultBackColor;
                backSeedColorButton.BackColor = Control.DefaultBackColor;
            }
        }
        #region Anzeigegenauigkeit
        private void OnFloatTrackbarDistanceScroll(object sender, EventArgs e)
        {
            if (m_segmentationTool != null)
            {
                // Each Scroll event writes the trackbar value to the tool without waiting for the
                // mouse button to be released.
                m_segmentationTool.Distance = m_floatTrackbarDistance.Value;
             }
         }
        private void OnNumericUpDownDistanceValueChanged(object sender, EventArgs e)
        {
            if (m_segmentationTool != null)
            {
                // The decimal value is converted to double for the tool.
                m_segmentationTool.Distance = (double)m_numericUpDownDistance.Value;
            }
        }
        #endregion
        #region Button-Events
        private void clearButton_Click(object sender, EventArgs e)
        {
            if (m_clearCommand != null) m_clearCommand.Execute();
        }
        private void foreSeedColorButton_Click(object sender, EventArgs e)
        {
            // Without a tool there are no seed sets to edit.
            if (m_segmentationTool == null) return;

            // A seed set that is not IDrawable becomes null here, and OpenColorDialog ignores
            // null.
            IDrawable id = m_segmentationTool.ForegroundSeeds as IDrawable;
            OpenColorDialog(id);
        }
        private void backSeedColorButton_Click(object sender, EventArgs e)
        {
            if (m_segmentationTool == null) return;

            IDrawable id = m_segmentationTool.BackgroundSeeds as IDrawable;
            OpenColorDialog(id);
        }
        /// <summary>
        /// Lets the user pick the line colour of one seed set; both buttons share the same dialog.
        /// </summary>
        private void OpenColorDialog(IDrawable shapeSet)
        {
            if (shapeSet == null) return;

            // A seed set without standard properties gets a new StandardProperties added to its
            // collection, and the lines below read StandardProperties again, expecting to find it
            // there.
            if (shapeSet.StandardProperties == null)
                shapeSet.GraphicPropertiesCollection.Add(new StandardProperties());
            // The dialog starts from the set's current colour when it has one; otherwise it keeps
            // the last colour chosen.
            if (shapeSet.StandardProperties.LineColor.HasValue)
                colorDialog.Color = shapeSet.StandardProperties.LineColor.Value;

            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                // FromArgb with 255 forces full opacity and keeps the chosen red, green and blue
                // values; the new LineColor is the change OnSeedsPropertyChanged listens for.
                shapeSet.StandardProperties.LineColor =
                    global::System.Drawing.Color.FromArgb(255, colorDialog.Color);
            }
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
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(RegionGrowingToolView));
            this.m_floatTrackbarDistance = new Jaltevio.System.FloatTrackbar();
            this.m_labelDistance = new global::System.Windows.Forms.Label();
            this.m_numericUpDownDistance = new Jaltevio.System.AutoDecimalPlacesNumericUpDown();
            this.clearButton = new global::System.Windows.Forms.Button();
            this.label1 = new global::System.Windows.Forms.Label();
            this.label2 = new global::System.Windows.Forms.Label();
            this.foreSeedColorButton = new global::System.Windows.Forms.Button();
            this.backSeedColorButton = new global::System.Windows.Forms.Button();
            this.colorDialog = new global::System.Windows.Forms.ColorDialog();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownDistance)).BeginInit();
            this.SuspendLayout();
            // 
            // m_floatTrackbarDistance
            // 
            this.m_floatTrackbarDistance.AccessibleDescription = null;
            this.m_floatTrackbarDistance.AccessibleName = null;
            resources.ApplyResources(this.m_floatTrackbarDistance, "m_floatTrackbarDistance");
            this.m_floatTrackbarDistance.AutoSet = true;
            this.m_floatTrackbarDistance.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.m_floatTrackbarDistance.BackgroundImage = null;
            this.m_floatTrackbarDistance.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_floatTrackbarDistance.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_floatTrackbarDistance.Font = null;
            this.m_floatTrackbarDistance.IsInteger = true;
            this.m_floatTrackbarDistance.LargeChange = 20D;
            this.m_floatTrackbarDistance.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_floatTrackbarDistance.LargeTickFrequency = 100D;
            this.m_floatTrackbarDistance.Maximum = 200D;
            this.m_floatTrackbarDistance.Minimum = 0D;
            this.m_floatTrackbarDistance.Name = "m_floatTrackbarDistance";
            this.m_floatTrackbarDistance.SmallChange = 1D;
            this.m_floatTrackbarDistance.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_floatTrackbarDistance.SmallTickFrequency = 10D;
            this.m_floatTrackbarDistance.TickAlignment = Jaltevio.System.TickAlignmentEnum.taMultiples;
            this.m_floatTrackbarDistance.Value = 10D;
            this.m_floatTrackbarDistance.Scroll += new global::System.EventHandler(this.OnFloatTrackbarDistanceScroll);
            // 
            // m_labelDistance
            // 
            this.m_labelDistance.AccessibleDescription = null;
            this.m_labelDistance.AccessibleName = null;
            resources.ApplyResources(this.m_labelDistance, "m_labelDistance");
            this.m_labelDistance.Font = null;
            this.m_labelDistance.Name = "m_labelDistance";
            // 
            // m_numericUpDownDistance
            // 
            this.m_numericUpDownDistance.AccessibleDescription = null;
            this.m_numericUpDownDistance.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownDistance, "m_numericUpDownDistance");
            this.m_numericUpDownDistance.Font = null;
            this.m_numericUpDownDistance.IntegralIncrement = 1;
            this.m_numericUpDownDistance.MaxDecimalPlaces = -1;
            this.m_numericUpDownDistance.MinDecimalPlaces = 0;
            this.m_numericUpDownDistance.Name = "m_numericUpDownDistance";
            this.m_numericUpDownDistance.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numericUpDownDistance.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownDistanceValueChanged);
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
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // foreSeedColorButton
            // 
            this.foreSeedColorButton.AccessibleDescription = null;
            this.foreSeedColorButton.AccessibleName = null;
            resources.ApplyResources(this.foreSeedColorButton, "foreSeedColorButton");
            this.foreSeedColorButton.BackgroundImage = null;
            this.foreSeedColorButton.Font = null;
            this.foreSeedColorButton.Name = "foreSeedColorButton";
            this.foreSeedColorButton.UseVisualStyleBackColor = true;
            this.foreSeedColorButton.Click += new global::System.EventHandler(this.foreSeedColorButton_Click);
            // 
            // backSeedColorButton
            // 
            this.backSeedColorButton.AccessibleDescription = null;
            this.backSeedColorButton.AccessibleName = null;
            resources.ApplyResources(this.backSeedColorButton, "backSeedColorButton");
            this.backSeedColorButton.BackgroundImage = null;
            this.backSeedColorButton.Font = null;
            this.backSeedColorButton.Name = "backSeedColorButton";
            this.backSeedColorButton.UseVisualStyleBackColor = true;
            this.backSeedColorButton.Click += new global::System.EventHandler(this.backSeedColorButton_Click);
            // 
            // RegionGrowingToolView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.backSeedColorButton);
            this.Controls.Add(this.foreSeedColorButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.m_numericUpDownDistance);
            this.Controls.Add(this.m_floatTrackbarDistance);
            this.Controls.Add(this.m_labelDistance);
            this.Font = null;
            this.Name = "RegionGrowingToolView";
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownDistance)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
