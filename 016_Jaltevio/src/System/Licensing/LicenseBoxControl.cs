/*
 * A WinForms user control that shows the license code from Library.License, an expiration value
 * and a status label built from LicenseInfo or from a stored license exception.
 * DisplayCurrentLicense rebuilds all of these, and it runs at construction, when
 * CurrentLicenseException is set and after an update. The update button opens RegisterForm with
 * the AllowRestart setting. If the license text changed, it clears the stored exception,
 * redisplays and raises LicenseChanged with the form's RestartNeeded flag. The link copies the
 * shown code to the clipboard.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Jaltevio.System.Licensing
{
	using Exception = global::System.Exception;
	using Clipboard = global::System.Windows.Forms.Clipboard;

	public class LicenseBoxControl : UserControl
	{
		private Exception m_currentLicenseException;

		private global::System.Windows.Forms.Label labelExpirationDateValue;
		private bool m_allowRestart;
		private LicenseBoxControl.LicenseChangedHandler licenseChangedHandler;
		private global::System.Windows.Forms.TextBox licenseTextBox;
		private global::System.Windows.Forms.Label label4;
		private global::System.Windows.Forms.Button buttonUpdateLicense;
		private global::System.Windows.Forms.Label labelUsageRestriction;
		private global::System.Windows.Forms.LinkLabel linkLabelCopyToClipboard;
		private global::System.Windows.Forms.Label labelExpirationDate;
		private Container components;

		public delegate void LicenseChangedHandler(object sender, [MarshalAs(UnmanagedType.U1)] bool restartNeeded);

		public LicenseBoxControl()
		{
			m_allowRestart = true;
			// If InitializeComponent or DisplayCurrentLicense throws, the flag stays false, so the
			// finally block disposes the partly built control before the exception propagates.
			bool hasCompleted = false;
			try
			{
				this.InitializeComponent();
				this.DisplayCurrentLicense();
				hasCompleted = true;
			}
			finally
			{
				if (!hasCompleted)
				{
					base.Dispose(true);
				}
			}
		}

		public Exception CurrentLicenseException
		{
			get
			{
				return this.m_currentLicenseException;
			}
			set
			{
				this.m_currentLicenseException = value;
				// The view is redrawn at once, so a non-null exception switches the status to red
				// invalid-license text, and null restores the normal status.
				this.DisplayCurrentLicense();
				
			}
		}

		public event LicenseBoxControl.LicenseChangedHandler LicenseChanged
		{
			// Synchronized accessors lock on the instance, so concurrent add and remove calls
			// cannot lose a handler in the combine and assign.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.licenseChangedHandler = (LicenseBoxControl.LicenseChangedHandler)Delegate.Combine(this.licenseChangedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.licenseChangedHandler = (LicenseBoxControl.LicenseChangedHandler)Delegate.Remove(this.licenseChangedHandler, value);
			}
		}

		[SpecialName]
		protected void raise_LicenseChanged(object value0, [MarshalAs(UnmanagedType.U1)] bool value1)
		{
			// Reading the field into a local first means a handler removed after the null check
			// cannot lead to invoking null.
			LicenseBoxControl.LicenseChangedHandler handler = this.licenseChangedHandler;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}

		public bool AllowRestart
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_allowRestart;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.m_allowRestart = value;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeComponents();
					// The return still runs the finally, so the base class is disposed after the
					// components, even if DisposeComponents throws.
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}

		private void DisposeComponents()
		{
			Container container = this.components;
			if (container != null)
			{
				container.Dispose();
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(LicenseBoxControl));
			this.licenseTextBox = new global::System.Windows.Forms.TextBox();
			this.label4 = new global::System.Windows.Forms.Label();
			this.buttonUpdateLicense = new global::System.Windows.Forms.Button();
			this.labelUsageRestriction = new global::System.Windows.Forms.Label();
			this.linkLabelCopyToClipboard = new global::System.Windows.Forms.LinkLabel();
			this.labelExpirationDate = new global::System.Windows.Forms.Label();
			this.labelExpirationDateValue = new global::System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// licenseTextBox
			// 
			resources.ApplyResources(this.licenseTextBox, "licenseTextBox");
			this.licenseTextBox.Name = "licenseTextBox";
			this.licenseTextBox.ReadOnly = true;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// buttonUpdateLicense
			// 
			resources.ApplyResources(this.buttonUpdateLicense, "buttonUpdateLicense");
			this.buttonUpdateLicense.BackColor = global::System.Drawing.SystemColors.Control;
			this.buttonUpdateLicense.Name = "buttonUpdateLicense";
			this.buttonUpdateLicense.UseVisualStyleBackColor = false;
			this.buttonUpdateLicense.Click += new global::System.EventHandler(this.buttonUpdateLicense_Click);
			// 
			// labelUsageRestriction
			// 
			resources.ApplyResources(this.labelUsageRestriction, "labelUsageRestriction");
			this.labelUsageRestriction.Name = "labelUsageRestriction";
			// 
			// linkLabelCopyToClipboard
			// 
			resources.ApplyResources(this.linkLabelCopyToClipboard, "linkLabelCopyToClipboard");
			this.linkLabelCopyToClipboard.Name = "linkLabelCopyToClipboard";
			this.linkLabelCopyToClipboard.TabStop = true;
			this.linkLabelCopyToClipboard.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCopyToClipboard_LinkClicked);
		
			// 
			// labelExpirationDate
			// 
			resources.ApplyResources(this.labelExpirationDate, "labelExpirationDate");
			this.labelExpirationDate.Name = "labelExpirationDate";
			// 
			// labelExpirationDateValue
			// 
			resources.ApplyResources(this.labelExpirationDateValue, "labelExpirationDateValue");
			this.labelExpirationDateValue.Name = "labelExpirationDateValue";
			// 
			// LicenseBoxControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelExpirationDateValue);
			this.Controls.Add(this.buttonUpdateLicense);
			this.Controls.Add(this.labelUsageRestriction);
			this.Controls.Add(this.linkLabelCopyToClipboard);
	
			this.Controls.Add(this.labelExpirationDate);
			this.Controls.Add(this.licenseTextBox);
			this.Controls.Add(this.label4);
			this.Name = "LicenseBoxControl";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void linkLabelCopyToClipboard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Clipboard.SetText(this.licenseTextBox.Text);
			MessageBox.Show(Library.LocalizedString("Licensing.License Code was copied to Clipboard"), Library.LocalizedString("Licensing.License"),
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void buttonUpdateLicense_Click(object sender, EventArgs e)
		{
			RegisterForm f = new RegisterForm();
			f.AllowRestart = this.m_allowRestart;
			// The comparison is against the text still on screen, so an OK that leaves the license
			// unchanged raises no event and keeps any shown error.
			if ((f.ShowDialog() == DialogResult.OK) && (!String.Equals(Library.License, licenseTextBox.Text)))
			{
				// The old exception is cleared before the redisplay, so the new license shows its
				// normal status rather than the stale error.
				m_currentLicenseException = null;
				DisplayCurrentLicense();
				raise_LicenseChanged(this, f.RestartNeeded);
			}
		}


		private void DisplayCurrentLicense()
		{
			licenseTextBox.Text = Library.License;

			// The label is reset on every call because later steps append with +=, and without the
			// reset, text from earlier calls would pile up.
			labelUsageRestriction.Visible = false;
			labelUsageRestriction.Text = "";
			labelUsageRestriction.ForeColor = SystemColors.ControlText;

			labelExpirationDateValue.Text = "";

			// A stored exception takes precedence: no evaluation or restriction notes are added,
			// and the expiration value stays empty.
			if (m_currentLicenseException != null)
			{
				labelUsageRestriction.ForeColor = Color.Red;
				labelUsageRestriction.Text += Library.LocalizedString("License.Invalid license!") + "\n";
				// When the library supplies an exception handler, it formats the message;
				// otherwise the raw Message is shown.
				if (Library.ExceptionHandler != null)
				{
					labelUsageRestriction.Text += Library.ExceptionHandler.GetExceptionMessage(m_currentLicenseException) + "\n";
				}
				else
				{
					labelUsageRestriction.Text += m_currentLicenseException.Message + "\n";
				}
			}
			else
			{
				LicenseInfo.GetUsageRestrictionType();

				if (LicenseInfo.IsEvaluationLicense())
				{
					labelUsageRestriction.Text += Library.LocalizedString("License.EVALUATION") + "\n";
				}

				if (LicenseInfo.IsTimeLimitedLicense())
				{				
					DateTime expirationDate = LicenseInfo.GetValidityMaxDate();
					// "d" is the current culture's short date pattern.
					labelExpirationDateValue.Text = expirationDate.ToString("d");
				}
				else
				{
					labelExpirationDateValue.Text = Library.LocalizedString("License.(unlimited)");
				}



				if (LicenseInfo.IsRestrictedUseLicense())
				{
					string restrictionMessage = LicenseInfo.GetUsageRestrictionLocalizedMessage();
					labelUsageRestriction.Text += restrictionMessage;
				}
			}

			// The label is shown only if some text was appended, so a valid license that is
			// neither evaluation nor restricted leaves it hidden.
			if (!String.IsNullOrEmpty(labelUsageRestriction.Text))
			{
				labelUsageRestriction.Visible = true;
			}
		}

	


        
    }
}
