using System.IO;
using System.Runtime.Serialization;
using Jaltevio.Classification.RandomForest;
using Jaltevio.IO;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Xunit;
using Classifier = Jaltevio.ObjectSets.Classification.Classifier;
using ForestLibrary = Jaltevio.Classification.RandomForest.Library;

namespace Jaltevio.Tests
{
	public class ClassificationTests
	{
		// The generator's constructor holds the licence check, which refuses here: the tests start
		// behind it, on a generator whose constructor has not run.
		static RFGenerator GeneratorBehindTheLicence()
		{
			// The library is initialized before its local settings are changed. These tests need R
			// installed at this path.
			ForestLibrary.Initialize();
			// The plug-in's settings file beside the program names Debian's R.
			ForestLibrary.LocalSettings.RtermPath = "/usr/bin/R";
			// GetUninitializedObject runs neither the constructor nor the field initializers, so
			// every field starts at its default. MaxWaitTime must therefore be set by hand.
			var generator = (RFGenerator)FormatterServices.GetUninitializedObject(typeof(RFGenerator));
			generator.MaxWaitTime = 60000;
			return generator;
		}

		[Fact]
		public void RTrainsAForestFromTheSamplesWhoseTreesVoteForTheNearClass()
		{
			// The data is indexed [class][sample][feature]: five two-feature samples near (0, 0)
			// for class 0, and five near (9, 9) for class 1.
			double[][][] learning =
			{
				new[] { new[] { 0.0, 0.1 }, new[] { 0.2, 0.0 }, new[] { 0.1, 0.3 }, new[] { 0.3, 0.2 }, new[] { 0.0, 0.4 } },
				new[] { new[] { 9.0, 9.2 }, new[] { 9.4, 9.0 }, new[] { 9.1, 9.3 }, new[] { 9.3, 9.4 }, new[] { 9.2, 9.1 } },
			};
			double[][][] test = { new[] { new[] { 0.2, 0.2 } }, new[] { new[] { 9.2, 9.2 } } };
			int progressLines = 0;
			RFGenerator generator = GeneratorBehindTheLicence();
			// Progress is raised once per tree with a positive TreeCount: 50 trees give 50 counts.
			generator.Progress += (sender, e) => { if (e.TreeCount > 0) progressLines++; };

			RandomForest forest = generator.BuildAndTestRandomForest(learning, test, new RFGeneratorOptions { TreeCount = 50, RandomSeed = 7 });

			Assert.True(forest.IsClassificationRF);
			Assert.Equal(2, forest.FeatureCount);
			Assert.Equal(50, forest.TreeCount);
			Assert.Equal(7, forest.RandomSeed);
			Assert.Equal(50, progressLines);
			Assert.Equal(0, forest.Classify(new[] { 0.1, 0.2 }, out double confidenceNear0));
			Assert.Equal(1, forest.Classify(new[] { 9.5, 9.0 }, out double confidenceNear1));
			Assert.True(confidenceNear0 > 0.5 && confidenceNear1 > 0.5);
		}

		[Fact]
		public void AnErrorOfRFailsTheTraining()
		{
			double[][][] learning = { new[] { new[] { 0.0 }, new[] { 1.0 } }, new[] { new[] { 5.0 }, new[] { 6.0 } } };

			// R refuses a forest of no tree.
			var failure = Assert.Throws<TrainException>(() => GeneratorBehindTheLicence().BuildAndTestRandomForest(learning, null, new RFGeneratorOptions { TreeCount = 0 }));
			// An error reported by R carries no finer reason than Unknown.
			Assert.Equal(TrainExceptionReason.Unknown, failure.Reason);
		}

