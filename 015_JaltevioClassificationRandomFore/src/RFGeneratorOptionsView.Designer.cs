using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.Classification.RandomForest
{
    partial class RFGeneratorOptionsView
    {
        private IContainer components;
        private Label label1;
        private NumericUpDown numericUpDownTreeCount;
        private NumericUpDown numericUpDownRandomSeed;
        private CheckBox checkBoxRandomSeed;
        public Panel panelInstallR;
        public PictureBox pictureBoxInstallR;
        public Label labelInstallRNote;
        public Button buttonInstallR;
        private OpenFileDialog openFileDialogRInstaller;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RFGeneratorOptionsView));
            this.label1 = new Label();
            this.numericUpDownTreeCount = new NumericUpDown();
            this.numericUpDownRandomSeed = new NumericUpDown();
            this.checkBoxRandomSeed = new CheckBox();
            this.panelInstallR = new Panel();
            this.buttonInstallR = new Button();
            this.pictureBoxInstallR = new PictureBox();
            this.labelInstallRNote = new Label();
            this.openFileDialogRInstaller = new OpenFileDialog();
            ((ISupportInitialize)(this.numericUpDownTreeCount)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownRandomSeed)).BeginInit();
            this.panelInstallR.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxInstallR)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // numericUpDownTreeCount
            // 
            this.numericUpDownTreeCount.AccessibleDescription = null;
            this.numericUpDownTreeCount.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownTreeCount, "numericUpDownTreeCount");
            this.numericUpDownTreeCount.Font = null;
            this.numericUpDownTreeCount.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownTreeCount.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numericUpDownTreeCount.Name = "numericUpDownTreeCount";
            this.numericUpDownTreeCount.Value = new decimal(new int[] { 50, 0, 0, 0 });
            this.numericUpDownTreeCount.ValueChanged += new global::System.EventHandler(this.numericUpDownTreeCount_ValueChanged);
            // 
            // numericUpDownRandomSeed
            // 
            this.numericUpDownRandomSeed.AccessibleDescription = null;
            this.numericUpDownRandomSeed.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownRandomSeed, "numericUpDownRandomSeed");
            this.numericUpDownRandomSeed.Font = null;
            this.numericUpDownRandomSeed.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericUpDownRandomSeed.Name = "numericUpDownRandomSeed";
            this.numericUpDownRandomSeed.ValueChanged += new global::System.EventHandler(this.numericUpDownRandomSeed_ValueChanged);
            // 
            // checkBoxRandomSeed
            // 
            this.checkBoxRandomSeed.AccessibleDescription = null;
            this.checkBoxRandomSeed.AccessibleName = null;
            resources.ApplyResources(this.checkBoxRandomSeed, "checkBoxRandomSeed");
            this.checkBoxRandomSeed.BackgroundImage = null;
            this.checkBoxRandomSeed.Font = null;
            this.checkBoxRandomSeed.Name = "checkBoxRandomSeed";
            this.checkBoxRandomSeed.UseVisualStyleBackColor = true;
            this.checkBoxRandomSeed.CheckedChanged += new global::System.EventHandler(this.checkBoxRandomSeed_CheckedChanged);
            // 
            // panelInstallR
            // 
            this.panelInstallR.AccessibleDescription = null;
            this.panelInstallR.AccessibleName = null;
            resources.ApplyResources(this.panelInstallR, "panelInstallR");
            this.panelInstallR.BackgroundImage = null;
            this.panelInstallR.Controls.Add(this.buttonInstallR);
            this.panelInstallR.Controls.Add(this.pictureBoxInstallR);
            this.panelInstallR.Controls.Add(this.labelInstallRNote);
            this.panelInstallR.Font = null;
            this.panelInstallR.Name = "panelInstallR";
            // 
            // buttonInstallR
            // 
            this.buttonInstallR.AccessibleDescription = null;
            this.buttonInstallR.AccessibleName = null;
            resources.ApplyResources(this.buttonInstallR, "buttonInstallR");
            this.buttonInstallR.BackgroundImage = null;
            this.buttonInstallR.Font = null;
            this.buttonInstallR.Name = "buttonInstallR";
            this.buttonInstallR.UseVisualStyleBackColor = true;
            this.buttonInstallR.Click += new global::System.EventHandler(this.buttonInstallR_Click);
            // 
            // pictureBoxInstallR
            // 
            this.pictureBoxInstallR.AccessibleDescription = null;
            this.pictureBoxInstallR.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxInstallR, "pictureBoxInstallR");
            this.pictureBoxInstallR.BackgroundImage = null;
            this.pictureBoxInstallR.Font = null;
            this.pictureBoxInstallR.ImageLocation = null;
            this.pictureBoxInstallR.Name = "pictureBoxInstallR";
            this.pictureBoxInstallR.TabStop = false;
            // 
            // labelInstallRNote
            // 
            this.labelInstallRNote.AccessibleDescription = null;
            this.labelInstallRNote.AccessibleName = null;
            resources.ApplyResources(this.labelInstallRNote, "labelInstallRNote");
            this.labelInstallRNote.ForeColor = Color.Maroon;
            this.labelInstallRNote.Name = "labelInstallRNote";
            // 
            // openFileDialogRInstaller
            // 
            this.openFileDialogRInstaller.FileName = "Random Forest for Aphelion Setup.exe";
            resources.ApplyResources(this.openFileDialogRInstaller, "openFileDialogRInstaller");
            // 
            // RFGeneratorOptionsView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.panelInstallR);
            this.Controls.Add(this.numericUpDownRandomSeed);
            this.Controls.Add(this.checkBoxRandomSeed);
            this.Controls.Add(this.numericUpDownTreeCount);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.Name = "RFGeneratorOptionsView";
            ((ISupportInitialize)(this.numericUpDownTreeCount)).EndInit();
            ((ISupportInitialize)(this.numericUpDownRandomSeed)).EndInit();
            this.panelInstallR.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBoxInstallR)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
