using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.Preview;
using Aphelion4.Tools;
using Jaltevio.Windows;

namespace Aphelion4.Controls
{
    partial class FilteringSegmentationPreview
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label noPreviewLabel;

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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.noPreviewLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // noPreviewLabel
            // 
            this.noPreviewLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noPreviewLabel.Location = new System.Drawing.Point(0, 0);
            this.noPreviewLabel.Name = "noPreviewLabel";
            this.noPreviewLabel.Size = new System.Drawing.Size(251, 233);
            this.noPreviewLabel.TabIndex = 0;
            this.noPreviewLabel.Text = "No preview available";
            this.noPreviewLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FilteringSegmentationPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.noPreviewLabel);
            this.Name = "FilteringSegmentationPreview";
            this.Size = new System.Drawing.Size(251, 233);
            this.Resize += new System.EventHandler(this.FilteringSegmentationPreview_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
