/*
 * Shows a dialog with one tab of checkable measurements for shapes (tab 0) and one tab per project
 * image (tabs 1 to ImageCount). Each item starts checked when the project already lists that
 * measurement name for the tab's index. The tabs are rebuilt on load only when the dirty flag is
 * set or there are no tabs yet. The flag is set again when the application reports a "Project"
 * property change. After the dialog closes, callers read the checked names for each tab with
 * SelectedMeasurements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jaltevio.System;
using Jaltevio.Measurements;

namespace Jaltevio.ClassifierBuilder
{
  internal partial class MeasurementsDialog : Form
  {
    private Jaltevio.Measurements.IMeasurer m_measurer;
    private Button m_buttonCancel;
    private Button m_buttonOK;
    private GroupBox m_groupBoxOptions;
    private Jaltevio.System.ExtendedPropertiesView m_propertiesView;
    private Label m_labelProperty;
    private Label m_labelValue;
    private TabControl m_tabControlMeasurements;
    /// <summary>
    /// Starts true so the first load builds the tabs. It is cleared after each rebuild and set
    /// again when the project changes.
    /// </summary>
    private bool m_dirty = true;
    private SplitContainer splitContainer1;

    internal MeasurementsDialog()
    {
      InitializeComponent();
      Helper.SetHelp(this, "Help.ds.Documents/selectmeasurements.htm");
      this.Icon = global::System.Drawing.Icon.FromHandle(Jaltevio.ClassifierBuilder.Properties.Resources.SelectMeasurements.GetHicon());
      // Subscribing to application-wide property changes lets a project switch mark the tabs for
      // rebuild before the next load.
      Application.PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnApplicationPropertyChanged);
    }

    /// <summary>
    /// Index 0 is the shape tab and index i is image i-1. This relies on the tab's first control
    /// being the CheckedListBox added in OnLoad, with every item an IMeasurement. Names come back
    /// in list order.
    /// </summary>
    internal Jaltevio.System.LIStringCollection SelectedMeasurements(int index)
    {
      CheckedListBox clb = m_tabControlMeasurements.TabPages[index].Controls[0] as CheckedListBox;
      Jaltevio.System.LIStringCollection lisc = new Jaltevio.System.LIStringCollection();

      for (int i = 0; i < clb.Items.Count; i++)
      {
        if (clb.GetItemChecked(i))
        {
          lisc.Add((clb.Items[i] as Jaltevio.Measurements.IMeasurement).Name);
        }
      }

      return lisc;
    }

    global::System.ComponentModel.IContainer components = null;


    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // With no project, the tab count stays 0, so the next load tries again even though the dirty
      // flag was cleared.
      if (m_dirty || m_tabControlMeasurements.TabPages.Count == 0)
      {
        m_tabControlMeasurements.TabPages.Clear();

        if (Application.Project != null)
        {
          // the first one is for shape measurements
          for (int i = 0; i < Application.Project.ImageCount + 1; i++)
          {
            // the Checked List Box
            CheckedListBox clb = new CheckedListBox();
            clb.CheckOnClick = true;
            clb.Dock = DockStyle.Fill;
            clb.SelectedIndexChanged += new EventHandler(OnCheckedListBoxSelectedIndexChanged);

            // The tab index matches the index passed to Project.Measurements. With two images, i
            // runs 0 to 2, giving tab "Shape" and then tabs named ImageNames[0] and ImageNames[1].
            if (i == 0)
            {
              m_tabControlMeasurements.TabPages.Add("Shape");

              foreach (Jaltevio.Measurements.IMeasurement im in Application.AvailableShapeMeasurements)
              {
                clb.Items.Add(im, Application.Project.Measurements(i).Contains(im.Name));
              }
            }
            else
            {
              m_tabControlMeasurements.TabPages.Add(Application.Project.ImageNames[i - 1]);

              foreach (Jaltevio.Measurements.IMeasurement im in Application.AvailableImageMeasurements)
              {
                clb.Items.Add(im, Application.Project.Measurements(i).Contains(im.Name));
              }
            }

            // The list becomes the just-added tab's first control, which SelectedMeasurements
            // depends on.
            m_tabControlMeasurements.TabPages[m_tabControlMeasurements.TabPages.Count - 1].Controls.Add(clb);
          }
        }

        m_dirty = false;
      }
    }

    private void OnApplicationPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Project")
      {
        m_dirty = true;
      }
    }

    private void OnCheckedListBoxSelectedIndexChanged(object sender, EventArgs e)
    {
      CheckedListBox clb = sender as CheckedListBox;

      // SelectedItem is null when nothing is selected, and then the current Measurer is kept.
      Jaltevio.Measurements.IMeasurement im = clb.SelectedItem as Jaltevio.Measurements.IMeasurement;
      if (im != null)
      {
        Measurer = im.Measurer;
      }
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
    private void InitializeComponent()
    {
      global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(MeasurementsDialog));
      this.m_buttonCancel = new global::System.Windows.Forms.Button();
      this.m_buttonOK = new global::System.Windows.Forms.Button();
      this.m_groupBoxOptions = new global::System.Windows.Forms.GroupBox();
      this.m_propertiesView = new Jaltevio.System.ExtendedPropertiesView();
      this.m_labelProperty = new global::System.Windows.Forms.Label();
      this.m_labelValue = new global::System.Windows.Forms.Label();
      this.m_tabControlMeasurements = new global::System.Windows.Forms.TabControl();
      this.splitContainer1 = new global::System.Windows.Forms.SplitContainer();
      ((global::System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_buttonCancel
      // 
      resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
      this.m_buttonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
      this.m_buttonCancel.Name = "m_buttonCancel";
      this.m_buttonCancel.UseVisualStyleBackColor = true;
      // 
      // m_buttonOK
      // 
      resources.ApplyResources(this.m_buttonOK, "m_buttonOK");
      this.m_buttonOK.DialogResult = global::System.Windows.Forms.DialogResult.OK;
      this.m_buttonOK.Name = "m_buttonOK";
      this.m_buttonOK.UseVisualStyleBackColor = true;
      // 
      // m_groupBoxOptions
      // 
      resources.ApplyResources(this.m_groupBoxOptions, "m_groupBoxOptions");
      this.m_groupBoxOptions.Controls.Add(this.m_propertiesView);
      this.m_groupBoxOptions.Name = "m_groupBoxOptions";
      this.m_groupBoxOptions.TabStop = false;
      // 
      // m_propertiesView
      // 
      resources.ApplyResources(this.m_propertiesView, "m_propertiesView");
      this.m_propertiesView.Name = "m_propertiesView";
      // 
      // m_labelProperty
      // 
      resources.ApplyResources(this.m_labelProperty, "m_labelProperty");
      this.m_labelProperty.Name = "m_labelProperty";
      // 
      // m_labelValue
      // 
      resources.ApplyResources(this.m_labelValue, "m_labelValue");
      this.m_labelValue.Name = "m_labelValue";
      // 
      // m_tabControlMeasurements
      // 
      resources.ApplyResources(this.m_tabControlMeasurements, "m_tabControlMeasurements");
      this.m_tabControlMeasurements.Name = "m_tabControlMeasurements";
      this.m_tabControlMeasurements.SelectedIndex = 0;
      // 
      // splitContainer1
      // 
      resources.ApplyResources(this.splitContainer1, "splitContainer1");
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.m_tabControlMeasurements);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.m_groupBoxOptions);
      // 
      // MeasurementsDialog
      // 
      this.AcceptButton = this.m_buttonOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.m_buttonCancel;
      this.Controls.Add(this.splitContainer1);
      this.Controls.Add(this.m_buttonCancel);
      this.Controls.Add(this.m_buttonOK);
      this.Name = "MeasurementsDialog";
      this.ShowInTaskbar = false;
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      ((global::System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
