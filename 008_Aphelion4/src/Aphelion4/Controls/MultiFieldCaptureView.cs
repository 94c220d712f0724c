/*
 * Drives a multi-field capture job from a WinForms panel with a start/pause/resume button, a
 * cancel button, three option checkboxes and progress labels. Assigning MultiFieldJob subscribes
 * the control to the job's property changes, to its capture polygon's item additions and removals,
 * and to the control's own Enter event. Those events call UpdateControls, which checks the job's
 * prerequisites and copies the checkbox values into the job, or UpdateProgression, which refreshes
 * the bar and the time estimates. The control keeps its own capture state, which the start button
 * advances; it returns to stopped only when the job reports that its CaptureState is stopped.
 */
using Jaltevio.System.Collections;
using static Aphelion4.Activities.MultiFieldCapture;
using Aphelion4.Settings;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jaltevio.System;
using static Jaltevio.Library;

namespace Aphelion4.Controls
{
    public class MultiFieldCaptureView : UserControl
    {
        private IContainer components;
        /// <summary>
        /// Localized captions for the start button, chosen to match the local capture state.
        /// </summary>
        private string START = LocalizedString("Start");
        private string PAUSE = LocalizedString("Pause");
        private string RESUME = LocalizedString("Resume");
        /// <summary>
        /// Shows the list of missing prerequisites that UpdateControls builds, attached to the
        /// start button, and is cleared once every prerequisite is met.
        /// </summary>
        private ErrorProvider m_errorProvider = new ErrorProvider();
        private CheckBox m_CheckBoxReqConf;
        private Button m_BtnStart;
        private Button m_BtnCancel;
        private CheckBox m_CheckBoxFreeze;
        private CheckBox m_CheckBoxEHT;
        private Label m_labelMagnification;
        private Label m_labelFieldCount;
        private Label m_labelElapsedTime;
        private Label m_labelRemainingTime;
        private ProgressBar m_progressBar;
        private FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Local capture state set by the button clicks. Only CaptureStateChanged brings it back to
        /// stopped, so between those points it can differ from the job's own state.
        /// </summary>
        private CaptureStateEnum m_captureState;

        public MultiFieldCaptureView()
        {
            this.InitializeComponent();
            // Both buttons start disabled. Start is enabled by UpdateControls once a job meets its
            // prerequisites, and cancel only after a capture has been started.
            m_captureState = CaptureStateEnum.csStopped;
            this.m_BtnCancel.Enabled = false;
            this.m_BtnStart.Enabled = false;

        }

        /// <summary>
        /// Subscribed only while a job is attached. PreviewVisible is set false and then true, so
        /// each entry passes through both values instead of only assigning true. The field layout
        /// is initialized only when a capture rectangle exists and the job is stopped, so entering
        /// the control during a capture leaves the running fields alone.
        /// </summary>
        private void MultiFieldCaptureView_Enter(object sender, EventArgs e)
        {
            MultiFieldJob.PreviewVisible = false;
            MultiFieldJob.PreviewVisible = true;
            MultiFieldJob.DrawFieldPos = true;
            if( (MultiFieldJob.CaptureRectangle!=null) && (MultiFieldJob.CaptureState == CaptureStateEnum.csStopped) )
                MultiFieldJob.InitializeComputation();
        }

        Job m_multiFieldJob = null;
        /// <summary>
        /// Moves every handler from the old job to the new one, so events from only one job reach
        /// the control. Assigning the same job again returns early, which keeps handlers from being
        /// subscribed twice.
        /// </summary>
        internal Job MultiFieldJob
        {
            get => m_multiFieldJob;
            set
            {
                if (m_multiFieldJob == value)
                    return;
                if (m_multiFieldJob != null)
                {
                    this.Enter -= MultiFieldCaptureView_Enter;
                    m_multiFieldJob.PropertyChanged -= MultiFieldCaptureJob_PropertyChanged;
                    m_multiFieldJob.CapturePolygon.ItemAdded -= CapturePolygonItemNbChanged;
                    m_multiFieldJob.CapturePolygon.ItemRemoved -= CapturePolygonItemNbChanged;
                }
                m_multiFieldJob = value;
                // Runs before the new handlers are attached. When the value is null it changes
                // nothing, because UpdateControls does nothing without a job.
                UpdateControls();

                if (m_multiFieldJob != null)
                {
                    this.Enter += MultiFieldCaptureView_Enter;
                    m_multiFieldJob.PropertyChanged += MultiFieldCaptureJob_PropertyChanged;
                    m_multiFieldJob.CapturePolygon.ItemAdded += CapturePolygonItemNbChanged;
                    m_multiFieldJob.CapturePolygon.ItemRemoved += CapturePolygonItemNbChanged;

                    // The freeze and EHT options are shown only when the activity's IsZeissSEM is true.
                    m_CheckBoxEHT.Visible = Activities.MultiFieldCapture.IsZeissSEM;
                    m_CheckBoxFreeze.Visible = Activities.MultiFieldCapture.IsZeissSEM;
                }
            }
        }

