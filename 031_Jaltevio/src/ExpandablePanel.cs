/*
 * Folds its content down to a header strip holding a toggle button and a title label, and raises
 * one event after folding and another after unfolding. After construction, each added child
 * triggers a reorder that keeps the button and title in the first two slots and the frame in the
 * last, so Expand shows or hides exactly the children in between. The unfolded height is kept
 * across a collapse.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

using Jaltevio.System;
using Jaltevio.Properties;

namespace Jaltevio
{
	public class ExpandablePanel : Panel
	{
		/// <summary>
		/// Created on the first subscription; removing a handler before any was added does nothing.
		/// </summary>
		private WeakMulticastDelegate m_panelExpanded;
		public event EventHandler PanelExpanded
		{
			add
			{
				if (m_panelExpanded == null) m_panelExpanded = new WeakMulticastDelegate();
				m_panelExpanded.Add(value);
			}
			remove
			{
				if (m_panelExpanded != null) m_panelExpanded.Remove(value);
			}
		}

		private WeakMulticastDelegate m_panelShrinked;
		public event EventHandler PanelShrinked
		{
			add
			{
				if (m_panelShrinked == null) m_panelShrinked = new WeakMulticastDelegate();
				m_panelShrinked.Add(value);
			}
			remove
			{
				if (m_panelShrinked != null) m_panelShrinked.Remove(value);
			}
		}

		private GroupBox m_frame;
		private Button m_buttonExpand;
		private Label m_title;
		/// <summary>
		/// Starts empty but is only applied after a collapse has stored the real size, because the
		/// panel starts expanded and Expand(true) does nothing until then.
		/// </summary>
		private Size m_expandedSize;

		private bool m_expanded = true;
		/// <summary>
		/// Stays false while the constructor adds its own three children, so OnControlAdded leaves
		/// their order alone.
		/// </summary>
		private bool m_initialized = false;

		public ExpandablePanel()
			: base()
		{
			m_frame = new GroupBox();
			m_buttonExpand = new Button();
			m_title = new Label();

			this.SuspendLayout();
			m_frame.Dock = DockStyle.Fill;
			m_buttonExpand.Location = new Point(6, 0);
			m_buttonExpand.Size = new Size(16, 17);
			m_buttonExpand.TextImageRelation = TextImageRelation.Overlay;
			m_buttonExpand.TextAlign = ContentAlignment.BottomRight;
			m_buttonExpand.FlatStyle = FlatStyle.Flat;
			m_buttonExpand.FlatAppearance.BorderSize = 0;
			m_buttonExpand.Padding = new Padding(0);
			m_buttonExpand.Margin = new Padding(0);
			m_buttonExpand.Image = Resources.Option_Collapse;
			m_buttonExpand.UseVisualStyleBackColor = true;
			m_buttonExpand.Click += OnButtonExpandClick;

			m_title.Location = new Point(m_buttonExpand.Right + 10, 0);
			m_title.AutoSize = true;
			m_title.Text = "Title";

			this.Controls.Add(m_frame);
			this.Controls.Add(m_buttonExpand);
			this.Controls.Add(m_title);
			this.ResumeLayout(false);
			m_initialized = true;
		}

		public bool Expanded
		{
			get
			{
				return m_expanded;
			}
			set
			{
				Expand(value);
			}
		}

		[Localizable(true)]
		public string TitleText
		{
			get { return m_title.Text; }
			set { m_title.Text = value; }
		}

		public Label Title
		{
			get { return m_title; }
		}

		protected override void OnResize(EventArgs eventargs)
		{
			// Keeps the width in step but the stored height fixed, so the resize made by a
			// collapse does not overwrite the height to restore.
			m_expandedSize = new Size(this.Width, m_expandedSize.Height);
			base.OnResize(eventargs);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (m_initialized)
			{
				// Example with one added control X: frame, button, title, X becomes button, frame,
				// title, X, then frame, button, title, X, then button, title, X, frame.
				this.Controls.SetChildIndex(m_buttonExpand, 0);
				this.Controls.SetChildIndex(m_buttonExpand, 1);
				this.Controls.SetChildIndex(m_frame, this.Controls.Count - 1);
			}
		}

		public void Expand(bool expand)
		{
			// Returning on no change means the events fire only on a real toggle.
			if (expand == m_expanded) return;

			m_expanded = expand;

			if (!m_expanded)
			{
				m_expandedSize = this.Size;
				// The header height is the button's 17 plus 4, giving 21.
				this.Size = new Size(this.Width, m_buttonExpand.Height + 4);
				m_buttonExpand.Image = Resources.Option_Expand;
				for (int i = 2; i < this.Controls.Count - 1; i++)
				{
					this.Controls[i].Visible = false;
				}
				if (m_panelShrinked != null) m_panelShrinked.Invoke(this, EventArgs.Empty);
			}
			else
			{
				this.Size = m_expandedSize;
				m_buttonExpand.Image = Resources.Option_Collapse;
				for (int i = 2; i < this.Controls.Count - 1; i++)
				{
					this.Controls[i].Visible = true;
				}
				if (m_panelExpanded != null) m_panelExpanded.Invoke(this, EventArgs.Empty);
			}
		}

		private void OnButtonExpandClick(object sender, EventArgs e)
		{
			Expand(!m_expanded);
		}
	}
}
