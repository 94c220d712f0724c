namespace Aphelion4
{
	partial class DummyForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.imageView1 = new Jaltevio.Images.ImageView();
			this.SuspendLayout();
			// 
			// imageView1
			// 
			this.imageView1.BackColor = System.Drawing.Color.Black;
			this.imageView1.HScrollBarVisible = Jaltevio.Windows.ScrollBarVisibleEnum.sbvNever;
			this.imageView1.Location = new System.Drawing.Point(12, 12);
			this.imageView1.Name = "imageView1";
			this.imageView1.Palette = null;
			this.imageView1.RangeEstimator = null;
			this.imageView1.Size = new System.Drawing.Size(268, 242);
			this.imageView1.TabIndex = 0;
			this.imageView1.Text = "imageView1";
			this.imageView1.UseImageBoundsOnly = false;
			this.imageView1.VScrollBarVisible = Jaltevio.Windows.ScrollBarVisibleEnum.sbvNever;
			this.imageView1.ZoomRectangleAlignment = Jaltevio.Drawing.AlignmentEnum.aBottom | Jaltevio.Drawing.AlignmentEnum.aLeft;
			// 
			// DummyForm
			// 
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.imageView1);
			this.Name = "DummyForm";
			this.ResumeLayout(false);

		}

		#endregion

		private Jaltevio.Images.ImageView imageView1;
	}
}
