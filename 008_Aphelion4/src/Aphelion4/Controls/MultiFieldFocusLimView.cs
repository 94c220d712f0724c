/*
 * Lets the user fix the Z range of a multi-field capture. The current stage Z can be copied into
 * the upper or lower limit, and either limit can be reset to the hardware bound. Assigning
 * MultiFieldJob wires the control to the job and to the stage's position events. Every stage move
 * and button click ends in UpdateControls, which refreshes the three readouts and the Set buttons
 * and tells the job whether both limits are set. The two flags live only in this control, so the
 * job's IsFocusSet reflects what this instance last computed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Jaltevio.Microscopy;

namespace Aphelion4.Controls
{
	/// <summary>
	/// Simple view that allows to change low and high focus limits.
	/// </summary>
	public class MultiFieldFocusLimView : UserControl
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Label label1;
        private Label m_LBLCurrZValue;
        private Label label3;
        private Label m_LBLUpZLim;
        private Label label2;
        private Label m_LBLDownZLim;
        private Button m_BtnSetUpperLim;
        private Button m_BtnLowLimit;
        private Button m_BtnClearUpLim;
        private Button m_BtnClearLowLimit;
        /// <summary>
        /// Job currently shown; while it is null, UpdateControls leaves labels and buttons
        /// untouched.
        /// </summary>
        private Activities.MultiFieldCapture.Job m_multiFieldJob = null;
        /// <summary>
        /// Set by the matching Set button and cleared by its Clear button; the job counts focus as
        /// set only when both flags are true.
        /// </summary>
        private bool m_isUpLimSet = false;
        private bool m_isDownLimSet = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiFieldFocusLimView"/> class.
        /// </summary>
        public MultiFieldFocusLimView()
		{
			InitializeComponent();
		}

        internal Activities.MultiFieldCapture.Job MultiFieldJob
        {
            get
            {
                return m_multiFieldJob;
            }

            set
            {
                // Reassigning the same job returns early, so its handlers are not subscribed a
                // second time.
                if (ReferenceEquals(m_multiFieldJob, value))
                    return;

                // Detaches from the previous job, including the static stage event, before
                // switching, so the old subscriptions stop calling into this control.
                if (m_multiFieldJob != null)
                {
                    m_multiFieldJob.PropertyChanged -= MultiFieldCaptureJob_PropertyChanged;
                    Enter -= MultiFieldFocusLimView_Enter;
                    Activities.MultiFieldCapture.Stage.PositionChanged -= Stage_PositionChanged;
                }

                m_multiFieldJob = value;
                // Runs before subscribing; when the new value is null, only the detach above takes
                // effect.
                UpdateControls();

                if (m_multiFieldJob != null)
                {
                    Enter += MultiFieldFocusLimView_Enter;
                    m_multiFieldJob.PropertyChanged += MultiFieldCaptureJob_PropertyChanged;
                    Activities.MultiFieldCapture.Stage.PositionChanged += Stage_PositionChanged;
         
                }
            }
        }

        private void MultiFieldFocusLimView_Enter(object sender, EventArgs e)
        {
            MultiFieldJob.DrawFieldPos = true;
        }

        private void Stage_PositionChanged(object sender, IPositionChangeEventArgs e)
        {
            UpdateControls();
        }

        private void MultiFieldCaptureJob_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
        }

        private void UpdateControls()
        {
            if (MultiFieldJob != null)
            {
                // Values are shown with two decimals, so a Z of 12.3456 reads "12.35".
                m_LBLCurrZValue.Text = Activities.MultiFieldCapture.Stage.Position.Z.Value.ToString("F2");
                m_LBLUpZLim.Text = Activities.MultiFieldCapture.Stage.MaxPosition.Z.Value.ToString("F2");
                m_LBLDownZLim.Text = Activities.MultiFieldCapture.Stage.MinPosition.Z.Value.ToString("F2");

                // A Set button stays disabled after use until its Clear button resets the flag.
                m_BtnSetUpperLim.Enabled = !m_isUpLimSet;
                m_BtnLowLimit.Enabled = !m_isDownLimSet;

                // True only when both limits were set here; clearing either one makes it false.
                MultiFieldJob.IsFocusSet = m_isUpLimSet && m_isDownLimSet;
            }
        }

        private void m_BtnSetUpperLim_Click(object sender, EventArgs e)
        {
            // The stage's Z at the moment of the click becomes the new upper limit.
            Activities.MultiFieldCapture.Stage.MaxPosition.Z = Activities.MultiFieldCapture.Stage.Position.Z;

            m_isUpLimSet = true;
            UpdateControls();
        }

        private void m_BtnLowLimit_Click(object sender, EventArgs e)
        {
            Activities.MultiFieldCapture.Stage.MinPosition.Z = Activities.MultiFieldCapture.Stage.Position.Z;
            
            m_isDownLimSet = true;
            UpdateControls();
        }

        private void m_BtnClearUpLim_Click(object sender, EventArgs e)
        {
            m_isUpLimSet = false;
            // Restores the hardware maximum as the upper limit.
            Activities.MultiFieldCapture.Stage.MaxPosition.Z = Activities.MultiFieldCapture.Stage.HardwareMaxPosition.Z;
            UpdateControls();
        }

        private void m_BtnClearLowLimit_Click(object sender, EventArgs e)
        {
            m_isDownLimSet = false;
            Activities.MultiFieldCapture.Stage.MinPosition.Z = Activities.MultiFieldCapture.Stage.HardwareMinPosition.Z;
            UpdateControls();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // PositionChanged is static on the capture activity, so unless it is removed here it
            // keeps this control reachable and keeps calling UpdateControls after disposal.
            if (disposing && m_multiFieldJob != null)
            {
                Activities.MultiFieldCapture.Stage.PositionChanged -= Stage_PositionChanged;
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
            this.label1 = new System.Windows.Forms.Label();
            this.m_LBLCurrZValue = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_LBLUpZLim = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_LBLDownZLim = new System.Windows.Forms.Label();
            this.m_BtnSetUpperLim = new System.Windows.Forms.Button();
            this.m_BtnLowLimit = new System.Windows.Forms.Button();
            this.m_BtnClearUpLim = new System.Windows.Forms.Button();
            this.m_BtnClearLowLimit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Upper Z Limit: ";
            // 
            // m_LBLCurrZValue
            // 
            this.m_LBLCurrZValue.AutoSize = true;
            this.m_LBLCurrZValue.Location = new System.Drawing.Point(100, 15);
            this.m_LBLCurrZValue.Name = "m_LBLCurrZValue";
            this.m_LBLCurrZValue.Size = new System.Drawing.Size(33, 13);
            this.m_LBLCurrZValue.TabIndex = 4;
            this.m_LBLCurrZValue.Text = "value";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Lower Z Limit";
            // 
            // m_LBLUpZLim
            // 
            this.m_LBLUpZLim.AutoSize = true;
            this.m_LBLUpZLim.Location = new System.Drawing.Point(100, 75);
            this.m_LBLUpZLim.Name = "m_LBLUpZLim";
            this.m_LBLUpZLim.Size = new System.Drawing.Size(33, 13);
            this.m_LBLUpZLim.TabIndex = 6;
            this.m_LBLUpZLim.Text = "value";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Current Z Value:";
            // 
            // m_LBLDownZLim
            // 
            this.m_LBLDownZLim.AutoSize = true;
            this.m_LBLDownZLim.Location = new System.Drawing.Point(100, 105);
            this.m_LBLDownZLim.Name = "m_LBLDownZLim";
            this.m_LBLDownZLim.Size = new System.Drawing.Size(33, 13);
            this.m_LBLDownZLim.TabIndex = 8;
            this.m_LBLDownZLim.Text = "value";
            // 
            // m_BtnSetUpperLim
            // 
            this.m_BtnSetUpperLim.Location = new System.Drawing.Point(183, 70);
            this.m_BtnSetUpperLim.Name = "m_BtnSetUpperLim";
            this.m_BtnSetUpperLim.Size = new System.Drawing.Size(60, 23);
            this.m_BtnSetUpperLim.TabIndex = 9;
            this.m_BtnSetUpperLim.Text = "Set";
            this.m_BtnSetUpperLim.UseVisualStyleBackColor = true;
            this.m_BtnSetUpperLim.Click += new System.EventHandler(this.m_BtnSetUpperLim_Click);
            // 
            // m_BtnLowLimit
            // 
            this.m_BtnLowLimit.Location = new System.Drawing.Point(183, 100);
            this.m_BtnLowLimit.Name = "m_BtnLowLimit";
            this.m_BtnLowLimit.Size = new System.Drawing.Size(60, 23);
            this.m_BtnLowLimit.TabIndex = 10;
            this.m_BtnLowLimit.Text = "Set";
            this.m_BtnLowLimit.UseVisualStyleBackColor = true;
            this.m_BtnLowLimit.Click += new System.EventHandler(this.m_BtnLowLimit_Click);
            // 
            // m_BtnClearUpLim
            // 
            this.m_BtnClearUpLim.Location = new System.Drawing.Point(249, 70);
            this.m_BtnClearUpLim.Name = "m_BtnClearUpLim";
            this.m_BtnClearUpLim.Size = new System.Drawing.Size(60, 23);
            this.m_BtnClearUpLim.TabIndex = 11;
            this.m_BtnClearUpLim.Text = "Clear";
            this.m_BtnClearUpLim.UseVisualStyleBackColor = true;
            this.m_BtnClearUpLim.Click += new System.EventHandler(this.m_BtnClearUpLim_Click);
            // 
            // m_BtnClearLowLimit
            // 
            this.m_BtnClearLowLimit.Location = new System.Drawing.Point(249, 100);
            this.m_BtnClearLowLimit.Name = "m_BtnClearLowLimit";
            this.m_BtnClearLowLimit.Size = new System.Drawing.Size(60, 23);
            this.m_BtnClearLowLimit.TabIndex = 12;
            this.m_BtnClearLowLimit.Text = "Clear";
            this.m_BtnClearLowLimit.UseVisualStyleBackColor = true;
            this.m_BtnClearLowLimit.Click += new System.EventHandler(this.m_BtnClearLowLimit_Click);
            // 
            // MultiFieldFocusLimView
            // 
            this.Controls.Add(this.m_BtnClearLowLimit);
            this.Controls.Add(this.m_BtnClearUpLim);
            this.Controls.Add(this.m_BtnLowLimit);
            this.Controls.Add(this.m_BtnSetUpperLim);
            this.Controls.Add(this.m_LBLDownZLim);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_LBLUpZLim);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_LBLCurrZValue);
            this.Controls.Add(this.label1);
            this.Name = "MultiFieldFocusLimView";
            this.Size = new System.Drawing.Size(312, 276);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