        /// <summary>
        /// Adding or removing a polygon vertex can change whether the capture rectangle counts as
        /// defined (Count &gt; 1), so the start button is validated again.
        /// </summary>
        private void CapturePolygonItemNbChanged(object sender, ICollectionEventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Cycles from stopped to running (after confirmation), from running to paused, and from
        /// paused back to running. No click returns to stopped.
        /// </summary>
        private void OnButtonStartClick(object sender, EventArgs e)
        {
            if(m_captureState == CaptureStateEnum.csStopped)
            {
                // Answering No leaves the state stopped, and nothing is started.
                if (MessageBox.Show(LocalizedString("Do you want to start the capture ?"), Aphelion4.Application.AssemblyProduct, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                m_captureState = CaptureStateEnum.csRunning;
                m_BtnStart.Text = PAUSE;
                m_BtnCancel.Enabled = true;
                MultiFieldJob.StartComputation();
                return;
            }
            if (m_captureState == CaptureStateEnum.csRunning)
            {
                m_captureState = CaptureStateEnum.csPaused;
                m_BtnStart.Text = RESUME;
                MultiFieldJob.PauseComputation();
                return;
            }
            if (m_captureState == CaptureStateEnum.csPaused)
            {
                m_captureState = CaptureStateEnum.csRunning;
                m_BtnStart.Text = PAUSE;
                MultiFieldJob.ResumeComputation();
                return;
            }

        }

        /// <summary>
        /// The local state and the captions are not reset here. That happens when the job raises
        /// its CaptureState change.
        /// </summary>
        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            MultiFieldJob.CancelComputation();
        }

        /// <summary>
        /// Each checkbox handler calls UpdateControls, which writes all three checkbox values into
        /// the job.
        /// </summary>
        private void m_CheckBoxReqConf_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void m_CheckBoxFreeze_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void m_CheckBoxEHT_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }


        /// <summary>
        /// Dispatches on the property name string, and any other property is ignored. A renamed job
        /// property would silently stop refreshing this view.
        /// </summary>
        private void MultiFieldCaptureJob_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "ProgressValue":
                    UpdateProgression();
                    break;
                case "Magnification":
                case "FileNameMask":
                case "FocusMethod":
                case "IsFocusSet":
                    UpdateControls();
                    break;
                case "CaptureState":
                    CaptureStateChanged();
                    break;                    
            }
        }

