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
	public class ClassifierBuilderTests
	{
		[Fact]
		public void TheBuilderOffersTheShapeMeasurementsItDoesNotExclude()
		{
			// The program's measurements of any 2D shape and of a shape of any dimension, less the
			// builder's exclusions (of which the program lists Feret.Diameters). A measurer that the
			// measurements activity has given an image (an earlier test) is offered for images.
			var listed = Globals.Measurements[typeof(Jaltevio.Geometry.TwoD.IShape)].Concat(Globals.Measurements[typeof(Jaltevio.Geometry.IShapeND)]).Select(m => m.Name.Value);
			Assert.Contains("Measurement.Shape.ds.Feret.Diameters", listed);
			Assert.Equal(listed.Where(n => n != "Measurement.Shape.ds.Feret.Diameters"), Jaltevio.ClassifierBuilder.Application.AvailableShapeMeasurements.Concat(Jaltevio.ClassifierBuilder.Application.AvailableImageMeasurements).Select(m => m.Name.Value));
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