		// Three trees of one split on the first feature (at 5) and one of a split on the second
		// (at 1), written by R's getTree; classes are 1-based in the file.
		internal const string Forest =
			"Type: classification\nFeatures: 2\nV1\nV2\n\nTree number: 3\n" +
			"left daughter\tright daughter\tsplit var\tsplit point\tstatus\tprediction\n" +
			"1\t2\t3\t1\t5\t1\t0\n2\t0\t0\t0\t0\t-1\t1\n3\t0\t0\t0\t0\t-1\t2\n\n" +
			"left daughter\tright daughter\tsplit var\tsplit point\tstatus\tprediction\n" +
			"1\t2\t3\t1\t5\t1\t0\n2\t0\t0\t0\t0\t-1\t1\n3\t0\t0\t0\t0\t-1\t3\n\n" +
			"left daughter\tright daughter\tsplit var\tsplit point\tstatus\tprediction\n" +
			"1\t2\t3\t2\t1\t1\t0\n2\t0\t0\t0\t0\t-1\t3\n3\t0\t0\t0\t0\t-1\t2\n\n";

		[Fact]
		public void TheTreesVoteAndTheMajorityClassWins()
		{
			var forest = new RandomForest();
			forest.LoadFromR(new StringReader(Forest));

			// x = (2, 0): every tree goes left: classes 0, 0 and 2.
			Assert.Equal(0, forest.Classify(new[] { 2.0, 0.0 }, out double confidence));
			// The confidence is the winning class's share of votes: 2 of 3.
			Assert.Equal(2.0 / 3.0, confidence, 10);
			// x = (5, 3): a value equal to the split point goes left; the trees say 0, 0 and 1.
			Assert.Equal(0, forest.Classify(new[] { 5.0, 3.0 }, out double[] shares, out double[][] _));
			// shares has one entry per class up to the highest class voted for: two entries here,
			// three below.
			Assert.Equal(new[] { 2.0 / 3.0, 1.0 / 3.0 }, shares);
			// x = (8, 3): 1, 2 and 1: class 1 by two votes.
			Assert.Equal(1, forest.Classify(new[] { 8.0, 3.0 }, out shares, out double[][] _));
			Assert.Equal(new[] { 0.0, 2.0 / 3.0, 1.0 / 3.0 }, shares);
			// A sample with fewer features than the forest's two is refused.
			Assert.ThrowsAny<global::System.Exception>(() => forest.Classify(new[] { 1.0 }, out confidence));
		}

		[Fact]
		public void AForestFileWithoutItsTreeHeaderIsRefused()
		{
			var forest = new RandomForest();
			// Replace removes the status column from every tree header. The message names the
			// first tree as tree 0.
			string broken = Forest.Replace("split point\tstatus", "split point");

			var refusal = Assert.ThrowsAny<global::System.Exception>(() => forest.LoadFromR(new StringReader(broken)));
			Assert.StartsWith("Invalid format at tree 0", refusal.Message);
		}

		// A classifier file as the classifier builder saves it: the classifier's type name, then the
		// forest holding the attributes, measurements and classes it was built on.
		static string ClassifierFile(params string[] attributes)
		{
			var forest = new RandomForest();
			forest.LoadFromR(new StringReader(Forest));
			var attributeNames = new LIStringCollection();
			foreach (string attribute in attributes)
				attributeNames.Add(new LIString(attribute, false));
			var classes = new LIStringCollection();
			foreach (string name in new[] { "Round", "Long", "Other" })
				classes.Add(new LIString(name, false));
			var measurements = new StrongCollection<LIStringCollection>();
			// One empty measurement collection is enough for the classifier.
			measurements.Add(new LIStringCollection());
			ExtendedPropertiesHelper.Value[forest, new LIString("Property.Classifier.Attributes")] = attributeNames;
			ExtendedPropertiesHelper.Value[forest, new LIString("Property.Classifier.Measurements")] = measurements;
			ExtendedPropertiesHelper.Value[forest, new LIString("Property.Classifier.Classes")] = classes;
			string path = Path.Combine(Path.GetTempPath(), "classify-test-" + global::System.Guid.NewGuid() + ".classifier");
			using (var writer = new Jaltevio.System.Serialization.Binary.Writer(true))
			{
				writer.Write(forest.GetType().FullName);
				writer.Write(forest);
				writer.Save(path);
			}
			return path;
		}

