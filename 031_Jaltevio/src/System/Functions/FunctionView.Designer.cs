namespace Jaltevio.System.Functions
{
   partial class FunctionView
   {
      private global::System.ComponentModel.IContainer components = null;

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      private void InitializeComponent()
      {
         this.components = new global::System.ComponentModel.Container();
         global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FunctionView));
         this.m_splitContainer = new global::System.Windows.Forms.SplitContainer();
         this.m_listBoxOverloads = new global::System.Windows.Forms.ListBox();
         this.m_toolStrip = new global::System.Windows.Forms.ToolStrip();
         this.m_toolStripButtonRecentlyUsedMethods = new global::System.Windows.Forms.ToolStripButton();
         this.m_toolStripButtonHelp = new global::System.Windows.Forms.ToolStripButton();
         this.m_comboBoxFunctionName = new Jaltevio.Windows.SmartComboBox();
         this.m_labelFunctionName = new global::System.Windows.Forms.Label();
         this.m_tableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
         this.m_buttonInvoke = new global::System.Windows.Forms.Button();
         this.m_toolTip = new global::System.Windows.Forms.ToolTip(this.components);
         this.m_splitContainer.Panel1.SuspendLayout();
         this.m_splitContainer.Panel2.SuspendLayout();
         this.m_splitContainer.SuspendLayout();
         this.m_toolStrip.SuspendLayout();
         this.SuspendLayout();
         // 
         // m_splitContainer
         // 
         resources.ApplyResources(this.m_splitContainer, "m_splitContainer");
         this.m_splitContainer.Name = "m_splitContainer";
         // 
         // m_splitContainer.Panel1
         // 
         this.m_splitContainer.Panel1.Controls.Add(this.m_listBoxOverloads);
         this.m_splitContainer.Panel1.Controls.Add(this.m_toolStrip);
         this.m_splitContainer.Panel1.Controls.Add(this.m_comboBoxFunctionName);
         this.m_splitContainer.Panel1.Controls.Add(this.m_labelFunctionName);
         // 
         // m_splitContainer.Panel2
         // 
         resources.ApplyResources(this.m_splitContainer.Panel2, "m_splitContainer.Panel2");
         this.m_splitContainer.Panel2.Controls.Add(this.m_tableLayoutPanel);
         // 
         // m_listBoxOverloads
         // 
         resources.ApplyResources(this.m_listBoxOverloads, "m_listBoxOverloads");
         this.m_listBoxOverloads.FormattingEnabled = true;
         this.m_listBoxOverloads.Name = "m_listBoxOverloads";
         this.m_listBoxOverloads.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.OnListBoxOverloadsMouseMove);
         this.m_listBoxOverloads.SelectedValueChanged += new global::System.EventHandler(this.OnListBoxOverloadsSelectedValueChanged);
         // 
         // m_toolStrip
         // 
         resources.ApplyResources(this.m_toolStrip, "m_toolStrip");
         this.m_toolStrip.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
         this.m_toolStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripButtonRecentlyUsedMethods,
            this.m_toolStripButtonHelp});
         this.m_toolStrip.Name = "m_toolStrip";
         this.m_toolStrip.RenderMode = global::System.Windows.Forms.ToolStripRenderMode.Professional;
         // 
         // m_toolStripButtonRecentlyUsedMethods
         // 
         this.m_toolStripButtonRecentlyUsedMethods.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.m_toolStripButtonRecentlyUsedMethods.Image = Jaltevio.Properties.Resources.RecentlyUsed;
         this.m_toolStripButtonRecentlyUsedMethods.Name = "m_toolStripButtonRecentlyUsedMethods";
         resources.ApplyResources(this.m_toolStripButtonRecentlyUsedMethods, "m_toolStripButtonRecentlyUsedMethods");
         // 
         // m_toolStripButtonHelp
         // 
         this.m_toolStripButtonHelp.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.m_toolStripButtonHelp.Image = Jaltevio.Properties.Resources.Help_16x16;
         resources.ApplyResources(this.m_toolStripButtonHelp, "m_toolStripButtonHelp");
         this.m_toolStripButtonHelp.Name = "m_toolStripButtonHelp";
         // 
         // m_comboBoxFunctionName
         // 
         resources.ApplyResources(this.m_comboBoxFunctionName, "m_comboBoxFunctionName");
         this.m_comboBoxFunctionName.CaseSensitive = false;
         this.m_comboBoxFunctionName.CheckOnClick = false;
         this.m_comboBoxFunctionName.DisplayMember = Jaltevio.Properties.Resources.ViewersView_ViewerTypeName_ComplexImageViewer;
         this.m_comboBoxFunctionName.DropDownMaximumHeight = 0;
         this.m_comboBoxFunctionName.DropDownMaximumWidth = 0;
         this.m_comboBoxFunctionName.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDown;
         this.m_comboBoxFunctionName.EmptySelectionText = Jaltevio.Properties.Resources.ViewersView_ViewerTypeName_ComplexImageViewer;
         this.m_comboBoxFunctionName.FilterMode = Jaltevio.Windows.SmartComboBox.FilterModeEnum.fmContains;
         this.m_comboBoxFunctionName.HasCheckBoxes = false;
         this.m_comboBoxFunctionName.HorizontalScrollbar = false;
         this.m_comboBoxFunctionName.Name = "m_comboBoxFunctionName";
         this.m_comboBoxFunctionName.Sorted = true;
         this.m_comboBoxFunctionName.UseWeakReferences = false;
         this.m_comboBoxFunctionName.SelectedValueChanged += new global::System.EventHandler(this.OnComboBoxFunctionNameSelectedValueChanged);
         // 
         // m_labelFunctionName
         // 
         resources.ApplyResources(this.m_labelFunctionName, "m_labelFunctionName");
         this.m_labelFunctionName.Name = "m_labelFunctionName";
         // 
         // m_tableLayoutPanel
         // 
         resources.ApplyResources(this.m_tableLayoutPanel, "m_tableLayoutPanel");
         this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
         // 
         // m_buttonInvoke
         // 
         resources.ApplyResources(this.m_buttonInvoke, "m_buttonInvoke");
         this.m_buttonInvoke.Image = Jaltevio.Properties.Resources.Run;
         this.m_buttonInvoke.Name = "m_buttonInvoke";
         this.m_buttonInvoke.UseVisualStyleBackColor = true;
         this.m_buttonInvoke.Click += new global::System.EventHandler(this.OnButtonInvokeClick);
         // 
         // FunctionView
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.m_buttonInvoke);
         this.Controls.Add(this.m_splitContainer);
         this.MinimumSize = new global::System.Drawing.Size(200, 150);
         this.Name = "FunctionView";
         this.m_splitContainer.Panel1.ResumeLayout(false);
         this.m_splitContainer.Panel1.PerformLayout();
         this.m_splitContainer.Panel2.ResumeLayout(false);
         this.m_splitContainer.Panel2.PerformLayout();
         this.m_splitContainer.ResumeLayout(false);
         this.m_toolStrip.ResumeLayout(false);
         this.m_toolStrip.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      private global::System.Windows.Forms.SplitContainer m_splitContainer;
      private Jaltevio.Windows.SmartComboBox m_comboBoxFunctionName;
      private global::System.Windows.Forms.Label m_labelFunctionName;
      private global::System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
      private global::System.Windows.Forms.Button m_buttonInvoke;
      private global::System.Windows.Forms.ToolStrip m_toolStrip;
      private global::System.Windows.Forms.ToolStripButton m_toolStripButtonHelp;
      private global::System.Windows.Forms.ToolStripButton m_toolStripButtonRecentlyUsedMethods;
      private global::System.Windows.Forms.ListBox m_listBoxOverloads;
      private global::System.Windows.Forms.ToolTip m_toolTip;
   }
}
