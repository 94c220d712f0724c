using System;
using System.Collections.Generic;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Images.Color;
using Jaltevio.Images.Color.Segmentation;
using Xunit;

namespace Jaltevio.Tests
{
	public class ColorTests
	{
		[Fact]
		public void AColorImageChangesItsColorSpaceByItsSymbolAndAGreyImageIsRefused()
		{
			// This is a 4 by 3 image with three bands and the B axis first in storage.
			UniformColorFormat format = new UniformColorFormat(new StorageOrder("BXY"));
			format.ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];
			Image image = new Image(new Coordinates(4, 3, 3, AxisEnum.X | AxisEnum.Y | AxisEnum.B), format);

			Jaltevio.Images.Color.Conversion.Functions.SetColorSpace(image, "BGR");

			IColorFormat colorFormat = (IColorFormat)image.Format;
			Assert.Equal("BGR", colorFormat.ColorSpace.Symbol);
			// The band names follow the new space, so band 0 becomes Blue.
			Assert.Equal("Blue", colorFormat.BandNames[0].Value);
			// A symbol missing from the colour space table throws, and the image keeps its BGR
			// space.
			Assert.Throws<KeyNotFoundException>(() => Jaltevio.Images.Color.Conversion.Functions.SetColorSpace(image, "Lab"));
			Assert.Equal("BGR", colorFormat.ColorSpace.Symbol);

			Image grey = new Image(new Coordinates(4, 3, AxisEnum.X | AxisEnum.Y), new UniformFormat(new StorageOrder("XY")));
			// Assert.Throws matches the exact type, so the refusal must be a plain Exception and
			// not a subclass of it.
			Exception refused = Assert.Throws<Exception>(() => Jaltevio.Images.Color.Conversion.Functions.SetColorSpace(grey, "BGR"));
			Assert.Equal("Color image expected", refused.Message);
		}

		[Fact]
		public void ASegmentationViewTakesTheToolsColorSpaceThenTheImagesThenRGB()
		{
			ColorIntervalThresholdTool tool = new ColorIntervalThresholdTool();
			// With no colour space on the tool and no image, the view falls back to RGB.
			Assert.Equal("RGB", ColorIntervalThresholdToolView.GetColorSpace(tool).Symbol);

			UniformColorFormat format = new UniformColorFormat(new StorageOrder("BXY"));
			format.ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["BGR"];
			tool.Image = new Image(new Coordinates(4, 3, 3, AxisEnum.X | AxisEnum.Y | AxisEnum.B), format);
			Assert.Equal("BGR", ColorIntervalThresholdToolView.GetColorSpace(tool).Symbol);

			// The tool's own colour space wins over the image's.
			tool.ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];
			Assert.Equal("RGB", ColorIntervalThresholdToolView.GetColorSpace(tool).Symbol);
		}

		/// <summary>
		/// A distance above the panel's first maximum (100) but within the output's maximum distance
		/// is shown as it is: the maxima are raised before the values are set.
		/// </summary>
		[Fact]
		public void TheDistancePanelShowsADistanceAboveItsOldMaximumOnceTheOutputRaisesIt()
		{
			ColorDistanceThresholdTool tool = new ColorDistanceThresholdTool();
			Image output = new Image(new Coordinates(4, 3, AxisEnum.X | AxisEnum.Y), new UniformFormat(new StorageOrder("XY")));
			// The maximum distance is set on the output before it reaches the tool. It is above
			// the distance of 300 that the panel must show.
			Jaltevio.System.ExtendedPropertiesHelper.Value[output, new Jaltevio.System.LIString("Property.Image.ColorDistanceThreshold.MaximumDistance")] = 441.0;
			tool.Output = output;
			tool.Distance = 300;
			using (ColorDistanceThresholdToolView view = new ColorDistanceThresholdToolView())
			{
				view.ApplyToolState(tool);
				// NumericUpDown.Value is a decimal, hence 300m.
				Assert.Equal(300m, ((global::System.Windows.Forms.NumericUpDown)view.Controls.Find("m_numericUpDownDistance", true)[0]).Value);
			}
		}
	}
}