        private void UpdateProgression()
        {
            // Maximum is set before Value, so the new value is checked against the current field
            // count.
            m_progressBar.Maximum = MultiFieldJob.FieldCount;
            m_progressBar.Value = (int)MultiFieldJob.ProgressValue;

            m_labelFieldCount.Text = string.Format(LocalizedString("Image Count: {0}"), MultiFieldJob.FieldCount);
            // Uses the local state. Once stopped, the labels show their bare captions.
            if (m_captureState != CaptureStateEnum.csStopped)
            {
                int count = MultiFieldJob.FieldCount - (int)(MultiFieldJob.ProgressValue);

                TimeSpan elapsed = DateTime.Now - MultiFieldJob.StartTime;
                // Elapsed seconds are truncated to whole seconds for display.
                m_labelElapsedTime.Text = string.Format(LocalizedString("Elapsed Time: {0}"), TimeSpan.FromSeconds((int)(elapsed.TotalSeconds)));

                // The rate counts only the fields done since StartCount. Example: FieldCount 100,
                // ProgressValue 40, StartCount 20 and 60 s elapsed give count 60 and tabCount 20,
                // so 60 × 60 / 20 = 180 s remain.
                int tabCount = (int)MultiFieldJob.ProgressValue - MultiFieldJob.StartCount; 
                // When no field has been finished since the start, the divisor is treated as 1,
                // which avoids dividing by zero.
                tabCount = (tabCount == 0) ? 1 : tabCount;

                TimeSpan rempaining = TimeSpan.FromSeconds((int)(count * elapsed.TotalMilliseconds * 0.001 / tabCount));
                m_labelRemainingTime.Text = string.Format(LocalizedString("Estimated time remaining: {0}"), rempaining);
            }
            else
            {
                m_labelElapsedTime.Text = LocalizedString("Elapsed Time:");
                m_labelRemainingTime.Text = LocalizedString("Estimated time remaining:");
            }
        }
        /// <summary>
        /// Checks the job's prerequisites for its focus method, enables the start button only when
        /// all of them are met, and lists the unmet ones in the error provider. It also copies the
        /// three checkbox values into the job on every call.
        /// </summary>
        private void UpdateControls()
        {
            if(MultiFieldJob!=null)
            {
                // Manual focus forces confirmation on and locks the checkbox. If this changes the
                // value, CheckedChanged enters UpdateControls again once, and the inner call finds
                // the box already checked.
                if (MultiFieldJob.FocusMethod == FocusMethodEnum.fmManual)
                {
                    m_CheckBoxReqConf.Checked = true;
                    m_CheckBoxReqConf.Enabled = false;
                }
                else
                    m_CheckBoxReqConf.Enabled = true;

                MultiFieldJob.ReqConfirmation = m_CheckBoxReqConf.Checked;
                MultiFieldJob.FreezeOnEnd = m_CheckBoxFreeze.Checked;
                MultiFieldJob.EHTOffEnd = m_CheckBoxEHT.Checked;

                bool enabled;
                // Both triangulation methods need more than one polygon vertex, a sample plane
                // equation, a non-empty file name mask and focus limits.
                if (MultiFieldJob.FocusMethod == FocusMethodEnum.fmTriangulation || MultiFieldJob.FocusMethod == FocusMethodEnum.fmAutoWTriangulation)
                {
                    enabled = MultiFieldJob.CapturePolygon.Count > 1 && MultiFieldJob.SamplePlaneEquation != null && MultiFieldJob.FileNameMask != "" && MultiFieldJob.IsFocusSet;
                    if (!enabled)
                    {
                        // Builds one line of text for each missing item, so the tooltip lists all
                        // of them at once.
                        string text = "";
                        if (MultiFieldJob.FileNameMask=="")
                        {
                            // The empty-mask message names a virtual image file when the job is in
                            // virtual-image mode.
                            if (MultiFieldJob.IsVirtualImage)
                                text += "Define a Virtual Image File\n";
                            else
                                text += "Define a Filename Mask\n";
                        }
                        if (MultiFieldJob.CapturePolygon.Count <= 1)
                            text += "Define a Capture Rectangle\n";
                        if (MultiFieldJob.SamplePlaneEquation == null)
                            text += "Set at least 3 Focus Point for Triangulation\n";
                        if (!MultiFieldJob.IsFocusSet)
                            text += "Set Focus limits";
                        m_errorProvider.SetError(m_BtnStart, text);
                    }
                    else
                        m_errorProvider.Clear();
                }
                else
                {
                    // Automatic focus needs the same items as triangulation, except for the plane
                    // equation.
                    if(MultiFieldJob.FocusMethod == FocusMethodEnum.fmAutomatic)
                    {
                        enabled = MultiFieldJob.CapturePolygon.Count > 1 && MultiFieldJob.FileNameMask != "" && MultiFieldJob.IsFocusSet;
                        if (!enabled)
                        {
                            string text = "";
                            if (MultiFieldJob.FileNameMask == "")
                                text += "Define a Filename Mask\n";
                            if (MultiFieldJob.CapturePolygon.Count <= 1)
                                text += "Define a Capture Rectangle\n";
                            if (!MultiFieldJob.IsFocusSet)
                                text += "Set Focus limits";
                            m_errorProvider.SetError(m_BtnStart, text);
                        }
                        else
                        {
                            m_errorProvider.Clear();
                        }
                    }
                    else
                    {
                        // Any other focus method, manual included, needs only the polygon and the
                        // file name mask.
                        enabled = MultiFieldJob.CapturePolygon.Count > 1 && MultiFieldJob.FileNameMask != "";
                        if (!enabled)
                        {
                            string text = "";
                            if (MultiFieldJob.FileNameMask == "")
                                text += "Define a Filename Mask\n";
                            if (MultiFieldJob.CapturePolygon.Count <= 1)
                                text += "Define a Capture Rectangle\n";
                            m_errorProvider.SetError(m_BtnStart, text);
                        }
                        else
                        {
                            m_errorProvider.Clear();
                        }
                    }

                }
                m_BtnStart.Enabled = enabled;
                m_labelMagnification.Text = string.Format(LocalizedString("Capture Magnification: {0}x"), MultiFieldJob.Magnification);
            }
        }

