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

		// A fuzzy classifier of one class over two variables, Area from 0 to 10 and Length from 0 to 2,
		// in the view that edits it, on a shown form.
		static global::System.Windows.Forms.DataGridView ShownFuzzyView(out Jaltevio.Math.Classification.FuzzyLogic.IClassifier classifier, out global::System.Windows.Forms.Form form)
		{
			double[][][] learning = { new[] { new[] { 0.0, 0.0 }, new[] { 10.0, 2.0 } } };
			var types = new[] { new[] { Jaltevio.Math.Classification.FuzzyLogic.VariableTypeEnum.vtTrapezoidal, Jaltevio.Math.Classification.FuzzyLogic.VariableTypeEnum.vtTrapezoidal } };
			var generator = new Jaltevio.Math.Classification.FuzzyLogic.ClassifierGenerator();
			generator.AutoWeights = false;
			classifier = generator.Classifier(learning, learning, types, new[] { new[] { 1.0, 1.0 } }, 0.6, out double evaluation);
			var attributes = new LIStringCollection();
			attributes.Add(new LIString("Area", false));
			attributes.Add(new LIString("Length", false));
			ExtendedPropertiesHelper.Value[classifier, Project.m_attributesClassifierPropertyName] = attributes;
			var view = new FuzzyLogicClassifierView();
			view.Classifier = classifier;
			form = new global::System.Windows.Forms.Form();
			form.Controls.Add(view);
			form.Show();
			return view.Controls.OfType<global::System.Windows.Forms.DataGridView>().Single();
		}

		static void Edit(global::System.Windows.Forms.DataGridView grid, int column, int row, string text)
		{
			grid.CurrentCell = grid[column, row];
			grid.BeginEdit(true);
			grid.EditingControl.Text = text;
			grid.EndEdit();
		}

		[Fact]
		public void AWeightTypedInTheFuzzyViewAfterAHeaderClickGoesToTheVariableOfItsRow()
		{
			var grid = ShownFuzzyView(out var classifier, out var form);
			using (form)
			{
				// A click on the Max header, as a user gives it, and the weight typed in the first row.
				typeof(global::System.Windows.Forms.DataGridView).GetMethod("OnColumnHeaderMouseClick", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance)
					.Invoke(grid, new object[] { new global::System.Windows.Forms.DataGridViewCellMouseEventArgs(3, -1, 0, 0, new global::System.Windows.Forms.MouseEventArgs(global::System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0)) });
				Edit(grid, 6, 0, "7");

				int variable = grid[0, 0].Value.Equals("Area") ? 0 : 1;
				Assert.Equal(7.0, classifier.VariableWeight[0, variable]);
			}
		}

		[Fact]
		public void TextThatIsNoNumberTypedInTheFuzzyViewKeepsTheVariablesMinimum()
		{
			var grid = ShownFuzzyView(out var classifier, out var form);
			using (form)
			{
				Edit(grid, 2, 1, "abc");
				grid.CancelEdit();
				Edit(grid, 2, 1, "");
				grid.CancelEdit();

				Assert.Equal(0.0, classifier.VariableRange[0, 1].Minimum);
				Assert.Equal("0", grid[2, 1].Value);
			}
		}
	}
}
