/*
 * Shows a password prompt that must succeed before administrator mode is entered. If no
 * administrator password is set, ShowDialog returns OK without opening the form. A wrong entry is
 * reported and cleared, and the form stays open. A match closes it with OK.
 */
using Jaltevio;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Aphelion4.Administration;

public class LoginDialog : Form
{
    private Label m_labelPassword;

    private TextBox m_textBoxPassword;

    private Button m_buttonOK;

    private Button m_buttonCancel;

    private IContainer components = null;

    public LoginDialog()
    {
        InitializeComponent();
    }

    public DialogResult ShowDialog(IWin32Window owner)
    {
        if (string.IsNullOrEmpty(Aphelion4.Application.Settings.Identification.AdministratorPassword))
        {
            return DialogResult.OK;
        }
        return base.ShowDialog(owner);
    }

    /// <summary>
    /// The Enter key also reaches this handler, with null arguments, which are never read.
    /// </summary>
    private void OnOK(object sender, EventArgs e)
    {
        if (m_textBoxPassword.Text != Aphelion4.Application.Settings.Identification.AdministratorPassword)
        {
            Library.ExceptionHandler.HandleException(new Exception(Library.LocalizedString("The pasword is incorrect")));
            m_textBoxPassword.Text = "";
            m_textBoxPassword.Focus();
        }
        else
        {
            base.DialogResult = DialogResult.OK;
            Close();
        }
    }

    private void OnTextBoxPasswordKeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            OnOK(null, null);
        }
    }

    protected override void Dispose(bool disposing)
    {
        // Only the designer components container is disposed here; the base form disposes the
        // controls.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginDialog));
        m_labelPassword = new Label();
        m_textBoxPassword = new TextBox();
        m_buttonOK = new Button();
        m_buttonCancel = new Button();
        SuspendLayout();
        resources.ApplyResources(m_labelPassword, "m_labelPassword");
        m_labelPassword.Name = "m_labelPassword";
        resources.ApplyResources(m_textBoxPassword, "m_textBoxPassword");
        m_textBoxPassword.Name = "m_textBoxPassword";
        m_textBoxPassword.KeyPress += OnTextBoxPasswordKeyPress;
        resources.ApplyResources(m_buttonOK, "m_buttonOK");
        m_buttonOK.Name = "m_buttonOK";
        m_buttonOK.UseVisualStyleBackColor = true;
        m_buttonOK.Click += OnOK;
        m_buttonCancel.DialogResult = DialogResult.Cancel;
        resources.ApplyResources(m_buttonCancel, "m_buttonCancel");
        m_buttonCancel.Name = "m_buttonCancel";
        m_buttonCancel.UseVisualStyleBackColor = true;
        resources.ApplyResources(this, "$this");
        base.AutoScaleMode = AutoScaleMode.Font;
        base.CancelButton = m_buttonCancel;
        base.Controls.Add(m_buttonCancel);
        base.Controls.Add(m_buttonOK);
        base.Controls.Add(m_textBoxPassword);
        base.Controls.Add(m_labelPassword);
        base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        base.Name = "LoginDialog";
        base.ShowInTaskbar = false;
        ResumeLayout(false);
        PerformLayout();
    }
}
