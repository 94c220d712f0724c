/*
 * Password prompt used before entering administrator mode. The dialog appears only when an
 * administrator password is configured, and it closes with OK only after the typed text equals
 * that password.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Jaltevio;


namespace Aphelion4.Administration
{
	public class LoginDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_labelPassword;
		private System.Windows.Forms.TextBox m_textBoxPassword;
		private System.Windows.Forms.Button m_buttonOK;
		private System.Windows.Forms.Button m_buttonCancel;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LoginDialog()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		//***********************************************************
		// Methods
		//***********************************************************

		public new DialogResult ShowDialog(IWin32Window owner)
		{
			// With a null or empty configured password, the dialog is skipped and OK is returned
			// at once. This method hides Form.ShowDialog, so it runs only when called through a
			// LoginDialog reference, as the Logged setter does.
			if (String.IsNullOrEmpty(Application.Settings.Identification.AdministratorPassword))
				return DialogResult.OK;
			else
				return base.ShowDialog (owner);
		}

		//***********************************************************
		// Event handling
		//***********************************************************

		private void OnOK(object sender, EventArgs e)
		{
			// A mismatch reports an error through the exception handler, clears and refocuses the
			// box, and leaves the dialog open for another try.
			if (m_textBoxPassword.Text != Application.Settings.Identification.AdministratorPassword)
			{
				Library.ExceptionHandler.HandleException(new Exception("The pasword is incorrect".LocalizedString()));
				m_textBoxPassword.Text = "";
				m_textBoxPassword.Focus();
				return;
			}
			
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void OnTextBoxPasswordKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in the password box acts like the OK button; OnOK does not use its arguments,
			// so null is passed.
			if (e.KeyChar == '\r')
			{
				OnOK(null, null);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginDialog));
			this.m_labelPassword = new Label();
			this.m_textBoxPassword = new TextBox();
			this.m_buttonOK = new Button();
			this.m_buttonCancel = new Button();
	
			this.SuspendLayout();
	
			resources.ApplyResources(this.m_labelPassword, "m_labelPassword");
			this.m_labelPassword.Name = "m_labelPassword";
	
			resources.ApplyResources(this.m_textBoxPassword, "m_textBoxPassword");
			this.m_textBoxPassword.Name = "m_textBoxPassword";
			this.m_textBoxPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnTextBoxPasswordKeyPress);
	
			resources.ApplyResources(this.m_buttonOK, "m_buttonOK");
			this.m_buttonOK.Name = "m_buttonOK";
			this.m_buttonOK.UseVisualStyleBackColor = true;
			this.m_buttonOK.Click += new System.EventHandler(this.OnOK);
	
			this.m_buttonCancel.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.UseVisualStyleBackColor = true;
	
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.m_buttonCancel;
			this.Controls.Add(this.m_buttonCancel);
			this.Controls.Add(this.m_buttonOK);
			this.Controls.Add(this.m_textBoxPassword);
			this.Controls.Add(this.m_labelPassword);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "LoginDialog";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion		
	}
}