		/// <summary>
		/// Area and Length are added in this order, matching the forest's first and second feature.
		/// </summary>
		static ObjectSet Objects(params float[][] values)
		{
			var objectSet = new ObjectSet();
			objectSet.Attributes.Add(typeof(float), "Area");
			objectSet.Attributes.Add(typeof(float), "Length");
			foreach (float[] value in values)
			{
				Key key = objectSet.Objects.Add();
				objectSet[new LIString("Area"), key] = value[0];
				objectSet[new LIString("Length"), key] = value[1];
			}
			return objectSet;
		}

		[Fact]
		public void AClassifierFileIsReadBackAndClassesTheObjectsWhoseScoreIsHighEnough()
		{
			string path = ClassifierFile("Area", "Length");
			try
			{
				new Jaltevio.ObjectSets.Classification.Library().Initialize();
				var classifier = (Classifier)Jaltevio.IO.Globals.Readers.Read(path, ConversionOptionsEnum.TranslateLoaded);
				ObjectSet objectSet = Objects(new[] { 2f, 0f }, new[] { 8f, 3f });
				Key[] keys = new Key[2];
				objectSet.Objects.Keys.CopyTo(keys, 0);

				// (2, 0) gets votes 0, 0 and 2, so Round wins with 2/3. (8, 3) gets votes 1, 2 and
				// 1, so Long wins with 2/3. Both scores are at or above 0.5.
				classifier.Classify(objectSet, 0.5);

				// The classifier is named after its file, without the extension.
				Assert.Equal(Path.GetFileNameWithoutExtension(path), classifier.ToString());
				Assert.Equal("Round", objectSet[new LIString("CLASS"), keys[0]]);
				Assert.Equal("Long", objectSet[new LIString("CLASS"), keys[1]]);
				Assert.Equal(1, objectSet[new LIString("CLASS_INDEX"), keys[1]]);
				Assert.Equal(2f / 3f, (float)objectSet[new LIString("CLASS_SCORE"), keys[1]], 5);

				// Two votes of three are below 0.7: the earlier classes are cleared, no class is given.
				classifier.Classify(objectSet, 0.7);
				Assert.Null(objectSet[new LIString("CLASS"), keys[0]]);
				Assert.Null(objectSet[new LIString("CLASS"), keys[1]]);
			}
			finally
			{
				global::System.IO.File.Delete(path);
			}
		}

		[Fact]
		public void AnObjectSetWithoutAnAttributeOfTheClassifierIsRefused()
		{
			string path = ClassifierFile("Area", "Perimeter");
			try
			{
				// Built straight from the path, with no library initialization or global readers
				// involved.
				var classifier = new Classifier(path);

				var refusal = Assert.ThrowsAny<global::System.Exception>(() => classifier.Classify(Objects(new[] { 2f, 0f }), 0));
				// The message quotes the missing attribute's name.
				Assert.Contains("'Perimeter'", refusal.Message);
			}
			finally
			{
				global::System.IO.File.Delete(path);
			}
		}

		[Fact]
		public void TheClassifierArgumentEditorOpensAClassifierFileAndRefusesAFileWithoutOne()
		{
			string path = ClassifierFile("Area", "Length");
			// The broken path is derived from the good one, so finally can delete both.
			// File.Delete does not throw for a file that was never written.
			string broken = Path.ChangeExtension(path, ".broken.classifier");
			try
			{
				new Jaltevio.ObjectSets.Classification.Library().Initialize();
				global::System.IO.File.WriteAllText(broken, "no classifier");

				Assert.IsType<Classifier>(Jaltevio.ObjectSets.Classification.ClassifierArgumentEditor.OpenClassifier(path));
				var refusal = Assert.ThrowsAny<global::System.Exception>(() => Jaltevio.ObjectSets.Classification.ClassifierArgumentEditor.OpenClassifier(broken));
				Assert.Contains("does not contain a classifier", refusal.Message);
			}
			finally
			{
				global::System.IO.File.Delete(path);
				global::System.IO.File.Delete(broken);
			}
		}
	}
}
