using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Clocks
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class MainForm : Form
    {
        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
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

        private ToolStripMenuItem m_startToolStripMenuItem
        {
            get
            {
                return _m_startToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _m_startToolStripMenuItem = value;
            }
        }
        private ToolStripMenuItem _m_startToolStripMenuItem;

        private ToolStripMenuItem m_exitToolStripMenuItem
        {
            get
            {
                return _m_exitToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = OnExitToolStripMenuItem_Click;
                if (_m_exitToolStripMenuItem != null)
                {
                    _m_exitToolStripMenuItem.Click -= handler;
                }
                _m_exitToolStripMenuItem = value;
                if (_m_exitToolStripMenuItem != null)
                {
                    _m_exitToolStripMenuItem.Click += handler;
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

        private ToolStripMenuItem m_clocksToolStripMenuItem
        {
            get
            {
                return _m_clocksToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = OnClocksToolStripMenuItem_Click;
                if (_m_clocksToolStripMenuItem != null)
                {
                    _m_clocksToolStripMenuItem.Click -= handler;
                }
                _m_clocksToolStripMenuItem = value;
                if (_m_clocksToolStripMenuItem != null)
                {
                    _m_clocksToolStripMenuItem.Click += handler;
                }
            }
        }
        private ToolStripMenuItem _m_clocksToolStripMenuItem;

        private ToolStripMenuItem m_optionToolStripMenuItem
        {
            get
            {
                return _m_optionToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _m_optionToolStripMenuItem = value;
            }
        }
        private ToolStripMenuItem _m_optionToolStripMenuItem;

        private Panel m_panel
        {
            get
            {
                return _m_panel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _m_panel = value;
            }
        }
        private Panel _m_panel;

        private IContainer components;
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

        private ToolStripMenuItem m_helpToolStripMenuItem1
        {
            get
            {
                return _m_helpToolStripMenuItem1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _m_helpToolStripMenuItem1 = value;
            }
        }
        private ToolStripMenuItem _m_helpToolStripMenuItem1;

        private ToolStripMenuItem m_aboutToolStripMenuItem
        {
            get
            {
                return _m_aboutToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = OnAboutToolStripMenuItem_Click;
                if (_m_aboutToolStripMenuItem != null)
                {
                    _m_aboutToolStripMenuItem.Click -= handler;
                }
                _m_aboutToolStripMenuItem = value;
                if (_m_aboutToolStripMenuItem != null)
                {
                    _m_aboutToolStripMenuItem.Click += handler;
                }
            }
        }
        private ToolStripMenuItem _m_aboutToolStripMenuItem;

        private ToolStripMenuItem m_displayOptionToolStripMenuItem
        {
            get
            {
                return _m_displayOptionToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = OnDisplayOptionToolStripMenuItem_Click;
                if (_m_displayOptionToolStripMenuItem != null)
                {
                    _m_displayOptionToolStripMenuItem.Click -= handler;
                }
                _m_displayOptionToolStripMenuItem = value;
                if (_m_displayOptionToolStripMenuItem != null)
                {
                    _m_displayOptionToolStripMenuItem.Click += handler;
                }
            }
        }
        private ToolStripMenuItem _m_displayOptionToolStripMenuItem;
        private HelpForm m_helpForm;
        private OptionForm m_optionForm;

        private Jaltevio.Images.Image m_imageInput;
        private Jaltevio.Images.ImageView m_imageView;


        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.m_menuStrip = new System.Windows.Forms.MenuStrip();
            this.m_startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_detectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_clocksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_optionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_displayOptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_panel = new System.Windows.Forms.Panel();
            this.m_splitContainer = new System.Windows.Forms.SplitContainer();
            this.m_richTextBoxComment = new System.Windows.Forms.RichTextBox();
            this.m_menuStrip.SuspendLayout();
            this.m_panel.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_menuStrip
            // 
            this.m_menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_startToolStripMenuItem,
            this.m_detectToolStripMenuItem,
            this.m_optionToolStripMenuItem,
            this.m_helpToolStripMenuItem1});
            this.m_menuStrip.Location = new System.Drawing.Point(0, 0);
            this.m_menuStrip.Name = "m_menuStrip";
            this.m_menuStrip.Size = new System.Drawing.Size(635, 24);
            this.m_menuStrip.TabIndex = 0;
            this.m_menuStrip.Text = "menuStrip1";
            // 
            // m_startToolStripMenuItem
            // 
            this.m_startToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_exitToolStripMenuItem});
            this.m_startToolStripMenuItem.Name = "m_startToolStripMenuItem";
            this.m_startToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.m_startToolStripMenuItem.Text = "File";
            // 
            // m_exitToolStripMenuItem
            // 
            this.m_exitToolStripMenuItem.Name = "m_exitToolStripMenuItem";
            this.m_exitToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.m_exitToolStripMenuItem.Text = "Exit";
            // 
            // m_detectToolStripMenuItem
            // 
            this.m_detectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_clocksToolStripMenuItem});
            this.m_detectToolStripMenuItem.Name = "m_detectToolStripMenuItem";
            this.m_detectToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.m_detectToolStripMenuItem.Text = "Detect";
            // 
            // m_clocksToolStripMenuItem
            // 
            this.m_clocksToolStripMenuItem.Name = "m_clocksToolStripMenuItem";
            this.m_clocksToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.m_clocksToolStripMenuItem.Text = "Clocks";
            // 
            // m_optionToolStripMenuItem
            // 
            this.m_optionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_displayOptionToolStripMenuItem});
            this.m_optionToolStripMenuItem.Name = "m_optionToolStripMenuItem";
            this.m_optionToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.m_optionToolStripMenuItem.Text = "Options";
            // 
            // m_displayOptionToolStripMenuItem
            // 
            this.m_displayOptionToolStripMenuItem.Name = "m_displayOptionToolStripMenuItem";
            this.m_displayOptionToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.m_displayOptionToolStripMenuItem.Text = "Display option";
            // 
            // m_helpToolStripMenuItem1
            // 
            this.m_helpToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_aboutToolStripMenuItem});
            this.m_helpToolStripMenuItem1.Name = "m_helpToolStripMenuItem1";
            this.m_helpToolStripMenuItem1.Size = new System.Drawing.Size(40, 20);
            this.m_helpToolStripMenuItem1.Text = "Help";
            // 
            // m_aboutToolStripMenuItem
            // 
            this.m_aboutToolStripMenuItem.Name = "m_aboutToolStripMenuItem";
            this.m_aboutToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.m_aboutToolStripMenuItem.Text = "About...";
            // 
            // m_panel
            // 
            this.m_panel.Controls.Add(this.m_splitContainer);
            this.m_panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panel.Location = new System.Drawing.Point(0, 24);
            this.m_panel.Name = "m_panel";
            this.m_panel.Size = new System.Drawing.Size(635, 480);
            this.m_panel.TabIndex = 1;
            // 
            // m_splitContainer
            // 
            this.m_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splitContainer.Location = new System.Drawing.Point(0, 0);
            this.m_splitContainer.Name = "m_splitContainer";
            this.m_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // m_splitContainer.Panel2
            // 
            this.m_splitContainer.Panel2.Controls.Add(this.m_richTextBoxComment);
            this.m_splitContainer.Size = new System.Drawing.Size(635, 480);
            this.m_splitContainer.SplitterDistance = 391;
            this.m_splitContainer.TabIndex = 0;
            // 
            // m_richTextBoxComment
            // 
            this.m_richTextBoxComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_richTextBoxComment.Enabled = false;
            this.m_richTextBoxComment.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_richTextBoxComment.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_richTextBoxComment.Location = new System.Drawing.Point(0, 0);
            this.m_richTextBoxComment.Name = "m_richTextBoxComment";
            this.m_richTextBoxComment.Size = new System.Drawing.Size(635, 85);
            this.m_richTextBoxComment.TabIndex = 0;
            this.m_richTextBoxComment.Text = "";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(635, 504);
            this.Controls.Add(this.m_panel);
            this.Controls.Add(this.m_menuStrip);
            this.MainMenuStrip = this.m_menuStrip;
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Clocks";
            this.m_menuStrip.ResumeLayout(false);
            this.m_menuStrip.PerformLayout();
            this.m_panel.ResumeLayout(false);
            this.m_splitContainer.Panel2.ResumeLayout(false);
            this.m_splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
