using System.Linq;
using System.Windows.Forms;
using Aphelion4.Activities;
using Jaltevio.Geometry;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class ImageViewCommandsTests : global::System.IDisposable
	{
		readonly IExceptionHandler m_handler = Library.ExceptionHandler;
		readonly string m_path = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), global::System.IO.Path.GetRandomFileName() + ".png");

		public void Dispose()
		{
			global::System.IO.File.Delete(m_path);
			Library.ExceptionHandler = m_handler;
			MainProgramTests.Leave();
		}

		/// <summary>
		/// A 200 × 120 grey image of five light blobs, opened into the project as File > Open does.
		/// </summary>
		Jaltevio.Images.IImage OpenBlobs()
		{
			MainProgramTests.MainFormShown();
			Library.ExceptionHandler = ActivitiesTests.Errors;
			ActivitiesTests.Errors.Exceptions.Clear();
			using (var bitmap = new global::System.Drawing.Bitmap(200, 120))
			using (var graphics = global::System.Drawing.Graphics.FromImage(bitmap))
			{
				graphics.Clear(global::System.Drawing.Color.FromArgb(20, 20, 20));
				for (int i = 0; i < 5; i++)
					graphics.FillRectangle(global::System.Drawing.Brushes.LightGray, 10 + 38 * i, 20 + 10 * i, 6 + i, 8);
				bitmap.Save(m_path, global::System.Drawing.Imaging.ImageFormat.Png);
			}
			Aphelion4.Application.Project.OpenFile(m_path);
			return Aphelion4.Application.Project.Images[Aphelion4.Application.Project.Images.Count - 1];
		}

		/// <summary>The view's context menu as a right click in it opens it.</summary>
		static ContextMenuStrip ContextMenuOf(Jaltevio.Windows.IWindow view)
		{
			Aphelion4.Application.MainForm.CurrentImageView = view;
			var menu = (ContextMenuStrip)Aphelion4.Application.MainForm.TwoDImageViewContextMenu.MenuObject;
			typeof(ToolStripDropDown).GetMethod("OnOpening", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).Invoke(menu, new object[] { new global::System.ComponentModel.CancelEventArgs() });
			return menu;
		}

		/// <summary>
		/// Window > Copy to new Image (actual size), then Copy to new Image, on the focused view of a
		/// grey image: the first adds an image of the image's size, the second one of the view's.
		/// </summary>
		[Fact]
		public void TheWindowOfAGreyImageIsCopiedToNewImagesOfItsDataAndViewSizes()
		{
			var view = (Control)Aphelion4.Application.ImageView(OpenBlobs());
			view.Focus();
			for (int i = 0; i < 50 && Jaltevio.Windows.FocusWatcher.FocusControl != view; i++)
			{
				global::System.Threading.Thread.Sleep(20);
				global::System.Windows.Forms.Application.DoEvents();
			}
			var images = Aphelion4.Application.Project.Images;
			Aphelion4.Application.Commands.CopyWindowToNewActualSizeImage.Execute();
			Aphelion4.Application.Commands.CopyWindowToNewImage.Execute();
			ICoordinates actual = images[images.Count - 2].Size, shown = images[images.Count - 1].Size;
			Assert.Equal(new long?[] { 200, 120, view.ClientSize.Width, view.ClientSize.Height }, new[] { actual.X, actual.Y, shown.X, shown.Y });
			Assert.Empty(ActivitiesTests.Errors.Exceptions);
		}

		/// <summary>
		/// After extraction of the five blobs, the view's context menu offers, in the template's place,
		/// Convert '&lt;set&gt;.BITMAP' To > Binary Image and Label Image: 1, and each object's key, under
		/// each object. Convert To New ObjectSet on the binary image gives five objects.
		/// The label image is an 8-bit one whose five objects have five non-zero labels over a 0 background.
		/// </summary>
		[Fact]
		public void TheExtractedObjectsConvertToBinaryAndLabelImagesAndBackToAnObjectSet()
		{
			OpenBlobs();
			var extraction = Aphelion4.Application.Activities.Find<ObjectExtraction>();
			Aphelion4.Application.CurrentActivity = extraction;
			global::System.Windows.Forms.Application.DoEvents();
			var tool = extraction.FilteringSegmentationOptionsView.FilteringSegmentationTool;
			tool.BandThreshold = true;
			tool.BandThresholdMin = 128;
			tool.BandThresholdMax = 255;
			tool.Commands.Compute.Execute();
			var view = Aphelion4.Application.ImageView(tool.Data);
			var objects = Aphelion4.Application.Project.GetAutomaticObjectSet(view);
			var items = ContextMenuOf(view).Items;
			var convert = (ToolStripMenuItem)items[items.IndexOf(items.Cast<ToolStripItem>().Single(i => i.Text == "Convert '*' To")) - 1];
			Assert.Equal("Convert '" + objects.Name().LocalizedString + ".BITMAP' To", convert.Text);
			var images = Aphelion4.Application.Project.Images;
			foreach (var name in new[] { "Binary Image", "Label Image" })
				convert.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == name).PerformClick();
			Jaltevio.Images.IImage binary = images[images.Count - 2], label = images[images.Count - 1];
			Assert.Equal(NumericTypeEnum.ntUInt8, label.Format.NumericType);
			Assert.Equal(0.0, global::System.Convert.ToDouble(label[new Coordinates(0, 0)])); // never set: 0, as the view maps it
			Assert.Equal(5, objects.Keys.Select(k => k.Value).Where(v => v != 0).Distinct().Count());
			foreach (Jaltevio.ObjectSets.Key key in objects.Keys)
				foreach (var pixel in ((Jaltevio.Geometry.TwoD.BitmapShape)objects[new LIString("BITMAP"), key]).Pixels)
				{
					Assert.Equal(1, binary[new Coordinates(pixel.X, pixel.Y)]);
					Assert.Equal(key.Value, label[new Coordinates(pixel.X, pixel.Y)]);
				}

			int sets = Aphelion4.Application.Project.ObjectSets.Count;
			ContextMenuOf(Aphelion4.Application.ImageView(binary)).Items.Cast<ToolStripItem>().Single(i => i.Text == "Convert To New ObjectSet").PerformClick();
			Assert.Equal(5, Aphelion4.Application.Project.ObjectSets[sets].Objects.Count);
			Assert.Empty(ActivitiesTests.Errors.Exceptions);
		}

		/// <summary>
		/// Properties of the view's context menu after extraction of the five blobs, and again with two
		/// ROI rectangles drawn with the Developer's ROI tool: its pages open with no error, Viewers among
		/// them, whose tree has a node for the image, the set's BITMAP and the ROI set.
		/// </summary>
		[Fact]
		public void PropertiesOfAViewShowingTheExtractedSetAndROIRectanglesListsThemInItsViewers()
		{
			var image = OpenBlobs();
			var extraction = Aphelion4.Application.Activities.Find<ObjectExtraction>();
			Aphelion4.Application.CurrentActivity = extraction;
			global::System.Windows.Forms.Application.DoEvents();
			var tool = extraction.FilteringSegmentationOptionsView.FilteringSegmentationTool;
			tool.BandThreshold = true;
			tool.BandThresholdMin = 128;
			tool.BandThresholdMax = 255;
			tool.Commands.Compute.Execute();
			var view = Aphelion4.Application.ImageView(image);
			var bitmap = Aphelion4.Application.Project.GetAutomaticObjectSet(view).Attributes[new LIString("BITMAP")];
			var properties = Aphelion4.Application.MainForm.ImageViewPropertiesView;
			var developer = Aphelion4.Application.Activities.Find<Developer>();
			try
			{
				var viewers = Viewers(view);
				Assert.Contains(bitmap, viewers);
				Assert.Contains(image, viewers);

				Aphelion4.Application.CurrentActivity = developer;
				global::System.Windows.Forms.Application.DoEvents();
				properties.Close();
				developer.m_interactiveShapesTools.Commands.ROI.Execute();
				var drawing = Aphelion4.Application.DrawingTool;
				foreach (var corners in new[] { new[] { 5f, 5f, 40f, 30f }, new[] { 60f, 50f, 120f, 90f } })
				{
					drawing.Commands.DrawingMode[Jaltevio.Drawing.DrawingModeEnum.dmRectangle].Execute();
					drawing.Commands.BeginDrawing[Jaltevio.Drawing.DrawingModeEnum.dmRectangle].Execute(new global::System.Drawing.PointF(corners[0], corners[1]), null);
					drawing.Commands.AddPoint.Execute(new global::System.Drawing.PointF(corners[2], corners[3]), null);
					drawing.Commands.EndDrawing[Jaltevio.Drawing.DrawingModeEnum.dmRectangle].Execute();
				}
				var roi = image.ROI();
				Assert.Equal(2, roi.Count);
				viewers = Viewers(view);
				Assert.Contains(bitmap, viewers);
				Assert.Contains(roi, viewers);
				Assert.Empty(ActivitiesTests.Errors.Exceptions);
			}
			finally
			{
				developer.m_interactiveShapesTools.CurrentTool = null;
				properties.Close();
			}
		}

		/// <summary>
		/// The data of the nodes of the Viewers page of the view's Properties, opened from its context menu.
		/// </summary>
		static object[] Viewers(Jaltevio.Windows.IWindow view)
		{
			ContextMenuOf(view).Items.Cast<ToolStripItem>().Single(i => i.Text == "Properties").PerformClick();
			global::System.Windows.Forms.Application.DoEvents();
			Assert.True(ActivitiesTests.Errors.Exceptions.Count == 0, string.Join("\n", ActivitiesTests.Errors.Exceptions));
			var pages = ActivitiesTests.Field<Jaltevio.System.ObjectPropertiesView>(Aphelion4.Application.MainForm.ImageViewPropertiesView, "m_objectPropertiesView").Pages;
			var tree = ActivitiesTests.Field<Crownwood.DotNetMagic.Controls.TreeControl>(pages.OfType<Jaltevio.Windows.ViewersView>().Single(), "m_treeControlViewers");
			return tree.Nodes.Cast<Crownwood.DotNetMagic.Controls.Node>().Select(n => n.Tag is Jaltevio.Windows.IViewer ? ((Jaltevio.Windows.IViewer)n.Tag).Data : n.Tag).ToArray();
		}
	}
}
