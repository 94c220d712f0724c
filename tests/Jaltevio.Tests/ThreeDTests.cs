using System;
using System.IO;
using Jaltevio.Images.ThreeD;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class ThreeDTests
	{
		private class Interactor : IInteractor
		{
		}

		[Fact]
		public void AnInteractorListsEnumeratorFailsOnceTheListChangesAndANewOneSeesTheChange()
		{
			using (var view = new Jaltevio.Images.ThreeD.ImageView())
			{
				IInteractorCollection interactors = view.Interactors;
				var first = new Interactor();
				interactors.Add(first);

				var enumerator = interactors.GetEnumerator();
				Assert.True(enumerator.MoveNext());
				Assert.Same(first, enumerator.Current);
				interactors.Insert(0, new Interactor());
				Assert.Throws<InvalidOperationException>(() => enumerator.MoveNext());

				var again = interactors.GetEnumerator();
				Assert.True(again.MoveNext());
				Assert.True(again.MoveNext());
				Assert.Same(first, again.Current);
				Assert.False(again.MoveNext());
			}
		}

		[Fact]
		public void AThresholdViewOffersOnlyABandPassAfterABandStop()
		{
			var image = new Jaltevio.Images.Image(new Jaltevio.Geometry.Coordinates(4, 3, Jaltevio.Geometry.AxisEnum.X | Jaltevio.Geometry.AxisEnum.Y), new Jaltevio.Images.UniformFormat(new Jaltevio.Images.StorageOrder("XY")));
			using (var view = new ThresholdView(new VolumeViewer(image)))
			{
				var first = (GraphicComboBox)view.Controls.Find("m_gcb1", true)[0];
				var second = (GraphicComboBox)view.Controls.Find("m_gcb2", true)[0];
				Assert.Equal(4, first.Items.Count);

				first.SelectedIndex = 2;

				Assert.Equal("bandStop", first.SelectedItem.Name);
				Assert.Equal(new[] { "bandpass" }, global::System.Linq.Enumerable.Select(second.Items, item => item.Name));
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static ThresholdView ThresholdViewOfAViewerLetGo(out WeakReference viewer)
		{
			var image = new Jaltevio.Images.Image(new Jaltevio.Geometry.Coordinates(4, 3, Jaltevio.Geometry.AxisEnum.X | Jaltevio.Geometry.AxisEnum.Y), new Jaltevio.Images.UniformFormat(new Jaltevio.Images.StorageOrder("XY")));
			var volumeViewer = new VolumeViewer(image);
			viewer = new WeakReference(volumeViewer);
			return new ThresholdView(volumeViewer);
		}

		[Fact]
		public void AThresholdViewsHandleMovesOnceItsViewerIsCollected()
		{
			WeakReference viewer;
			using (var view = ThresholdViewOfAViewerLetGo(out viewer))
			{
				var first = (GraphicComboBox)view.Controls.Find("m_gcb1", true)[0];
				first.SelectedIndex = 1;
				GC.Collect();
				GC.WaitForPendingFinalizers();
				GC.Collect();
				Assert.False(viewer.IsAlive);

				var range = (RangeTrackbarExWithNumericText)view.Controls.Find("m_rangeTrackbarTh1", true)[0];
				range.Value.Maximum = range.Value.Maximum + 1;

				Assert.Null(view.GetBinaryImage(0));
			}
		}

		[Fact]
		public void ASurfaceMapPageDisposedWhileShownNoLongerListsAddedTextureImages()
		{
			var images = new Jaltevio.Images.ImageCollection();
			var previous = SurfaceMapViewerPropertiesView.TextureImages;
			SurfaceMapViewerPropertiesView.TextureImages = images;
			try
			{
				var size = new Jaltevio.Geometry.Coordinates(4, 3, Jaltevio.Geometry.AxisEnum.X | Jaltevio.Geometry.AxisEnum.Y);
				var viewer = new SurfaceMapViewer(new Jaltevio.Images.Image(size, new Jaltevio.Images.UniformFormat(new Jaltevio.Images.StorageOrder("XY"))));
				var view = new SurfaceMapViewerPropertiesView(viewer);
				var texture = (global::System.Windows.Forms.ComboBox)view.Controls.Find("m_comboBoxTexture", true)[0];
				view.SuspendUpdate = false;
				Assert.Equal(1, texture.Items.Count);
				view.Dispose();

				images.Add(new Jaltevio.Images.Image(size, new Jaltevio.Images.UniformFormat(new Jaltevio.Images.StorageOrder("XY"))));

				Assert.Equal(1, texture.Items.Count);
				GC.KeepAlive(view);
			}
			finally
			{
				SurfaceMapViewerPropertiesView.TextureImages = previous;
			}
		}

		[Fact]
		public void AVolumeViewersClipPageWhoseBoxIsNotPlacedGetsNoTab()
		{
			var image = new Jaltevio.Images.Image(new Jaltevio.Geometry.Coordinates(4, 3, 2), new Jaltevio.Images.UniformFormat(new Jaltevio.Images.StorageOrder("XYZ")));
			using (var view = new ClipView(new VolumeViewer(image)))
				Assert.Equal(false, view.Tag);
		}

		[Fact]
		public void OpeningViewerPagesKeepsTheSliceNormalAndTheSubsamplingFactors()
		{
			var image = new Jaltevio.Images.Image(new Jaltevio.Geometry.Coordinates(4, 3, 2), new Jaltevio.Images.UniformFormat(new Jaltevio.Images.StorageOrder("XYZ")));
			var viewer = new SliceViewer(image);
			viewer.NormalVector = new Jaltevio.Geometry.CoordinatesD(1.0, 0.0, 0.0);
			viewer.SubSamplingFactors = new Jaltevio.Geometry.Coordinates(2, 2, 1);
			using (var view = new SliceViewerPropertiesView(viewer))
				Assert.Equal(PlaneOrientationEnum.poYZ, ((EnumComboBox)view.Controls.Find("m_comboBoxPlaneOrientation", true)[0]).SelectedValue);
			Assert.Equal(new double?[] { 1, 0, 0 }, new[] { viewer.NormalVector.X, viewer.NormalVector.Y, viewer.NormalVector.Z });
			using (new ViewerPropertiesView(viewer))
				Assert.Equal(1L, viewer.SubSamplingFactors.Z.Value);
		}

		[Fact]
		public void ANodeOfAShapeSetInTheViewersOfAThreeDViewCanBeChecked()
		{
			using (var imageView = new Jaltevio.Images.ThreeD.ImageView())
			{
				imageView.Data.Add(new Jaltevio.Geometry.ShapeSet());
				using (var view = new Jaltevio.Windows.ViewersView(imageView))
				{
					var tree = (Crownwood.DotNetMagic.Controls.TreeControl)view.Controls.Find("m_treeControlViewers", true)[0];
					tree.Nodes[0].Checked = true;
					Assert.True(tree.Nodes[0].Checked);
				}
			}
		}

		[Fact]
		public void AClosedViewersViewNoLongerFollowsItsViewersVisibility()
		{
			using (var imageView = new Jaltevio.Images.ThreeD.ImageView())
			{
				var viewer = new IsoSurfaceViewer(new Jaltevio.Geometry.ShapeSet());
				imageView.Data.Add(viewer);
				Crownwood.DotNetMagic.Controls.Node node;
				using (new Jaltevio.Windows.ViewersView(imageView))
					node = ((Tags)viewer.Tag).Find<Jaltevio.Windows.ViewersView.Reference<Crownwood.DotNetMagic.Controls.Node>>().Target;
				bool shown = node.Checked;

				viewer.Visible = !viewer.Visible;

				Assert.Equal(shown, node.Checked);
			}
		}

		[Fact]
		public void AClipPageOpensOnAnEmptyShapeSetWithItsBoxAsTheLimits()
		{
			var viewer = new IsoSurfaceViewer(new Jaltevio.Geometry.ShapeSet());
			viewer.ClipBox = new Jaltevio.Geometry.BoxD(0, 0, 0, 10, 10, 10, Jaltevio.Geometry.AxisEnum.XYZ);
			using (var view = new ClipView(viewer))
				Assert.Equal(10m, ((global::System.Windows.Forms.NumericUpDown)view.Controls.Find("m_numericUpDownXMax", true)[0]).Maximum);
		}
	}

	public class ObjectSetFunctionsTests
	{
		[Fact]
		public void AnObjectSetIsExportedAsOneRowAnObjectUnderItsSortedAttributeNames()
		{
			ObjectSet objectSet = new ObjectSet();
			objectSet.Attributes.Add(typeof(float), "Perimeter");
			objectSet.Attributes.Add(typeof(float), "Area");
			Key first = objectSet.Objects.Add();
			Key second = objectSet.Objects.Add();
			objectSet[new LIString("Area"), first] = 2.5f;
			objectSet[new LIString("Perimeter"), first] = 6f;
			objectSet[new LIString("Area"), second] = 4f;
			string path = Path.GetTempFileName();
			try
			{
				Jaltevio.ObjectSets.IO.Functions.Export(objectSet, path, true, ";");

				// A value the object lacks keeps its column as a blank.
				Assert.Equal(new[] { "Key;Area;Perimeter", first + ";2.5;6", second + ";4; " }, File.ReadAllLines(path));

				Jaltevio.ObjectSets.IO.Functions.Export(objectSet, path, false, "\t");
				Assert.Equal(new[] { first + "\t2.5\t6", second + "\t4\t " }, File.ReadAllLines(path));
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
