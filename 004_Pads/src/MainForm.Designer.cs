using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace Pads
{
    public partial class MainForm : Form
    {
        private System.ComponentModel.IContainer components;

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            m_menuStrip = new MenuStrip();
            m_fileToolStripMenuItem = new ToolStripMenuItem();
            m_exitToolStripMenuItem = new ToolStripMenuItem();
            m_detectToolStripMenuItem = new ToolStripMenuItem();
            m_padsToolStripMenuItem = new ToolStripMenuItem();
            m_helpToolStripMenuItem = new ToolStripMenuItem();
            m_aboutToolStripMenuItem = new ToolStripMenuItem();
            m_splitContainer = new SplitContainer();
            m_richTextBoxComment = new RichTextBox();
            m_menuStrip.SuspendLayout();
            m_splitContainer.Panel2.SuspendLayout();
            m_splitContainer.SuspendLayout();
            SuspendLayout();
            // 
            // m_menuStrip
            // 
            m_menuStrip.Items.AddRange(new ToolStripItem[] { m_fileToolStripMenuItem, m_detectToolStripMenuItem, m_helpToolStripMenuItem });
            m_menuStrip.Location = new Point(0, 0);
            m_menuStrip.Name = "m_menuStrip";
            m_menuStrip.Size = new Size(558, 24);
            m_menuStrip.TabIndex = 0;
            m_menuStrip.Text = "menuStrip1";
            // 
            // m_fileToolStripMenuItem
            // 
            m_fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { m_exitToolStripMenuItem });
            m_fileToolStripMenuItem.Name = "m_fileToolStripMenuItem";
            m_fileToolStripMenuItem.Size = new Size(35, 20);
            m_fileToolStripMenuItem.Text = "File";
            // 
            // m_exitToolStripMenuItem
            // 
            m_exitToolStripMenuItem.Name = "m_exitToolStripMenuItem";
            m_exitToolStripMenuItem.Size = new Size(152, 22);
            m_exitToolStripMenuItem.Text = "Exit";
            // 
            // m_detectToolStripMenuItem
            // 
            m_detectToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { m_padsToolStripMenuItem });
            m_detectToolStripMenuItem.Name = "m_detectToolStripMenuItem";
            m_detectToolStripMenuItem.Size = new Size(51, 20);
            m_detectToolStripMenuItem.Text = "Detect";
            // 
            // m_padsToolStripMenuItem
            // 
            m_padsToolStripMenuItem.Name = "m_padsToolStripMenuItem";
            m_padsToolStripMenuItem.Size = new Size(152, 22);
            m_padsToolStripMenuItem.Text = "Pads";
            // 
            // m_helpToolStripMenuItem
            // 
            m_helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { m_aboutToolStripMenuItem });
            m_helpToolStripMenuItem.Name = "m_helpToolStripMenuItem";
            m_helpToolStripMenuItem.Size = new Size(40, 20);
            m_helpToolStripMenuItem.Text = "Help";
            // 
            // m_aboutToolStripMenuItem
            // 
            m_aboutToolStripMenuItem.Name = "m_aboutToolStripMenuItem";
            m_aboutToolStripMenuItem.Size = new Size(152, 22);
            m_aboutToolStripMenuItem.Text = "About...";
            // 
            // m_splitContainer
            // 
            m_splitContainer.Dock = DockStyle.Fill;
            m_splitContainer.Location = new Point(0, 24);
            m_splitContainer.Name = "m_splitContainer";
            m_splitContainer.Orientation = Orientation.Horizontal;
            // 
            // m_splitContainer.Panel1
            // 
            m_splitContainer.Panel1.RightToLeft = RightToLeft.No;
            // 
            // m_splitContainer.Panel2
            // 
            m_splitContainer.Panel2.Controls.Add(m_richTextBoxComment);
            m_splitContainer.Panel2.RightToLeft = RightToLeft.No;
            m_splitContainer.Size = new Size(558, 553);
            m_splitContainer.SplitterDistance = 477;
            m_splitContainer.TabIndex = 1;
            // 
            // m_richTextBoxComment
            // 
            m_richTextBoxComment.Dock = DockStyle.Fill;
            m_richTextBoxComment.Enabled = false;
            m_richTextBoxComment.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            m_richTextBoxComment.ForeColor = SystemColors.ControlDarkDark;
            m_richTextBoxComment.Location = new Point(0, 0);
            m_richTextBoxComment.Name = "m_richTextBoxComment";
            m_richTextBoxComment.Size = new Size(558, 72);
            m_richTextBoxComment.TabIndex = 0;
            m_richTextBoxComment.Text = "";
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(558, 577);
            Controls.Add(m_splitContainer);
            Controls.Add(m_menuStrip);
            MainMenuStrip = m_menuStrip;
            Name = "MainForm";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Pads";
            m_menuStrip.ResumeLayout(false);
            m_menuStrip.PerformLayout();
            m_splitContainer.Panel2.ResumeLayout(false);
            m_splitContainer.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        private MenuStrip m_menuStrip
        {
            get
            {
                return _m_menuStrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _m_menuStrip = value;
            }
        }
        private MenuStrip _m_menuStrip;

        private ToolStripMenuItem m_fileToolStripMenuItem
        {
            get
            {
                return _m_fileToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _m_fileToolStripMenuItem = value;
            }
        }
        private ToolStripMenuItem _m_fileToolStripMenuItem;

        private ToolStripMenuItem m_exitToolStripMenuItem
        {
            get
            {
                return _m_exitToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = OnExitToolStripMenuItem_Click;
                if (_m_exitToolStripMenuItem != null)
                {
                    _m_exitToolStripMenuItem.Click -= value_Click;
                }

                _m_exitToolStripMenuItem = value;
                if (_m_exitToolStripMenuItem != null)
                {
                    _m_exitToolStripMenuItem.Click += value_Click;
                }
            }
        }
        private ToolStripMenuItem _m_exitToolStripMenuItem;

        private ToolStripMenuItem m_detectToolStripMenuItem
        {
            get
            {
                return _m_detectToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _m_detectToolStripMenuItem = value;
            }
        }
        private ToolStripMenuItem _m_detectToolStripMenuItem;

        private ToolStripMenuItem m_padsToolStripMenuItem
        {
            get
            {
                return _m_padsToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = OnPadsToolStripMenuItem_Click;
                if (_m_padsToolStripMenuItem != null)
                {
                    _m_padsToolStripMenuItem.Click -= value_Click;
                }

                _m_padsToolStripMenuItem = value;
                if (_m_padsToolStripMenuItem != null)
                {
                    _m_padsToolStripMenuItem.Click += value_Click;
                }
            }
        }
        private ToolStripMenuItem _m_padsToolStripMenuItem;

        private ToolStripMenuItem m_helpToolStripMenuItem
        {
            get
            {
                return _m_helpToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _m_helpToolStripMenuItem = value;
            }
        }
        private ToolStripMenuItem _m_helpToolStripMenuItem;

        private ToolStripMenuItem m_aboutToolStripMenuItem
        {
            get
            {
                return _m_aboutToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = OnAboutToolStripMenuItem_Click;
                if (_m_aboutToolStripMenuItem != null)
                {
                    _m_aboutToolStripMenuItem.Click -= value_Click;
                }

                _m_aboutToolStripMenuItem = value;
                if (_m_aboutToolStripMenuItem != null)
                {
                    _m_aboutToolStripMenuItem.Click += value_Click;
                }
            }
        }
        private ToolStripMenuItem _m_aboutToolStripMenuItem;

        private SplitContainer m_splitContainer
        {
            get
            {
                return _m_splitContainer;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _m_splitContainer = value;
            }
        }
        private SplitContainer _m_splitContainer;

        private RichTextBox m_richTextBoxComment
        {
            get
            {
                return _m_richTextBoxComment;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _m_richTextBoxComment = value;
            }
        }
        private RichTextBox _m_richTextBoxComment;
    }
} // End of namespace Pads
