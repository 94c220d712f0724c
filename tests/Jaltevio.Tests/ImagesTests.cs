using System;
using System.IO;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Images.IO;
using Jaltevio.IO;
using Jaltevio.Measurements;
using Jaltevio.ObjectSets;
using Jaltevio.PointClouds;
using Jaltevio.System;
using System.Text;
using System.Xml;
using Xunit;
using File = System.IO.File;

namespace Jaltevio.Tests
{
	public class ImagesTests : IDisposable
	{
		/// <summary>A bitmap reader of .tif files that notes the file it is asked to read.</summary>
		private class NotingReader : IBitmapReader
		{
			public string FileName;
			private IStringCollection m_extensions = new StringCollection();

			public NotingReader() { m_extensions.Add("tif"); }

			public IStringCollection Extensions { get { return m_extensions; } }
			public string Description { get { return "Noting reader"; } }
			public Type Type { get { return typeof(IImage); } }
			public IWriter Writer { get; set; }
			public object Read(string fileName) { return Read(fileName, ConversionOptionsEnum.Default, null); }
			public object Read(string fileName, ConversionOptionsEnum conversionOptions) { return Read(fileName, conversionOptions, null); }
			public object Read(string fileName, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties) { FileName = fileName; return null; }
			public void Read(string fileName, object target) { FileName = fileName; }
			public void Read(string fileName, object target, ConversionOptionsEnum conversionOptions) { FileName = fileName; }
			public void Read(string fileName, object target, IBox region, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties) { FileName = fileName; }

			public bool GetFormat(string fileName, out ICoordinates size, out IFormat format, out ConversionOptionsEnum conversionOptions, out IException exception)
			{
				size = null; format = null; conversionOptions = ConversionOptionsEnum.Default; exception = null;
				return true;
			}
		}

		private readonly string m_first = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
		private readonly string m_second = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
		private readonly NotingReader m_reader = new NotingReader();

		public ImagesTests()
		{
			Jaltevio.Images.IO.Globals.ImageFolders.Add(m_first);
			Jaltevio.Images.IO.Globals.ImageFolders.Add(m_second);
			// Preferred to the engine's own TIFF reader.
			Jaltevio.Images.IO.Globals.BitmapReaders.Insert(0, m_reader);
		}

		public void Dispose()
		{
			Jaltevio.Images.IO.Globals.BitmapReaders.Remove(m_reader);
			Jaltevio.Images.IO.Globals.ImageFolders.Remove(m_first);
			Jaltevio.Images.IO.Globals.ImageFolders.Remove(m_second);
			Directory.Delete(m_first, true);
			Directory.Delete(m_second, true);
		}

		[Fact]
		public void AnImageReadByItsBareNameIsReadFromTheImageFolderHoldingIt()
		{
			string path = Path.Combine(m_second, "Pads.tif");
			File.WriteAllBytes(path, new byte[] { 0 });

			Image image = new Image();
			image.Read("Pads.tif");

			Assert.Equal(path, m_reader.FileName);
			Assert.Equal(path, image.FileName);
			Assert.True(image.Saved);
		}

		[Fact]
		public void TheFirstImageFolderHoldingTheFileWinsAndANameFoundNowhereThrows()
		{
			File.WriteAllBytes(Path.Combine(m_first, "Clocks.tif"), new byte[] { 0 });
			File.WriteAllBytes(Path.Combine(m_second, "Clocks.tif"), new byte[] { 0 });

			Jaltevio.Images.IO.Globals.BitmapReaders.Read("Clocks.tif", ConversionOptionsEnum.Default, null);

			Assert.Equal(Path.Combine(m_first, "Clocks.tif"), m_reader.FileName);
			Assert.Throws<FileNotFoundException>(() => Jaltevio.Images.IO.Globals.BitmapReaders.Read("WCCo.tif", ConversionOptionsEnum.Default, null));
		}

		[Fact]
		public void ReadersAreFoundByExtensionAndAFileNoReaderListsIsRefused()
		{
			File.WriteAllBytes(Path.Combine(m_first, "Ceramic.psd"), new byte[] { 0 });

			Assert.Same(m_reader, Jaltevio.Images.IO.Globals.BitmapReaders.FindFirst(".TIF", false));
			Assert.Null(Jaltevio.Images.IO.Globals.BitmapReaders.FindFirst("TIF", true));
			Assert.Throws<global::System.Exception>(() => Jaltevio.Images.IO.Globals.BitmapReaders.Read("Ceramic.psd", ConversionOptionsEnum.Default, null));
		}
	}

