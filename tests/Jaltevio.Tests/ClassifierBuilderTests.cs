using System;
using System.IO;
using System.Linq;
using Jaltevio.ClassifierBuilder;
using Jaltevio.Classification.RandomForest;
using Jaltevio.Measurements;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Xunit;
using Globals = Jaltevio.Measurements.Globals;

namespace Jaltevio.Tests
{
	// The builder's main form holds the classifier dialog, whose random forest generator refuses
	// its licence when it is made: the tests start behind it, on the builder's own classes.
	public class ClassifierBuilderTests : IDisposable
	{
		static readonly Type Shape = typeof(Jaltevio.Geometry.TwoD.IShape);
		static readonly Type ShapeND = typeof(Jaltevio.Geometry.IShapeND);

		// The measurements that the engine's measurers register at initialization.
		public ClassifierBuilderTests()
		{
			Globals.Measurements.Add(Shape, new Measurement(new LIString("Measurement.Shape.TwoD.Area"), typeof(float), null));
			Globals.Measurements.Add(Shape, new Measurement(new LIString("Measurement.Shape.TwoD.HolesArea"), typeof(float), null));
			Globals.Measurements.Add(ShapeND, new Measurement(new LIString("Measurement.Shape.ds.Feret.Diameters"), typeof(float[]), null));
		}

		public void Dispose()
		{
			Globals.Measurements.Remove(Shape);
			Globals.Measurements.Remove(ShapeND);
		}

		[Fact]
		public void TheBuilderOffersTheShapeMeasurementsItDoesNotExclude()
		{
			Assert.Equal(new[] { "Measurement.Shape.TwoD.Area" }, Jaltevio.ClassifierBuilder.Application.AvailableShapeMeasurements.Select(m => m.Name.Value));
			Assert.Empty(Jaltevio.ClassifierBuilder.Application.AvailableImageMeasurements);
		}

		[Fact]
		public void TheClassifierThatAProjectSavesClassesTheObjectsOfAnObjectSetInThePlugIn()
		{
			string folder = Path.Combine(Path.GetTempPath(), "classify-project-" + Guid.NewGuid());
			try
			{
				var project = new Project();
				project.Classes.Add(new Class("Round"));
				project.Classes.Add(new Class("Long"));
				project.Classes.Add(new Class("Other"));
				// What the classifier dialog gives the classifier it built: the attributes,
				// measurements and classes of the project.
				var forest = new RandomForest();
				forest.LoadFromR(new StringReader(ClassificationTests.Forest));
				var attributes = new LIStringCollection();
				attributes.Add(new LIString("Area", false));
				attributes.Add(new LIString("Length", false));
				var classes = new LIStringCollection();
				foreach (Class cl in project.Classes)
					classes.Add(new LIString(cl.Name, false));
				project.m_measurements.Add(new LIStringCollection());
				ExtendedPropertiesHelper.Value[forest, Project.m_attributesClassifierPropertyName] = attributes;
				ExtendedPropertiesHelper.Value[forest, Project.m_measurementsClassifierPropertyName] = project.m_measurements;
				ExtendedPropertiesHelper.Value[forest, Project.m_classesClassifierPropertyName] = classes;
				project.Classifier = forest;

				project.SaveAs(Path.Combine(folder, "Cells.xml"));
				var classifier = new Jaltevio.ObjectSets.Classification.Classifier(project.ClassifierFileName);
				var objectSet = new ObjectSet();
				objectSet.Attributes.Add(typeof(float), "Area");
				objectSet.Attributes.Add(typeof(float), "Length");
				Key key = objectSet.Objects.Add();
				objectSet[new LIString("Area"), key] = 8f;
				objectSet[new LIString("Length"), key] = 3f;
				classifier.Classify(objectSet, 0.5);

				Assert.True(global::System.IO.File.Exists(Path.Combine(folder, "Cells.classifier")));
				Assert.Equal("Long", objectSet[new LIString("CLASS"), key]);
			}
			finally
			{
				if (Directory.Exists(folder))
					Directory.Delete(folder, true);
			}
		}
	}
}
