using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aphelion4.Activities;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class ObjectSetGalleryTests : global::System.IDisposable
	{
		readonly IExceptionHandler m_handler = Library.ExceptionHandler;
		readonly string m_path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
		readonly string m_other = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");

		public void Dispose()
		{
			Library.ExceptionHandler = m_handler;
			MainProgramTests.Leave();
			File.Delete(m_path);
			File.Delete(m_other);
		}

		/// <summary>
		/// A grey image of three blobs (150) on black, written at path and opened into the project.
		/// </summary>
		static Jaltevio.Images.IImage Blobs(string path)
		{
			using (var bitmap = new global::System.Drawing.Bitmap(60, 40))
			using (var graphics = global::System.Drawing.Graphics.FromImage(bitmap))
			using (var brush = new global::System.Drawing.SolidBrush(global::System.Drawing.Color.FromArgb(150, 150, 150)))
			{
				graphics.Clear(global::System.Drawing.Color.Black);
				graphics.FillRectangle(brush, 4, 4, 6, 6);
				graphics.FillRectangle(brush, 30, 10, 8, 4);
				graphics.FillRectangle(brush, 12, 26, 5, 9);
				bitmap.Save(path, global::System.Drawing.Imaging.ImageFormat.Png);
			}
			Aphelion4.Application.Project.OpenFile(path);
			return Aphelion4.Application.Project.Images[Aphelion4.Application.Project.Images.Count - 1];
		}

		/// <summary>
		/// The blobs of a first image extracted (grey 128 to 255); a second image opened and its view
		/// made current in the developer activity. Gives the extracted set's cell in the object set
		/// gallery, selected by a press of that button.
		/// </summary>
		Control ExtractedSetsCell(MouseButtons button, out IAttribute bitmap, out Jaltevio.Windows.IWindow view)
		{
			MainProgramTests.MainFormShown();
			Library.ExceptionHandler = ActivitiesTests.Errors;
			ActivitiesTests.Errors.Exceptions.Clear();
			var image = Blobs(m_path);
			var extraction = Aphelion4.Application.Activities.Find<ObjectExtraction>();
			Aphelion4.Application.CurrentActivity = extraction;
			global::System.Windows.Forms.Application.DoEvents();
			var tool = extraction.FilteringSegmentationOptionsView.FilteringSegmentationTool;
			tool.BandThreshold = true;
			tool.BandThresholdMin = 128;
			tool.BandThresholdMax = 255;
			tool.Commands.Compute.Execute();
			IObjectSet objects = Aphelion4.Application.Project.GetAutomaticObjectSet(Aphelion4.Application.ImageView(image));
			bitmap = objects.Attributes[new LIString("BITMAP")];
			Aphelion4.Application.CurrentActivity = Aphelion4.Application.Activities.Find<Developer>();
			view = Aphelion4.Application.ImageView(Blobs(m_other));
			Aphelion4.Application.MainForm.CurrentImageView = view;
			global::System.Windows.Forms.Application.DoEvents();
			global::System.Func<Control, IEnumerable<Control>> all = null;
			all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
			var cell = all(Aphelion4.Application.MainForm.ObjectSetGallery).OfType<Jaltevio.Gallery.Cell>().First(c => c.Item == objects);
			typeof(Control).GetMethod("OnMouseDown", Instance).Invoke(cell, new object[] { new MouseEventArgs(button, 1, 0, 0, 0) });
			return cell;
		}

		const global::System.Reflection.BindingFlags Instance = global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance;

		/// <summary>The item of the set's context menu under that entry (ShowHide or Edit).</summary>
		static ToolStripMenuItem MenuItem(string entry, string attribute)
		{
			var menu = Aphelion4.Application.MainForm.ObjectSetGallery.ContextMenuStrip;
			typeof(ToolStripDropDown).GetMethod("OnOpening", Instance).Invoke(menu, new object[] { new global::System.ComponentModel.CancelEventArgs() });
			return menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == entry).DropDownItems.Cast<ToolStripMenuItem>().Single(i => i.Text == attribute);
		}

		/// <summary>
		/// A double-click on the extracted set in the object set gallery puts its BITMAP attribute
		/// in the current view's data (another image's); a second one takes it away.
		/// </summary>
		[Fact]
		public void ADoubleClickOnTheSetShowsItsBitmapOnTheCurrentViewAndASecondHidesIt()
		{
			var cell = ExtractedSetsCell(MouseButtons.Left, out var bitmap, out var view);
			var doubleClick = typeof(Control).GetMethod("OnDoubleClick", Instance);
			doubleClick.Invoke(cell, new object[] { global::System.EventArgs.Empty });
			bool shown = view.Data.Contains(bitmap);
			doubleClick.Invoke(cell, new object[] { global::System.EventArgs.Empty });
			Assert.True(shown);
			Assert.False(view.Data.Contains(bitmap));
			Assert.True(ActivitiesTests.Errors.Exceptions.Count == 0, string.Join("\n", ActivitiesTests.Errors.Exceptions));
		}

		/// <summary>
		/// The set's context menu offers ShowHide > BITMAP, unchecked while not shown: a click shows
		/// it on the current view and checks it, a second click hides it.
		/// </summary>
		[Fact]
		public void ShowHideInTheSetsContextMenuShowsAndHidesItsBitmap()
		{
			ExtractedSetsCell(MouseButtons.Right, out var bitmap, out var view);
			var item = MenuItem("ShowHide", "BITMAP");
			bool checkedBefore = item.Checked;
			item.PerformClick();
			bool shown = view.Data.Contains(bitmap);
			item = MenuItem("ShowHide", "BITMAP");
			bool checkedShown = item.Checked;
			item.PerformClick();
			Assert.Equal(new[] { false, true, true }, new[] { checkedBefore, checkedShown, shown });
			Assert.False(view.Data.Contains(bitmap));
			Assert.True(ActivitiesTests.Errors.Exceptions.Count == 0, string.Join("\n", ActivitiesTests.Errors.Exceptions));
		}

		/// <summary>
		/// Edit > BITMAP of the set's context menu puts the attribute last in the current view's data
		/// and opens the editing activity on it.
		/// </summary>
		[Fact]
		public void EditInTheSetsContextMenuOpensTheEditingActivityOnItsBitmap()
		{
			ExtractedSetsCell(MouseButtons.Right, out var bitmap, out var view);
			MenuItem("Edit", "BITMAP").PerformClick();
			global::System.Windows.Forms.Application.DoEvents();
			Assert.IsType<Editing>(Aphelion4.Application.CurrentActivity);
			Assert.Same(bitmap, view.Data[view.Data.Count - 1]);
			Assert.True(ActivitiesTests.Errors.Exceptions.Count == 0, string.Join("\n", ActivitiesTests.Errors.Exceptions));
		}

		/// <summary>
		/// Process > ObjectSets > Bitmaps > Generation > Labels of the blobs' image into a new object
		/// set adds the set to the project and shows its BITMAP on that image.
		/// </summary>
		[Fact]
		public void AProcessFunctionsNewObjectSetIsShownOnItsInputImage()
		{
			MainProgramTests.MainFormShown();
			Library.ExceptionHandler = ActivitiesTests.Errors;
			ActivitiesTests.Errors.Exceptions.Clear();
			var image = Blobs(m_path);
			var developer = Aphelion4.Application.Activities.Find<Developer>();
			Aphelion4.Application.CurrentActivity = developer;
			ActivitiesTests.Field<Jaltevio.Commands.CommandCollection>(developer, "m_functionCommands").Cast<Jaltevio.Commands.Command>().Single(c => c.Name.Value == "ObjectSets.Bitmaps.Generation.Labels").Execute();
			developer.FunctionView.SelectedMethod.Editor(0).Value = image;

			developer.FunctionView.Invoke();

			var objects = Aphelion4.Application.Project.ObjectSets[Aphelion4.Application.Project.ObjectSets.Count - 1];
			Assert.Contains(objects.Attributes[new LIString("BITMAP")], Aphelion4.Application.ImageView(image).Data.Cast<object>());
			Assert.True(ActivitiesTests.Errors.Exceptions.Count == 0, string.Join("\n", ActivitiesTests.Errors.Exceptions));
		}
	}
}
