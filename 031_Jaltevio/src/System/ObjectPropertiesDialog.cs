/*
 * Hosts an ObjectPropertiesView in a topmost dialog with OK, Cancel and Apply buttons. OK and
 * Apply are handed to the view, which applies page changes and enables Apply when a page reports a
 * modification.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Jaltevio.UI.One;

namespace Jaltevio.System
{
	public class ObjectPropertiesDialog : Form
	{
		#region Properties
		public object SelectedObject
		{
			set
			{
				m_objectPropertiesView.SelectedObject=value;
			}
		}
		#endregion
		
		#region ObjectPropertiesDialog(Constructor)
		public ObjectPropertiesDialog()
		{
			InitializeComponent();
			TopMost=true;
			m_objectPropertiesView=new ObjectPropertiesView();
			m_objectPropertiesView.Dock=DockStyle.Fill;
			// The view hooks these buttons' Click events; Apply starts disabled in the designer,
			// and only the view enables it.
			m_objectPropertiesView.ButtonApply=m_buttonApply;
			m_objectPropertiesView.ButtonOK=m_buttonOK;
			m_splitContainer.Panel1.Controls.Add(m_objectPropertiesView);
		}
		#endregion
		
		#region Overrides
		/// <summary>
		/// Clearing the selected object makes the view unhook and dispose its page controls as the
		/// dialog closes.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			SelectedObject=null;
		}

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose( disposing );
      }
		#endregion

      #region Windows Form Designer generated code
      private void InitializeComponent()
      {
			this.m_buttonOK = new global::System.Windows.Forms.Button();
			this.m_buttonCancel = new global::System.Windows.Forms.Button();
			this.m_buttonApply = new global::System.Windows.Forms.Button();
			this.m_splitContainer = new global::System.Windows.Forms.SplitContainer();
			this.m_splitContainer.Panel2.SuspendLayout();
			this.m_splitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_buttonOK
			// 
			this.m_buttonOK.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_buttonOK.DialogResult = global::System.Windows.Forms.DialogResult.OK;
			this.m_buttonOK.Location = new global::System.Drawing.Point(220, 5);
			this.m_buttonOK.Name = "m_buttonOK";
			this.m_buttonOK.Size = new global::System.Drawing.Size(75, 23);
			this.m_buttonOK.TabIndex = 0;
			this.m_buttonOK.Text = "OK";
			this.m_buttonOK.UseVisualStyleBackColor = true;
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_buttonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Location = new global::System.Drawing.Point(301, 5);
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.Size = new global::System.Drawing.Size(75, 23);
			this.m_buttonCancel.TabIndex = 1;
			this.m_buttonCancel.Text = "Cancel";
			this.m_buttonCancel.UseVisualStyleBackColor = true;
			// 
			// m_buttonApply
			// 
			this.m_buttonApply.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_buttonApply.Enabled = false;
			this.m_buttonApply.Location = new global::System.Drawing.Point(382, 5);
			this.m_buttonApply.Name = "m_buttonApply";
			this.m_buttonApply.Size = new global::System.Drawing.Size(75, 23);
			this.m_buttonApply.TabIndex = 2;
			this.m_buttonApply.Text = "Apply";
			this.m_buttonApply.UseVisualStyleBackColor = true;
			// 
			// m_splitContainer
			// 
			this.m_splitContainer.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_splitContainer.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel2;
			this.m_splitContainer.IsSplitterFixed = true;
			this.m_splitContainer.Location = new global::System.Drawing.Point(0, 0);
			this.m_splitContainer.Name = "m_splitContainer";
			this.m_splitContainer.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
			// 
			// m_splitContainer.Panel2
			// 
			this.m_splitContainer.Panel2.Controls.Add(this.m_buttonCancel);
			this.m_splitContainer.Panel2.Controls.Add(this.m_buttonApply);
			this.m_splitContainer.Panel2.Controls.Add(this.m_buttonOK);
			this.m_splitContainer.Size = new global::System.Drawing.Size(467, 376);
			this.m_splitContainer.SplitterDistance = 337;
			this.m_splitContainer.TabIndex = 3;
			this.m_splitContainer.TabStop = false;
			// 
			// ObjectPropertiesDialog
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size(467, 376);
			this.Controls.Add(this.m_splitContainer);
			this.CancelButton = this.m_buttonCancel;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ObjectPropertiesDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.m_splitContainer.Panel2.ResumeLayout(false);
			this.m_splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);

      }
      #endregion
      private Jaltevio.System.ObjectPropertiesView m_objectPropertiesView;
      private Button m_buttonOK;
      private Button m_buttonCancel;
      private Button m_buttonApply;
      private global::System.Windows.Forms.SplitContainer m_splitContainer;
      private global::System.ComponentModel.IContainer components = null;
   }
}
