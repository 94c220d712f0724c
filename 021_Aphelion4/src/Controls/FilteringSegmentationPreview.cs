/*
 * Shows a live preview of the tool's filtering and segmentation result in an ImageView, or a "no
 * preview" label when the tool's PreviewVisible is off. Relevant property changes call
 * UpdatePreview, which runs the tool's ComputePreview command. The command's Executed event
 * delivers the result, which is loaded into the view and framed. Resizes report the usable view
 * size back to the tool as PreferredPreviewSize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio.Commands;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Images.Color;
using Jaltevio.Images.Segmentation;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio.Windows.Forms;

using Aphelion4.Activities;
using Aphelion4.CustomImports;
using Aphelion4.Tools;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace Aphelion4.Controls
{
	public partial class FilteringSegmentationPreview : UserControl
	{
		private FilteringSegmentationTool m_filteringSegmentationTool;

		public FilteringSegmentationPreview()
		{
			InitializeComponent();

			this.noPreviewLabel.Text = Jaltevio.Library.LocalizedString("FilteringSegmentationPreview.No preview available");
			this.noPreviewLabel.Visible = false;
			// ImageView:
			this.Controls.Add(this.m_imageView);
			this.m_imageView.Dock = DockStyle.Fill;
			this.m_imageView.VScrollBarVisible = ScrollBarVisibleEnum.Auto;
			this.m_imageView.HScrollBarVisible = ScrollBarVisibleEnum.Auto;
			this.m_imageView.ZoomRectangleAlignment = Jaltevio.Drawing.AlignmentEnum.Center;
		}

		public FilteringSegmentationTool FilteringSegmentationTool
		{
			get { return this.m_filteringSegmentationTool; }
			set
			{
				// An unchanged tool returns early so handlers are not attached twice. The old
				// tool's property and command handlers are detached before the swap.
				if (this.m_filteringSegmentationTool == value)
				{
					return;
				}

				if (this.m_filteringSegmentationTool != null)
				{
					this.m_filteringSegmentationTool.PropertyChanged -= this.m_filteringSegmentationTool_PropertyChanged;
					this.m_filteringSegmentationTool.Commands.ComputePreview.Executed -= this.OnComputePreviewExecuted;
				}

				this.m_filteringSegmentationTool = value;

				this.Enabled = this.m_filteringSegmentationTool != null && this.m_filteringSegmentationTool.Data != null;

				if (this.m_filteringSegmentationTool != null)
				{
					this.m_filteringSegmentationTool.PropertyChanged += this.m_filteringSegmentationTool_PropertyChanged;
					this.m_filteringSegmentationTool.Commands.ComputePreview.Executed += this.OnComputePreviewExecuted;

					// Send the initial size to the tool
					this.FilteringSegmentationPreview_Resize(null, null);
				}

				// Also runs for a null tool, which disables the control and clears the view.
				this.UpdatePreview();
			}
		}

		#region Helper Functions

		private void m_filteringSegmentationTool_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			// Both groups of names lead to the same refresh, so each listed change triggers a new
			// ComputePreview and unlisted properties are ignored.
			switch (e.PropertyName)
			{
				case "Data":
				case "CurrentStep":
				case "FilterImage":
				case "KillBorders":
				case "SelectedBand":
				case "FilterRadius":
				case "SplitObjects":
				case "SingleBandColorSpace":
				case "FilterType":
				case "BandThreshold":
				case "FilterObjects":

				case "BandThresholdMin":
				case "BandThresholdMax":
				case "FilterMeasureMin":
				case "FilterMeasureMax":
				case "Inverse":
				case "FillHoles":
				case "SplitFilledObjects":
				case "FilterMeasurerName":
				case "ExcludeFilteredObjects":
					this.UpdatePreview();
					break;
				case "PreviewRectangle":
				case "PreviewVisible":
					this.UpdatePreview();
					break;
			}
		}

		private void UpdatePreview()
		{
			this.Enabled = this.m_filteringSegmentationTool != null && this.m_filteringSegmentationTool.Data != null;

			// Only Jaltevio Image data is previewed; other or null data just clears the view, and the
			// label and image view visibility stay as they were.
			if (this.m_filteringSegmentationTool != null && this.m_filteringSegmentationTool.Data is Jaltevio.Images.Image)
			{
				if (this.m_filteringSegmentationTool.PreviewVisible)
				{
					this.noPreviewLabel.Visible = false;
					this.m_imageView.Visible = true;
					// The view is filled later by OnComputePreviewExecuted, not here.
					this.m_filteringSegmentationTool.Commands.ComputePreview.Execute();
				}
				else
				{
					this.noPreviewLabel.Visible = true;
					this.m_imageView.Visible = false;
				}
			}
			else
			{
				this.m_imageView.Data.Clear();
			}
		}

		private ImageView m_imageView = new ImageView();

		private void OnComputePreviewExecuted(object sender, IExecutionEventArgs e)
		{
			// Expects a collection whose first item is the image and whose optional second item is
			// an object set carrying a "BITMAP" attribute, added as an overlay. The view is
			// cleared first, so an empty or non-collection result leaves it empty.
			using (new SuspendUpdatePopper(this.m_imageView))
			{
				this.m_imageView.Data.Clear();

				Jaltevio.System.Collections.Collection c = e.Result as Jaltevio.System.Collections.Collection;
				if (c != null && c.Count >= 1)
				{
					IImage image = c[0] as IImage;
					this.m_imageView.Data.Add(image);

					if (c.Count >= 2)
					{
						ObjectSet bitmap = c[1] as ObjectSet;
						if (bitmap != null && bitmap.Attributes.ContainsKey(new LIString("BITMAP")))
						{
							IAttribute attribute = bitmap.Attributes["BITMAP"];
							this.m_imageView.Data.Add(attribute);
						}
					}

					// A missing origin counts as (0,0). For example, a 200 by 100 image with no
					// origin gives the zoom rectangle (0, 0, 200, 100), framing the whole image.
					ICoordinates origin = (image as Jaltevio.Images.Image).Origin == null ? new Coordinates(0, 0) : (image as Jaltevio.Images.Image).Origin;
					this.m_imageView.ZoomRectangle = new Jaltevio.Drawing.RectangleD(origin.X.Value, origin.Y.Value, image.Size.X.Value, image.Size.Y.Value);
				}
			}
		}

		private void FilteringSegmentationPreview_Resize(object sender, EventArgs e)
		{
			// When the main form is not visible, the size of the control is going to "zero".
			// And it's not a valid image size, so we need to make it bigger:
			if (Application.MainForm.WindowState == FormWindowState.Minimized)
			{
				return;
			}

			// Check negatives or 0 sizes
			if (this.m_imageView.Size.Height < 1 || this.m_imageView.Size.Width < 1)
			{
				return;
			}

			// Make the size of the area a "margin" smaller to make visible the zoomrectangle
			int width = this.m_imageView.Size.Width - 2;
			// Two pixels come off each dimension, clamped to at least 1. A 300 by 200 view sends
			// 298 by 198, while a 1 by 1 view sends 1 by 1.
			width = width > 1 ? width : 1;

			int height = this.m_imageView.Size.Height - 2;
			height = height > 1 ? height : 1;

			if (this.m_filteringSegmentationTool != null)
			{
				// Without a tool the size is dropped; the tool setter calls this method again once
				// a tool is assigned.
				this.m_filteringSegmentationTool.PreferredPreviewSize = new Size(width, height);
			}
		}

		#endregion Helper Functions
	}
}
