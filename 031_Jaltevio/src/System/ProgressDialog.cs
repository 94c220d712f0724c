/*
 * A borderless modal form that follows the global ProgressContext. When CurrentProgressContext
 * becomes a context with no Parent, the dialog subscribes to its Progress event and shows itself;
 * when it becomes null, the dialog hides, and contexts with a Parent leave the binding as it is.
 * Opacity stays 0 until the estimated remaining time reaches MinimumVisibilityDuration, and each
 * report pumps messages so the bar repaints and Cancel can be clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.System
{
	public class ProgressDialog : Form
	{
		#region private stuff

		private IProgressContext m_progressContext;
		/// <summary>
		/// Compared against the remaining-time estimate in OnProgress; zero or less makes the
		/// dialog opaque from the start.
		/// </summary>
		private int m_minimumVisibilityDuration = 500;
		private global::System.ComponentModel.IContainer components = null;

		private ProgressBar m_progressBar;
		private Button m_buttonCancel;
		private Label m_labelTitle;

		#endregion

		public string Title
		{
			get
			{
				return m_labelTitle.Text;
			}
			set
			{
				m_labelTitle.Text = value;
			}
		}

		public int MinimumVisibilityDuration
		{
			get
			{
				return m_minimumVisibilityDuration;
			}
			set
			{
				m_minimumVisibilityDuration = value;
			}
		}

		public ProgressDialog()
		{
			InitializeComponent();

			m_progressBar.Value = 100;

			Jaltevio.System.ProgressContext.PropertyChanged += OnProgressContextPropertyChanged;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing (e);

			// Every close request is cancelled, so the dialog leaves the screen only through Hide
			// in the ProgressContext setter.
			e.Cancel = true;
		}

		global::System.Windows.Forms.DialogResult ShowDialog()
		{
			// ShowDialog runs a modal loop until the form is hidden; the title is reset afterwards
			// for the next showing.
			global::System.Windows.Forms.DialogResult result = (Owner == null) ? base.ShowDialog() : base.ShowDialog(Owner);

			Title = Library.LocalizedString("ProgressDialog.ds.Processing...");

			return result;
		}

		private IProgressContext ProgressContext
		{
			get
			{
				return m_progressContext;
			}
			set
			{
				// Reassigning the same context is ignored so Progress is not subscribed twice.
				if (value == m_progressContext)
					return;

				if (m_progressContext != null)
				{
					m_progressContext.Progress -= OnProgress;
				}

				m_progressContext = value;

				if (m_progressContext != null)
				{
					m_progressContext.Progress += OnProgress;

					m_progressBar.Maximum = 10000;
					// Cancel stays disabled until the first progress report arrives.
					m_buttonCancel.Enabled = false;

					Opacity = (m_minimumVisibilityDuration > 0) ? 0 : 1;

					// The setter returns only after the dialog is hidden.
					ShowDialog();
				}
				else
				{
					Hide();
				}
			}
		}

		void OnProgressContextPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentProgressContext")
			{
				if (Jaltevio.System.ProgressContext.CurrentProgressContext == null)
				{
					ProgressContext = null;
				}
				else if (Jaltevio.System.ProgressContext.CurrentProgressContext.Parent == null)
				{
					ProgressContext = Jaltevio.System.ProgressContext.CurrentProgressContext;
				}
			}
		}

		private void OnProgress(object sender, EventArgs e)
		{
			double progress = m_progressContext.Value;
			m_buttonCancel.Enabled = true;

			if (progress > 0)
			{
				// Remaining time is Elapsed × (Maximum − progress) / progress: Elapsed 200,
				// Maximum 1 and progress 0.25 give 600, which is at least the default 500 and
				// makes the form opaque.
				long remainingTime = (int)(m_progressContext.Elapsed*((m_progressContext.Maximum - progress)/progress));

				if (remainingTime >= m_minimumVisibilityDuration)
				{
					Opacity = 1;
				}
				else
				{
					Opacity = 0;
				}
			}

			if (progress > 0)
				m_progressBar.Maximum = (int)global::System.Math.Min(int.MaxValue / 2, m_progressBar.Value/progress);

			Application.DoEvents();
		}

		private void OnButtonCancelClick(object sender, EventArgs e)
		{
			// Cancel is enabled only after a report, so a context is bound when this runs.
			m_progressContext.Cancelled = true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressDialog));
			this.m_progressBar = new ProgressBar();
			this.m_buttonCancel = new Button();
			this.m_labelTitle = new Label();
			this.SuspendLayout();
			// 
			// m_progressBar
			// 
			resources.ApplyResources(this.m_progressBar, "m_progressBar");
			this.m_progressBar.Name = "m_progressBar";
			// 
			// m_buttonCancel
			// 
			resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.UseVisualStyleBackColor = true;
			this.m_buttonCancel.Click += new EventHandler(this.OnButtonCancelClick);
			// 
			// m_labelTitle
			// 
			resources.ApplyResources(this.m_labelTitle, "m_labelTitle");
			this.m_labelTitle.Name = "m_labelTitle";
			// 
			// ProgressDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Window;
			this.Controls.Add(this.m_labelTitle);
			this.Controls.Add(this.m_buttonCancel);
			this.Controls.Add(this.m_progressBar);
			this.Cursor = Cursors.WaitCursor;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "ProgressDialog";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