        /// <summary>
        /// Only a stopped state is acted on. Running and paused are set locally by the button, so
        /// those reports from the job change nothing here. Only the bar's Value is reset, and its
        /// Maximum is left as it was.
        /// </summary>
        private void CaptureStateChanged()
        {
            if(MultiFieldJob.CaptureState == CaptureStateEnum.csStopped)
            {
                m_captureState = CaptureStateEnum.csStopped;
                m_BtnStart.Text = START;
                this.m_BtnCancel.Enabled = false;
                m_progressBar.Value = 0;
                m_labelFieldCount.Text = LocalizedString("Image Count:");
                m_labelElapsedTime.Text = LocalizedString("Elapsed Time:");
                m_labelRemainingTime.Text = LocalizedString("Estimated time remaining:");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiFieldCaptureView));
            m_CheckBoxReqConf = new CheckBox();
            m_BtnStart = new Button();
            m_BtnCancel = new Button();
            m_CheckBoxFreeze = new CheckBox();
            m_CheckBoxEHT = new CheckBox();
            m_labelMagnification = new Label();
            m_labelFieldCount = new Label();
            m_labelElapsedTime = new Label();
            m_labelRemainingTime = new Label();
            m_progressBar = new ProgressBar();
            flowLayoutPanel1 = new FlowLayoutPanel();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // m_CheckBoxReqConf
            // 
            resources.ApplyResources(m_CheckBoxReqConf, "m_CheckBoxReqConf");
            m_CheckBoxReqConf.Name = "m_CheckBoxReqConf";
            m_CheckBoxReqConf.UseVisualStyleBackColor = true;
            m_CheckBoxReqConf.CheckedChanged += m_CheckBoxReqConf_CheckedChanged;
            // 
            // m_BtnStart
            // 
            resources.ApplyResources(m_BtnStart, "m_BtnStart");
            m_BtnStart.Name = "m_BtnStart";
            m_BtnStart.UseVisualStyleBackColor = true;
            m_BtnStart.Click += OnButtonStartClick;
            // 
            // m_BtnCancel
            // 
            resources.ApplyResources(m_BtnCancel, "m_BtnCancel");
            m_BtnCancel.Name = "m_BtnCancel";
            m_BtnCancel.UseVisualStyleBackColor = true;
            m_BtnCancel.Click += OnButtonCancelClick;
            // 
            // m_CheckBoxFreeze
            // 
            resources.ApplyResources(m_CheckBoxFreeze, "m_CheckBoxFreeze");
            m_CheckBoxFreeze.Name = "m_CheckBoxFreeze";
            m_CheckBoxFreeze.UseVisualStyleBackColor = true;
            m_CheckBoxFreeze.CheckedChanged += m_CheckBoxFreeze_CheckedChanged;
            // 
            // m_CheckBoxEHT
            // 
            resources.ApplyResources(m_CheckBoxEHT, "m_CheckBoxEHT");
            m_CheckBoxEHT.Name = "m_CheckBoxEHT";
            m_CheckBoxEHT.UseVisualStyleBackColor = true;
            m_CheckBoxEHT.CheckedChanged += m_CheckBoxEHT_CheckedChanged;
            // 
            // m_labelMagnification
            // 
            resources.ApplyResources(m_labelMagnification, "m_labelMagnification");
            m_labelMagnification.Name = "m_labelMagnification";
            // 
            // m_labelFieldCount
            // 
            resources.ApplyResources(m_labelFieldCount, "m_labelFieldCount");
            m_labelFieldCount.Name = "m_labelFieldCount";
            // 
            // m_labelElapsedTime
            // 
            resources.ApplyResources(m_labelElapsedTime, "m_labelElapsedTime");
            m_labelElapsedTime.Name = "m_labelElapsedTime";
            // 
            // m_labelRemainingTime
            // 
            resources.ApplyResources(m_labelRemainingTime, "m_labelRemainingTime");
            m_labelRemainingTime.Name = "m_labelRemainingTime";
            // 
            // m_progressBar
            // 
            resources.ApplyResources(m_progressBar, "m_progressBar");
            m_progressBar.Name = "m_progressBar";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
            flowLayoutPanel1.Controls.Add(m_CheckBoxReqConf);
            flowLayoutPanel1.Controls.Add(m_CheckBoxFreeze);
            flowLayoutPanel1.Controls.Add(m_CheckBoxEHT);
            flowLayoutPanel1.Controls.Add(m_BtnStart);
            flowLayoutPanel1.Controls.Add(m_BtnCancel);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // MultiFieldCaptureView
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_progressBar);
            Controls.Add(m_labelRemainingTime);
            Controls.Add(m_labelElapsedTime);
            Controls.Add(m_labelFieldCount);
            Controls.Add(m_labelMagnification);
            Controls.Add(flowLayoutPanel1);
            Name = "MultiFieldCaptureView";
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
