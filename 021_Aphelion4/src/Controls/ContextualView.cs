/*
 * Hosts child views inside one fill-docked inner control and forwards drag-over and drop events to
 * DragDropHelper after the base handling; AllowDrop is turned on in InitializeComponent, so drops
 * reach these overrides.
 */
using System.Windows.Forms;
using Jaltevio.Windows;

namespace Aphelion4.Controls
{
	public class ContextualView : UserControl
	{
		/// <summary>
		/// Inner container; Add, Remove and Clear act on its children, not on this control's own
		/// Controls collection.
		/// </summary>
		private Control m_ctl = new Control();

		public ContextualView()
		{
			InitializeComponent();

			m_ctl.Dock = DockStyle.Fill;
			this.Controls.Add(m_ctl);
		}

		#region Drag'n'Drop
		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			DragDropHelper.OnDragOver(this, e);
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);

			DragDropHelper.OnDragDrop(this, e);
		}
		#endregion Drag'n'Drop

		public void Add(Control control)
		{
			// Every added control is forced to fill the inner container.
			control.Dock = DockStyle.Fill;
			GetControls().Add(control);
		}

		public void Remove(Control control)
		{
			GetControls().Remove(control);
		}

		public void Clear()
		{
			GetControls().Clear();
		}

		private Control.ControlCollection GetControls()
		{
			return m_ctl.Controls;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ContextualView
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ContextualView";
			this.Size = new System.Drawing.Size(311, 327);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
