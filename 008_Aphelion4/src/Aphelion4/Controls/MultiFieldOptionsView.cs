using Jaltevio.System;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Jaltevio.Microscopy;
using static Aphelion4.Activities.MultiFieldCapture;
using Crownwood.DotNetMagic.Controls;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace Aphelion4.Controls
{
    /// <summary>
    /// User control for scan options. Allows the viewing/definition of options relating to the capture phase of scanning. 
    /// </summary>
    public partial class MultiFieldOptionsView : UserControl
    {
        private Jaltevio.Microscopy.IMicroscope m_microscope = null;
        private Aphelion4.Activities.MultiFieldCapture.Job m_multiFieldJob = null;
        private System.Windows.Forms.ErrorProvider m_errorProvider = new System.Windows.Forms.ErrorProvider();

        internal Aphelion4.Activities.MultiFieldCapture.Job MultiFieldJob
        {
            set
            {
                // Setting the same job again is a no-op, so the handler is never attached twice to
                // one job.
                if (m_multiFieldJob == value) return;
                if (m_multiFieldJob != null)
                {
                    // Detaching from the old job stops it from driving this view after it is
                    // replaced.
                    m_multiFieldJob.PropertyChanged -= MultiFieldCaptureJob_PropertyChanged;
                }
                m_multiFieldJob = value;
                if (m_multiFieldJob != null)
                {
                    m_multiFieldJob.PropertyChanged += MultiFieldCaptureJob_PropertyChanged;
                }
            }

            get { return m_multiFieldJob; }
        }

        private void MultiFieldCaptureJob_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Aphelion4.Activities.MultiFieldCapture.Job.CaptureState):
                    CaptureStateChanged();
                    break;
                case nameof(Aphelion4.Activities.MultiFieldCapture.Job.Magnification):
                    UpdateControl();
                    break;
            }
        }

        /// <summary>
        /// User control for scan options. Allows the viewing/definition of options relating to the capture phase of scanning. 
        /// </summary>
        public MultiFieldOptionsView()
        {
            InitializeComponent();
            m_TabCtrlMultiFieldView.Font = this.Font;

            // Setup an error provider to show a warning when the current
            // magnification on the microscope changes.
            Size size = SystemInformation.SmallIconSize;
            // The stock exclamation icon is scaled to the small-icon size so the warning glyph
            // matches the system's small icons at any DPI.
            Bitmap errorBitmap = new Bitmap(size.Width, size.Height);
            using (Graphics graphics = Graphics.FromImage(errorBitmap))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(SystemIcons.Exclamation.ToBitmap(), new Rectangle(Point.Empty, size));
            }
            // The handle from GetHicon is owned by this icon and is not destroyed here.
            m_errorProvider.Icon = Icon.FromHandle(errorBitmap.GetHicon());
        }

        /// <summary>
        /// Set the microscope for controlling the magnification and the stage.
        /// </summary>
        /// <param name="microscope">The microscope to control.</param>
        public void SetMicroscope(Jaltevio.Microscopy.IMicroscope microscope)
        {
            m_microscope = microscope;

            // The key is checked on the shared Microscope.Controls, but the values are read from
            // m_microscope; when the key is absent the combo keeps no source and only the current
            // magnification lookup below runs.
            if (Aphelion4.Activities.MultiFieldCapture.Microscope.Controls.ContainsKey(m_magnificationControlName))
            {
                Magnifications = (IEnumerable)m_microscope.Controls[m_magnificationsControlName].Value;
                (m_microscope.Controls[m_magnificationControlName] as IPropertyChangeEvents).PropertyChanged += OnMagnificationControlPropertyChanged;
            }

            // Get the selected value from the microscope.
            m_comboBox.SelectedValue = GetMagnification(m_microscope, m_microscope.Magnification);
            // GetMagnification returns null when the microscope's value matches no listed item, so
            // the first entry is picked instead; with an empty list, no entry is picked.
            if (m_comboBox.SelectedValue == null && m_comboBox.Items.Count > 0)
                m_comboBox.SelectedIndex = 0;

            // Update the microscope when the selected magnification changes.
            m_comboBox.SelectedValueChanged += OnComboBoxSelectedValueChanged;
        }

        /// <summary>
        /// Add a new control to the UI.
        /// </summary>
        /// <param name="control">The control being added</param>
        public void AddControl(Control control)
        {
            TabPage newTabPage = new TabPage(control.Text);
            newTabPage.Controls.Add(control);
            control.Dock = DockStyle.Fill;
            // Entering the page moves focus to the hosted control, which is always Controls[0]
            // because it is the only control added.
            newTabPage.Enter += newControl_GotFocus;
            // Repeats the caption set by the constructor; removal and lookup rely on this caption
            // equalling control.Text.
            newTabPage.Text = control.Text;
            m_TabCtrlMultiFieldView.TabPages.Add(newTabPage);
        }


        /// <summary>
        /// Remove the control from the UI
        /// </summary>
        /// <param name="control">The control being removed</param>
        public void RemoveControl(Control control)
        {
            // If no page matches, this unattached placeholder is removed, which leaves the tab
            // collection unchanged. Pages are matched by Text, so the last page with the same
            // caption as the control is the one removed.
            TabPage currPage = new TabPage();
            foreach (TabPage page in m_TabCtrlMultiFieldView.TabPages)
            {
                if (page.Text == control.Text)
                    currPage = page;
            }
            m_TabCtrlMultiFieldView.TabPages.Remove(currPage);
        }

        /// <summary>
        /// Insert a control into a specific place on the UI
        /// </summary>
        /// <param name="control">The control being inserted</param>
        /// <param name="i">The position on the UI</param>
        public void InsertControl(Control control, int i)
        {
            TabPage newTabPage = new TabPage(control.Text);
            newTabPage.Controls.Add(control);
            control.Dock = DockStyle.Fill;
            newTabPage.Enter += newControl_GotFocus;
            newTabPage.Text = control.Text;
            // i must be between 0 and the current page count.
            m_TabCtrlMultiFieldView.TabPages.Insert(i, newTabPage);
        }

        /// <summary>
        /// Get the index of the control
        /// </summary>
        /// <param name="control">The control being looked up</param>
        /// <returns>The index of the tab page holding the control, or -1</returns>
        public int GetIndexOf(Control control)
        {
            // Matching is by tab caption, not by control identity, so two controls with the same
            // Text share one index.
            for (int i = 0; i < m_TabCtrlMultiFieldView.TabPages.Count; i++)
            {
                if (m_TabCtrlMultiFieldView.TabPages[i].Text == control.Text)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Force select on a new control when automagically focussed via the control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newControl_GotFocus(object sender, EventArgs e)
        {
            (sender as TabPage).Controls[0].Select();
        }

        /// <summary>
        /// Set the data source for the magnifications list.
        /// </summary>
        private IEnumerable Magnifications
        {
            set
            {
                m_comboBox.Enumerable = value;
            }
        }

        /// <summary>
        /// Called when the combo box value changes. Set the microscope magnification.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnComboBoxSelectedValueChanged(object sender, EventArgs e)
        {
            // Skips the null selection seen while the list is cleared or the value is not listed,
            // so the microscope is never set from it.
            if ((m_microscope != null) && (m_comboBox.SelectedValue != null))
            {
                // Items are converted with the invariant culture so a decimal separator in the
                // list parses the same under any regional setting.
                double magnification = Convert.ToDouble(m_comboBox.SelectedValue, NumberFormatInfo.InvariantInfo);
                m_microscope.Magnification = magnification;

                // Check if the selected magnification and the job magnification are the same
                // Give a warning otherwise
                UpdateControl();
            }
        }

        /// <summary>
        /// Called when a property is changing on the magnification control. We respond by updating the magnification in the combo box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMagnificationControlPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Setting SelectedValue here fires OnComboBoxSelectedValueChanged, which writes the
            // same magnification back to the microscope; the loop ends only because the value no
            // longer changes.
            m_comboBox.SelectedValue = GetMagnification(m_microscope, m_microscope.Magnification);

            // Check if the selected magnification and the job magnification are the same
            // Give a warning otherwise
            UpdateControl();
        }

        internal static object GetMagnification(IMicroscope microscope, double magnification)
        {
            // Loop through all of the values and see if one matches.
            IEnumerable magnifications = (IEnumerable)microscope.Controls[m_magnificationsControlName].Value;
            foreach (object item in magnifications)
            {
                // Exact double equality: a microscope value of 9.999 will not match an item of 10,
                // and the caller then falls back or shows no selection.
                if (Convert.ToDouble(item, NumberFormatInfo.InvariantInfo) == magnification)
                    return item;
            }
            return null;
        }
        private void CaptureStateChanged()
        {
            // Any state other than csStopped counts as running, so states such as paused also lock
            // the combo and the pages.
            if (MultiFieldJob.CaptureState != CaptureStateEnum.csStopped)
            {
                m_comboBox.Enabled = false;
                foreach (TabPage page in m_TabCtrlMultiFieldView.TabPages)
                {
                    // Only the page captioned exactly "Process" stays usable while a capture runs;
                    // renaming that page locks it too.
                    if (page.Text != "Process")
                        page.Enabled = false;
                }
            }
            else
            {
                m_comboBox.Enabled = true;
                foreach (TabPage page in m_TabCtrlMultiFieldView.TabPages)
                {
                    page.Enabled = true;
                }
            }
        }

        private void UpdateControl()
        {
            // Reads both the job and the microscope; it needs a job and a microscope set first,
            // otherwise a job Magnification change or a combo change throws.
            if (m_multiFieldJob.Magnification != m_microscope.Magnification)
            {
                // The warning stays on the combo until a later call finds the two values equal.
                m_errorProvider.SetError(m_comboBox, "Current Magnification differs from capture Magnification");
                return;
            }
            m_errorProvider.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private Crownwood.DotNetMagic.Controls.TabControl m_TabCtrlMultiFieldView;
        private Jaltevio.System.EnumerableComboBox m_comboBox;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Aphelion4.Controls.MultiFieldOptionsView));
            this.label1 = new System.Windows.Forms.Label();
            this.m_TabCtrlMultiFieldView = new Crownwood.DotNetMagic.Controls.TabControl();
            this.m_comboBox = new Jaltevio.System.EnumerableComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_TabCtrlMultiFieldView
            // 
            resources.ApplyResources(this.m_TabCtrlMultiFieldView, "m_TabCtrlMultiFieldView");
            this.m_TabCtrlMultiFieldView.Name = "m_TabCtrlMultiFieldView";
            this.m_TabCtrlMultiFieldView.OfficeDockSides = false;
            this.m_TabCtrlMultiFieldView.OfficeStyle = Crownwood.DotNetMagic.Controls.OfficeStyle.None;
            this.m_TabCtrlMultiFieldView.ShowDropSelect = false;
            this.m_TabCtrlMultiFieldView.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE;
            this.m_TabCtrlMultiFieldView.TextTips = true;
            // 
            // m_comboBox
            // 
            resources.ApplyResources(this.m_comboBox, "m_comboBox");
            this.m_comboBox.AutoPopulate = false;
            this.m_comboBox.AutoSelectFirstItem = true;
            this.m_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBox.Enumerable = null;
            this.m_comboBox.FormattingEnabled = true;
            this.m_comboBox.Name = "m_comboBox";
            // 
            // MultiFieldOptionsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_comboBox);
            this.Controls.Add(this.m_TabCtrlMultiFieldView);
            this.Controls.Add(this.label1);
            this.Name = "MultiFieldOptionsView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