	public class MeasurementsTests
	{
		private static readonly Type Shape = typeof(Jaltevio.Geometry.TwoD.IShape);

		[Fact]
		public void MeasurementsAskedByNameAreTheProgramsOwnAndSurviveTheSettingsFile()
		{
			MeasurementsDictionary asked = new MeasurementsDictionary();
			asked.Add(Shape, "Measurement.Shape.TwoD.Perimeter");
			asked.Add(Shape, new LIString("Measurement.Shape.TwoD.Area"));

			StringBuilder xml = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(xml))
			{
				asked.WriteXml(writer);
			}
			MeasurementsDictionary read = new MeasurementsDictionary();
			using (XmlReader reader = XmlReader.Create(new StringReader(xml.ToString())))
			{
				reader.MoveToContent();
				read.ReadXml(reader);
			}

			Assert.Equal(new[] { Shape }, read.Keys);
			Assert.Equal(new[] { "Measurement.Shape.TwoD.Perimeter", "Measurement.Shape.TwoD.Area" }, new[] { read[Shape][0].Name.Value, read[Shape][1].Name.Value });
			IMeasurement area = read.Find(Shape, "Measurement.Shape.TwoD.Area");
			Assert.Equal(typeof(double), area.ValueType);
			Assert.NotSame(Jaltevio.Measurements.Globals.Measurements.Find(Shape, "Measurement.Shape.TwoD.Area"), area);
		}

		[Fact]
		public void AMeasurementNoMeasurerGivesIsRefused()
		{
			MeasurementsDictionary asked = new MeasurementsDictionary();

			Assert.Throws<global::System.Exception>(() => asked.Add(Shape, "Roundness"));
			Assert.Throws<global::System.Exception>(() => asked.Add(typeof(Jaltevio.Geometry.TwoD.ILineF), "Area"));
			Assert.Equal(0, asked.Count);
		}

		[Fact]
		public void AResolutionOnTheChannelAxisCanBeEditedForAnImageWithChannels()
		{
			var image = new Image(new Coordinates(4, 3, 3, AxisEnum.X | AxisEnum.Y | AxisEnum.B), new UniformFormat(new StorageOrder("BXY")));
			var window = new ImageView();
			window.Data.Add(image);
			using (var view = new ResolutionView())
			{
				var resolution = new Resolution(AxisEnum.X | AxisEnum.Y | AxisEnum.B);
				ExtendedPropertiesHelper.Name[resolution] = new LIString("channels", false);
				var resolutions = new ResolutionCollection();
				resolutions.Add(resolution);
				view.Resolutions = resolutions;
				view.Window = window;
				view.CurrentResolution = resolution;

				Assert.False((bool)typeof(ResolutionView).GetField("m_axesMismatch", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).GetValue(view));
			}
		}

		[Fact]
		public void ResolutionsReadBackFromTheirFileKeepTheirBaseAndScaleItsValues()
		{
			IUnit micrometre = Jaltevio.Measurements.Globals.Units["µm"];
			Resolution objective = new Resolution(Jaltevio.Geometry.AxisEnum.XY);
			objective[Jaltevio.Geometry.AxisEnum.X] = 2;
			objective[Jaltevio.Geometry.AxisEnum.Y] = 2;
			objective.Unit[Jaltevio.Geometry.AxisEnum.X] = micrometre;
			objective.Unit[Jaltevio.Geometry.AxisEnum.Y] = micrometre;
			ExtendedPropertiesHelper.Name[objective] = new LIString("10x", false);
			Resolution zoomed = new Resolution();
			zoomed.BaseResolution = objective;
			zoomed.MultiplierFactor = 1.5;
			ExtendedPropertiesHelper.Name[zoomed] = new LIString("15x", false);
			ResolutionCollection resolutions = new ResolutionCollection();
			resolutions.Add(objective);
			resolutions.Add(zoomed);

			StringBuilder xml = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(xml))
			{
				resolutions.WriteXml(writer);
			}
			ResolutionCollection read = new ResolutionCollection();
			using (XmlReader reader = XmlReader.Create(new StringReader(xml.ToString())))
			{
				reader.MoveToContent();
				read.ReadXml(reader);
			}

