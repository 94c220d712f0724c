/*
 * Sets up the main window: the constructor places an image viewer in the split container's top
 * pane, and Load reads a sample image into it and prompts the user in the lower text box. Exit
 * closes the form and About shows the help form modally.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Measurements;
using Jaltevio.Images;
using Jaltevio.Images.IO;
using static Jaltevio.Library;

namespace Pads
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class MainForm : Form
    {

        public MainForm()
        {
            this.Load += MainForm_Load;
            m_helpForm = new HelpForm();
            // Must run before the next lines, because it creates m_splitContainer, whose Panel1
            // receives the viewer.
            InitializeComponent();
            m_imageView = new Jaltevio.Images.ImageView();
            m_imageView.Dock = DockStyle.Fill;
            m_splitContainer.Panel1.Controls.Add(m_imageView);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Lowercases the executable path and swaps the file name for a relative folder,
                // e.g. c:\x\bin\debug\pads.exe becomes c:\x\bin\debug\..\..\..\Images; any other
                // executable name leaves the path unchanged.
                var url = global::System.Windows.Forms.Application.ExecutablePath.ToLower().Replace("pads.exe",@"..\..\..\Images");
                Jaltevio.Images.IO.Globals.ImageFolders.Add(url);
                m_imageInput = new Jaltevio.Images.Image();
                m_imageInput.Read("Pads.tif");
                m_imageInput.Resolution = null;
                m_imageView.Data.Add(m_imageInput);
                m_richTextBoxComment.Text = "Click on Detect, Pads to process the image";
                m_richTextBoxComment.Refresh();
            }
            catch (Exception ex)
            {
                // Any failure while loading is reported and then ends the application.
                ExceptionHandler.HandleException(ex);
                global::System.Windows.Forms.Application.Exit();
            }

        }

        private void OnExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void OnAboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_helpForm.ShowDialog();
        }

        Jaltevio.Images.Image m_imageInput;
        Jaltevio.Images.ImageView m_imageView;
        HelpForm m_helpForm;
    }
} // End of namespace Pads
