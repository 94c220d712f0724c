using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Jaltevio.System.Collections;

namespace Aphelion4.Activities
{
    /// <summary>
    /// Represents a <see cref="UserControl"/> that contains the activity selection radio buttons.
    /// </summary>
    public class ActivityToolboxView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityToolboxView"/> class.
        /// </summary>
        public ActivityToolboxView()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // Globally disable auto-scroll
            AutoScroll = false;
            // Scrolling is done by moving m_innerPanel inside m_outerPanel with the arrow buttons,
            // so scroll bars would take up width and get in the way.
            m_flowLayoutPanel.AutoScroll = false;

            // Ensure the fill-layout panel to fill its parent container entirelly.
            m_flowLayoutPanel.Dock = DockStyle.Fill;

            // Ensure activities are displayed
            Application.Activities.ItemAdded += OnActivityAdded;
            Application.Activities.ItemRemoved += OnActivityRemoved;
            Application.AdministrationTool.PropertyChanged += OnAdministrationToolPropertyChanged;
            // These handlers are attached to application-wide objects and are not detached in
            // Dispose.
            Application.PropertyChanged += OnApplicationPropertyChanged;
        }

        #region Event-handlers

        /// <summary>
        /// Called when a new <see cref="Activity">activity</see> has been added to the application.
        /// </summary>
        /// <param name="sender">
        /// The object from which the event originated.
        /// </param>
        /// <param name="e">
        /// An <see cref="ICollectionEventArgs"/> that contains the event data.
        /// </param>
        private void OnActivityAdded(object sender, ICollectionEventArgs e)
        {
            // Create a new radio button for the activity
            Activity activity = e.Item as Activity;
            RadioButton button = new RadioButton
            {
                Image = activity.Image,
                Appearance = Appearance.Button,
                FlatAppearance = { BorderSize = 0, CheckedBackColor = Color.PaleTurquoise },
                FlatStyle = FlatStyle.Flat,
                Size = new Size(49, 49),
                Margin = new Padding(2),
                UseVisualStyleBackColor = true,
                Visible = activity.IsAllowed(Application.AdministrationTool.Logged)
            };
            m_flowLayoutPanel.Controls.Add(button);
            // The child index follows the index in the collection, so the buttons keep the same
            // order as Application.Activities. The button must be added before its index can be
            // set.
            m_flowLayoutPanel.Controls.SetChildIndex(button, (int)e.Index);
            // Tag holds the activity. FindButton and the CheckedChanged handler use it to match a
            // button back to its activity.
            button.Tag = activity;
            m_toolTip.SetToolTip(button, Jaltevio.Library.LocalizedString(activity.Name.Value));
            button.CheckedChanged += OnActivityRadioButtonCheckedChanged;

            // Ensure the button is visible if the activity is visible
            activity.PropertyChanged += OnActivityPropertyChanged;
        }

        /// <summary>
        /// Called when an <see cref="Activity">activity</see> has been removed from the application.
        /// </summary>
        /// <param name="sender">
        /// The object from which the event originated.
        /// </param>
        /// <param name="e">
        /// An <see cref="ICollectionEventArgs"/> that contains the event data.
        /// </param>
        private void OnActivityRemoved(object sender, ICollectionEventArgs e)
        {
            Activity activity = e.Item as Activity;
            // The button is taken out of the panel, and Remove does not dispose it.
            m_flowLayoutPanel.Controls.Remove(FindButton(activity));
            activity.PropertyChanged -= OnActivityPropertyChanged;
        }

        /// <summary>
        /// Called when the <see cref="AdministrationToolHook.Logged">Logged</see> property has been changed on 
        /// the <see cref="AdministrationToolHook">administration tool hook</see>.
        /// </summary>
        /// <param name="sender">
        /// The object from which the event originated.
        /// </param>
        /// <param name="e">
        /// An <see cref="IPropertyChangedEventArgs"/> that contains the event data.
        /// </param>
        private void OnAdministrationToolPropertyChanged(
            object sender, 
            Jaltevio.System.IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Logged")
            {
                SuspendLayout();
                Activity first = null;
                // Every activity in the collection is expected to have a button here. FindButton
                // returns null for an activity that has none.
                foreach (Activity activity in Application.Activities)
                {
                    RadioButton button = FindButton(activity);
                    button.Visible = activity.IsAllowed(Application.AdministrationTool.Logged);
                    // Only the first allowed activity in collection order is kept as the default
                    // choice.
                    if (button.Visible && first == null)
                    {
                        first = activity;
                    }
                }
                // Select the first visible activity.
                // Do not perform while the application is initializing.
                if (!Application.IsInitializing)
                {
                    // If no activity is allowed for the new user, first is still null and
                    // CurrentActivity is set to null.
                    Application.CurrentActivity = first;
                }
                // Layout is suspended so the many visibility changes cause a single layout pass.
                ResumeLayout();
            }
        }

        /// <summary>
        /// Called when the a property on the <see cref="Application">Application</see> has been changed.
        /// </summary>
        /// <param name="sender">
        /// The object from which the event originated.
        /// </param>
        /// <param name="e">
        /// An <see cref="IPropertyChangedEventArgs"/> that contains the event data.
        /// </param>
        private void OnApplicationPropertyChanged(
            object sender, 
            Jaltevio.System.IPropertyChangedEventArgs e)
        {
            if(e.PropertyName == "CurrentActivity")
            {
                // Checking a button in the panel unchecks the other buttons, so the selection
                // follows changes made elsewhere. This also raises CheckedChanged, which sets
                // CurrentActivity again to the same activity.
                RadioButton button = FindButton(Application.CurrentActivity);
                if (button != null)
                {
                    button.Checked = true;
                }
            }
        }

        /// <summary>
        /// Called when the a property on an <see cref="Activity">activity</see> has been changed.
        /// </summary>
        /// <param name="sender">
        /// The object from which the event originated.
        /// </param>
        /// <param name="e">
        /// An <see cref="IPropertyChangedEventArgs"/> that contains the event data.
        /// </param>
        private void OnActivityPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            Activity activity = sender as Activity;
            if(e.PropertyName == "Visible")
            {
                FindButton(activity).Visible = activity.Visible;
            }
        }

        /// <summary>
        /// Called when the <see cref="RadioButton.CheckedChanged"/> event is raised on any of the internal
        /// activity radio buttons.
        /// </summary>
        /// <param name="sender">
        /// The object from which the event originated.
        /// </param>
        /// <param name="e">
        /// An empty <see cref="EventArgs"/> object that can be ignored.
        /// </param>
        private void OnActivityRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = sender as RadioButton;
            // CheckedChanged fires both for the button being unchecked and for the one being
            // checked. Only the checked one changes the activity.
            if (button != null && button.Checked && button.Tag is Activity)
            {
                try
                {
                    Application.CurrentActivity = (Activity)button.Tag;
                }
                catch (Exception ex)
                {
                    // A failure when switching activity goes to the application exception handler,
                    // so it does not leave through the WinForms event.
                    Jaltevio.Library.ExceptionHandler.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// Returns the <see cref="RadioButton"/> that represents the given activity.
        /// </summary>
        /// <param name="activity">
        /// The <see cref="Activity">activity</see> for which the associated radio button is to be retrieved.
        /// </param>
        /// <returns>
        /// The <see cref="RadioButton"/> object that represents the given activity, or <c>null</c> if none is found.
        /// </returns>
        private RadioButton FindButton(Activity activity)
        {
            foreach (Control control in m_flowLayoutPanel.Controls)
            {
                if (control is RadioButton)
                {
                    if (control.Tag == activity)
                    {
                        return control as RadioButton;
                    }
                }
            }
            return null;
        }
        #endregion Event-handlers


        #region Overridden members

        /// <summary>
        /// Overridden, Called when the size of the <see cref="UserControl"/> is updated.
        /// </summary>
        /// <param name="e">
        /// A <see cref="LayoutEventArgs"/> that contains the event data.
        /// </param>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // The inner panel and the list are kept as wide as this control. Only their vertical
            // position is scrolled.
            m_innerPanel.Width = m_flowLayoutPanel.Width = Width;
            UpdateLayout();
        }
        #endregion Overridden members

        #region Event handlers

        /// <summary>
        /// Called when the <see cref="m_radioButtonUp">up radio button</see> is clicked.
        /// </summary>
        /// <param name="sender">
        /// The object from which the event originated.
        /// </param>
        /// <param name="e">
        /// An empty <see cref="EventArgs"/> that can be ignored.
        /// </param>
        private void OnRadioButtonUpClick(object sender, EventArgs e)
        {
            // Scroll back one button step. 53 is the 49 pixel button plus its 2 pixel margin on
            // each side. Math.Min keeps the list from moving past its top edge.
            m_innerPanel.Top = Math.Min(0, m_innerPanel.Top + 53);
            UpdateLayout();
        }

        /// <summary>
        /// Called when the <see cref="m_radioButtonDown">down radio button</see> is clicked.
        /// </summary>
        /// <param name="sender">
        /// The object from which the event originated.
        /// </param>
        /// <param name="e">
        /// An empty <see cref="EventArgs"/> that can be ignored.
        /// </param>
        private void OnRadioButtonDownClick(object sender, EventArgs e)
        {
            // This step has no lower bound here. UpdateLayout clamps Top afterwards, so a click
            // past the end snaps back to the last full position.
            m_innerPanel.Top -= 53;
            UpdateLayout();
        }
        #endregion Event handlers

        #region Layout management

        private bool m_skipEvent = false;

        /// <summary>
        /// Updates the location and visibility of the internal buttons.
        /// </summary>
        private void UpdateLayout()
        {
            // m_skipEvent is held true while the layout is changed and is put back when the block
            // ends, even if it leaves early through return.
            using (new Jaltevio.System.PropertyRestore(
                this, "m_skipEvent", true))
            {
                int height = FLPHeight();
                // The arrows are only needed when the visible buttons are taller than the control.
                // At or below that height the whole list is shown from offset 0.
                bool scrollable = (Height < height);
                if(!scrollable)
                {
                    m_radioButtonUp.Visible 
                        = m_radioButtonDown.Visible = false;
                    m_outerPanel.Top = m_innerPanel.Top = 0;
                    m_outerPanel.Height = Height;
                    return;
                }
                // Clamp the scroll offset so the last button still ends at the bottom edge. The
                // offset never goes above the top, because the up button already caps it at 0.
                // Example: Height 300, up button 12, list 400 gives a lowest Top of 300-12-400 =
                // -112.
                m_innerPanel.Top = Math.Max(
                    m_innerPanel.Top, 
                    Height - m_radioButtonUp.Height - height);
                m_radioButtonUp.Visible = (m_innerPanel.Top < 0);
                // The down arrow stays shown while the list still reaches past the space left
                // under the up arrow. It hides once the last button fits.
                m_radioButtonDown.Visible = (m_innerPanel.Top + height 
                    > (Height - (m_radioButtonUp.Visible 
                    ? m_radioButtonUp.Height : 0)));
                // The visible window starts under the up arrow when that arrow is shown. It
                // shrinks by the height of each arrow that is shown, so no button is drawn beneath
                // an arrow.
                m_outerPanel.Top = (m_radioButtonUp.Visible 
                    ? m_radioButtonUp.Height : 0);
                m_outerPanel.Height = Height
                    - (m_radioButtonUp.Visible ? m_radioButtonUp.Height : 0)
                    - (m_radioButtonDown.Visible ? m_radioButtonDown.Height : 0);
            }
        }

        private int FLPHeight()
        {
            int height = 0;
            foreach (Control control in m_flowLayoutPanel.Controls)
            {
                // Only visible buttons count, so hidden activities do not add scroll range. Each
                // button adds its height plus its top and bottom margins, 49 + 4 = 53 pixels.
                if(control.Visible) height += control.Height + control.Margin.Vertical;
            }
            return height;
        }

        #endregion Layout management

        #region Default component model implementation

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.components = new System.ComponentModel.Container();
            this.m_flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_innerPanel = new System.Windows.Forms.Panel();
            this.m_radioButtonDown = new System.Windows.Forms.RadioButton();
            this.m_radioButtonUp = new System.Windows.Forms.RadioButton();
            this.m_outerPanel = new System.Windows.Forms.Panel();
            this.m_innerPanel.SuspendLayout();
            this.m_outerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_flowLayoutPanel
            // 
            this.m_flowLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_flowLayoutPanel.AutoSize = true;
            this.m_flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_flowLayoutPanel.Location = new System.Drawing.Point(0, -101);
            this.m_flowLayoutPanel.Name = "m_flowLayoutPanel";
            this.m_flowLayoutPanel.Size = new System.Drawing.Size(0, 0);
            this.m_flowLayoutPanel.TabIndex = 0;
            this.m_flowLayoutPanel.WrapContents = false;
            // 
            // m_innerPanel
            // 
            this.m_innerPanel.AutoSize = true;
            this.m_innerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_innerPanel.Controls.Add(this.m_flowLayoutPanel);
            this.m_innerPanel.Location = new System.Drawing.Point(0, 0);
            this.m_innerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_innerPanel.Name = "m_innerPanel";
            this.m_innerPanel.Size = new System.Drawing.Size(0, 0);
            this.m_innerPanel.TabIndex = 1;
            // 
            // m_radioButtonDown
            // 
            this.m_radioButtonDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_radioButtonDown.Appearance = System.Windows.Forms.Appearance.Button;
            this.m_radioButtonDown.FlatAppearance.BorderSize = 0;
            this.m_radioButtonDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_radioButtonDown.Image = global::Aphelion4.Properties.Resources.activity_down;
            this.m_radioButtonDown.Location = new System.Drawing.Point(1, 288);
            this.m_radioButtonDown.Name = "m_radioButtonDown";
            this.m_radioButtonDown.Size = new System.Drawing.Size(49, 12);
            this.m_radioButtonDown.TabIndex = 2;
            this.m_radioButtonDown.UseVisualStyleBackColor = true;
            this.m_radioButtonDown.Click += new System.EventHandler(this.OnRadioButtonDownClick);
            // 
            // m_radioButtonUp
            // 
            this.m_radioButtonUp.Appearance = System.Windows.Forms.Appearance.Button;
            this.m_radioButtonUp.FlatAppearance.BorderSize = 0;
            this.m_radioButtonUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_radioButtonUp.Image = global::Aphelion4.Properties.Resources.activity_up;
            this.m_radioButtonUp.Location = new System.Drawing.Point(1, 0);
            this.m_radioButtonUp.Name = "m_radioButtonUp";
            this.m_radioButtonUp.Size = new System.Drawing.Size(49, 12);
            this.m_radioButtonUp.TabIndex = 3;
            this.m_radioButtonUp.UseVisualStyleBackColor = true;
            this.m_radioButtonUp.Click += new System.EventHandler(this.OnRadioButtonUpClick);
            // 
            // m_outerPanel
            // 
            this.m_outerPanel.Controls.Add(this.m_innerPanel);
            this.m_outerPanel.Location = new System.Drawing.Point(0, 0);
            this.m_outerPanel.Name = "m_outerPanel";
            this.m_outerPanel.Size = new System.Drawing.Size(53, 282);
            this.m_outerPanel.TabIndex = 4;
            // 
            // ActivityToolboxView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_radioButtonUp);
            this.Controls.Add(this.m_radioButtonDown);
            this.Controls.Add(this.m_outerPanel);
            this.Name = "ActivityToolboxView";
            this.Size = new System.Drawing.Size(53, 300);
            this.m_innerPanel.ResumeLayout(false);
            this.m_innerPanel.PerformLayout();
            this.m_outerPanel.ResumeLayout(false);
            this.m_outerPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Required designer property.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel m_flowLayoutPanel;
        private System.Windows.Forms.ToolTip m_toolTip;
        private System.Windows.Forms.Panel m_innerPanel;
        private System.Windows.Forms.RadioButton m_radioButtonDown;
        private System.Windows.Forms.RadioButton m_radioButtonUp;
        private System.Windows.Forms.Panel m_outerPanel;

        #endregion Default component model implementation
    }
}