			Assert.Equal(2, read.Count);
			Assert.Same(read[0], read[1].BaseResolution);
			Assert.True(read[1].IsMultipleOf(read[0]));
			Assert.False(read[0].IsMultipleOf(read[1]));
			Assert.Equal(3.0, read[1][Jaltevio.Geometry.AxisEnum.Y], 9);
			Assert.Same(micrometre, read[1].Unit[Jaltevio.Geometry.AxisEnum.X]);
		}

		[Fact]
		public void UnitsConvertThroughTheirBaseUnitsAndOnlyBetweenCompatibleOnes()
		{
			IUnitCollection units = Jaltevio.Measurements.Globals.Units;
			Unit mil = new Unit("mil", new LIString("Unit.mil"));
			mil.Multiplier = 25.4E-6;
			mil.Factors.Add(units["m"]);

			Assert.Equal(2.5, units["µm"].Convert(2500, units["mm"]), 9);
			Assert.Equal(0.0254, mil.Convert(1, units["mm"]), 9);
			Assert.Equal(global::System.Math.PI, units["°"].Convert(180, units["rad"]), 9);
			Assert.Equal("m", mil.SIExpression);
			Assert.False(units["mm"].IsCompatible(units["rad"]));
			Assert.Throws<global::System.Exception>(() => units["mm"].Convert(1, units["px"]));
		}
	}

	public class ObjectSetsTests
	{
		[Fact]
		public void AnObjectSetHoldsAValueAnObjectAndAttributeAndDropsThemWithTheObject()
		{
			ObjectSet objectSet = new ObjectSet();
			IAttribute area = objectSet.Attributes.Add(typeof(float), "Area");
			Key first = objectSet.Objects.Add();
			Key second = objectSet.Objects.Add();

			objectSet[new LIString("Area"), first] = 2.5f;
			objectSet[new LIString("Area"), second] = 4f;
			objectSet.Objects.Remove(first);

			Assert.Equal(new[] { 1L, 2L }, new[] { first.Value, second.Value });
			Assert.Null(area[first]);
			// A set without a name leaves its attribute named alone.
			Assert.Equal("Area", area.Name().LocalizedString);
			Assert.Equal(4f, objectSet[new LIString("Area"), second]);
			Assert.Throws<global::System.Exception>(() => objectSet[new LIString("Area"), first]);
			Assert.Throws<global::System.Exception>(() => objectSet[new LIString("Perimeter"), second]);
		}

		[Fact]
		public void AShapeAttributeIsADrawableShapeSetWhoseEnumeratorFailsAfterAChange()
		{
			ObjectSet objectSet = new ObjectSet();
			ISpatialAttribute shapes = objectSet.Attributes.Add(typeof(Jaltevio.Geometry.TwoD.IRectangleF), "BITMAP") as ISpatialAttribute;
			Key first = objectSet.Objects.Add();
			Key second = objectSet.Objects.Add();
			shapes.SetValue(first, new Jaltevio.Geometry.TwoD.RectangleF(0, 0, 4, 2, AxisEnum.XY));
			shapes.SetValue(second, new Jaltevio.Geometry.TwoD.RectangleF(1, 1, 3, 3, AxisEnum.XY));

			IShapeSet set = (IShapeSet)shapes;
			var enumerator = set.GetEnumerator();
			Assert.True(enumerator.MoveNext());
			set.RemoveAt(0);

			Assert.IsAssignableFrom<Jaltevio.Drawing.IDrawable>(shapes);
			Assert.Equal(AxisEnum.XY, shapes.Axes);
			Assert.Equal(2, shapes.Dimension);
			Assert.Throws<InvalidOperationException>(() => enumerator.MoveNext());
			Assert.Throws<InvalidOperationException>(() => enumerator.Current);
			Assert.IsNotAssignableFrom<ISpatialAttribute>(objectSet.Attributes.Add(typeof(float), "Area"));
		}

		[Fact]
		public void AttributeNamesAreUniqueWithoutCaseUnlessCaseSensitiveAttributesIsSet()
		{
			ObjectSet objectSet = new ObjectSet();
			objectSet.Attributes.Add(typeof(float), "Area");

			Assert.Throws<global::System.Exception>(() => objectSet.Attributes.Add(typeof(int), "AREA"));
			Assert.Same(objectSet.Attributes["Area"], objectSet.Attributes["area"]);
			Jaltevio.ObjectSets.Globals.CaseSensitiveAttributes = true;
			try
			{
				objectSet.Attributes.Add(typeof(int), "AREA");
				Assert.Equal(2, objectSet.Attributes.Count);
				Assert.Null(objectSet.Attributes["area"]);
			}
			finally
			{
				Jaltevio.ObjectSets.Globals.CaseSensitiveAttributes = false;
			}
		}
	}

	public class PointCloudsTests
	{
		/// <summary>A reader of .xyz files giving the cloud it reads into the points it was made with.</summary>
		private class PointsReader : IReader
		{
			private readonly PointXYZI[] m_points;
			private readonly IStringCollection m_extensions = new StringCollection();

			public PointsReader(params PointXYZI[] points) { m_points = points; m_extensions.Add("xyz"); }

			public string Description { get { return "Points reader"; } }
			public Type Type { get { return typeof(IPointCloud); } }
			public IStringCollection Extensions { get { return m_extensions; } }
			public IWriter Writer { get; set; }
			public object Read(string fileName) { return null; }
			public object Read(string fileName, ConversionOptionsEnum conversionOptions) { return null; }
			public object Read(string fileName, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties) { return null; }
			public void Read(string fileName, object target) { ((IPointCloud)target).Points = m_points; }
			public void Read(string fileName, object target, ConversionOptionsEnum conversionOptions) { Read(fileName, target); }
		}

		[Fact]
		public void APointCloudReadByTheReaderOfItsExtensionIsBoundedByItsPoints()
		{
			PointsReader reader = new PointsReader(new PointXYZI(1, 5, -2, 0.5), new PointXYZI(-3, 2, 4, 1), new PointXYZI(0, 7, 1));
			Jaltevio.IO.Globals.Readers.Add(reader);
			try
			{
				PointCloud cloud = new PointCloud();
				cloud.Read("scan.xyz");
				Jaltevio.Geometry.IBoxD bounds = cloud.Bounds;

				Assert.Equal(3L, cloud.Count);
				Assert.Equal("scan.xyz", cloud.FileName);
				Assert.Equal(new double[] { -3, 2, -2 }, new[] { bounds.P1[0], bounds.P1[1], bounds.P1[2] });
				Assert.Equal(new double[] { 1, 7, 4 }, new[] { bounds.P2[0], bounds.P2[1], bounds.P2[2] });
				Assert.Null(new PointCloud().Bounds);
				Assert.Throws<global::System.Exception>(() => new PointCloud().Read("scan.ply"));
			}
			finally
			{
				Jaltevio.IO.Globals.Readers.Remove(reader);
			}
		}
	}

	public class FormatsTests
	{
		[Fact]
		public void AnImageTakesTheBytesOfItsPixelsAndBordersInItsNumericType()
		{
			UniformFormat format = new UniformFormat(new StorageOrder("BXY"));
			Jaltevio.Geometry.Coordinates size = new Jaltevio.Geometry.Coordinates(10, 4);
			Image image = new Image(size, format);

			Assert.Equal(40L, image.Format.ByteSize(image.Size));
			format.NumericType = NumericTypeEnum.ntInt16;
			Assert.Equal(80L, format.ByteSize(size));
			format.NumericType = NumericTypeEnum.ntUInt1;
			Assert.Equal(5L, format.ByteSize(size));
			format.NumericType = NumericTypeEnum.ntComplexD;
			format.LowBorderSize = new Jaltevio.Geometry.Coordinates(1, 1);
			format.HighBorderSize = new Jaltevio.Geometry.Coordinates(1, 1);
			Assert.Equal(12L * 6 * 16, format.ByteSize(size));
			Assert.Equal(2, format.StorageOrder.AxisIndex(Jaltevio.Geometry.AxisEnum.Y));
			Assert.Equal(Jaltevio.Geometry.AxisEnum.B, format.StorageOrder.Axis(0));
			Assert.Equal(-1, format.StorageOrder.AxisIndex(Jaltevio.Geometry.AxisEnum.Z));
		}
	}
}
