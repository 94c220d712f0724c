using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.Classification.RandomForest
{
    partial class RFGeneratorProgressView
    {
        private IContainer components;
        private C1.Win.C1Chart.C1Chart c1Chart;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RFGeneratorProgressView));
            this.c1Chart = new C1.Win.C1Chart.C1Chart();
            ((ISupportInitialize)(this.c1Chart)).BeginInit();
            this.SuspendLayout();
            // 
            // c1Chart
            // 
            this.c1Chart.Dock = DockStyle.Fill;
            this.c1Chart.Location = new Point(0, 0);
            this.c1Chart.Name = "c1Chart";
            this.c1Chart.PropBag = resources.GetString("c1Chart.PropBag");
            this.c1Chart.Size = new Size(235, 194);
            this.c1Chart.TabIndex = 0;
            // 
            // RFGeneratorProgressView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.c1Chart);
            this.Name = "RFGeneratorProgressView";
            this.Size = new Size(235, 194);
            ((ISupportInitialize)(this.c1Chart)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
