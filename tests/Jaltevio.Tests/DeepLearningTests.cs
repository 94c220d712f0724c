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
		public void AClassifiedImageBecomesARowOfItsTopClassAndScore()
		{
			Image image = new Image(new Jaltevio.Geometry.Coordinates(4, 3, Jaltevio.Geometry.AxisEnum.X | Jaltevio.Geometry.AxisEnum.Y), new UniformFormat(new StorageOrder("XY")));
			ExtendedPropertiesHelper.Name[image] = new LIString("Slide 1", false);
			ObjectSet objectSet = new ObjectSet();

			Functions.Process(image, new Net(), objectSet, new[] { 0.5 }, false, false, false);

			Key key = Assert.Single(objectSet.Objects.Keys);
			Assert.Equal("Slide 1", objectSet[new LIString("ImageName"), key]);
			Assert.Equal("cell", objectSet[new LIString("Head_ClassName"), key]);
			Assert.Equal(0.9f, objectSet[new LIString("Head_Score"), key]);
			// An image with no file has no path column.
			Assert.False(objectSet.Attributes.Contains("FilePath"));
		}
	}
}
