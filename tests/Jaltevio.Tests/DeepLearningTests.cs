using System.IO;
using Jaltevio.DeepLearning;
using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Xunit;

namespace Jaltevio.Tests
{
	public class DeepLearningTests
	{
		// A network's classification head, as the engine hands it back: classes by score.
		private class ClassesHead : IClassesOutput
		{
			public string Name
			{
				get { return "Head"; }
			}

			public void GetClasses(ref Pair<string, double>[] classes, double minimumScore, bool sortByScore)
			{
				classes = new[] { new Pair<string, double>("cell", 0.9), new Pair<string, double>("debris", 0.6) };
			}

			public void GetClasses(ref Pair<int, double>[] classes, double minimumScore, bool sortByScore)
			{
				classes = new[] { new Pair<int, double>(0, 0.9), new Pair<int, double>(1, 0.6) };
			}
		}

		/// <summary>
		/// Every image gives the same single head. ExecutionOptions is null.
		/// </summary>
		private class Net : INet
		{
			public void Process(IImage image, ref INetOutput[] outputs)
			{
				outputs = new INetOutput[] { new ClassesHead() };
			}

			public string ProtoBufPath { get; set; }

			public string SavedModelPath { get; set; }

			public ITensorFlowExecutionOptions ExecutionOptions
			{
				get { return null; }
			}
		}

		[Fact]
		public void AnImageOfTheUsersOwnChosenInTheOpenDialogIsReadAsTheOpenButtonReadsIt()
		{
			// The dialog offers PNG, BMP, JPEG and TIFF files; the button reads the one chosen into a new image.
			foreach (var format in new[] { global::System.Drawing.Imaging.ImageFormat.Png, global::System.Drawing.Imaging.ImageFormat.Bmp })
			{
				// This builds a random temporary name with the format as its extension, e.g. Png
				// gives ".png".
				string fileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + "." + format.ToString().ToLower());
				using (var bitmap = new global::System.Drawing.Bitmap(5, 3))
					bitmap.Save(fileName, format);

				Image image = new Image(fileName);

				Assert.Equal(new long[] { 5, 3 }, new[] { image.Size.X.Value, image.Size.Y.Value });
				File.Delete(fileName);
			}
		}

		[Fact]
		public void AClassifiedImageBecomesARowOfItsTopClassAndScore()
		{
			Image image = new Image(new Jaltevio.Geometry.Coordinates(4, 3, Jaltevio.Geometry.AxisEnum.X | Jaltevio.Geometry.AxisEnum.Y), new UniformFormat(new StorageOrder("XY")));
			ExtendedPropertiesHelper.Name[image] = new LIString("Slide 1", false);
			ObjectSet objectSet = new ObjectSet();

			Functions.Process(image, new Net(), objectSet, new[] { 0.5 }, false, false, false);

			// Exactly one row is written for the one image.
			Key key = Assert.Single(objectSet.Objects.Keys);
			Assert.Equal("Slide 1", objectSet[new LIString("ImageName"), key]);
			Assert.Equal("cell", objectSet[new LIString("Head_ClassName"), key]);
			// The score column holds a boxed float. A double 0.9 would not compare equal.
			Assert.Equal(0.9f, objectSet[new LIString("Head_Score"), key]);
			// An image with no file has no path column.
			Assert.False(objectSet.Attributes.Contains("FilePath"));
		}
	}
}
