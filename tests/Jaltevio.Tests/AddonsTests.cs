using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Jaltevio.Images.Color.Segmentation;
using Jaltevio.Images.Filtering.Kriging;
using Jaltevio.Images.Filtering.Kriging.Functions;
using Jaltevio.Images.Reconstruction;
using Jaltevio.Math.DeviationEvaluationFunctions;
using Jaltevio.NeuralNetworks.ActivationFunctions;
using Jaltevio.NeuralNetworks.CompositionFunctions;
using Xunit;

namespace Jaltevio.Tests
{
	public class AddonsTests
	{
		[Fact]
		public void NeuralNetworkWrappersAreCreatedAndDisposedOverTheEngineStandIn()
		{
			var measure = new MeanSquareError();
			Assert.NotNull(measure.ProxyHandle);
			measure.Dispose();
			// Disposing again only zeroes the same handle once more.
			measure.Dispose();

			// ProxyHandle hands back the same object on every read, not a new wrapper each time.
			using (var rate = new BalancedErrorRate())
				Assert.Same(rate.ProxyHandle, rate.ProxyHandle);

			// Identity and WeightedSum release a handle that ProxyHandle must have created first.
			var identity = new Identity();
			Assert.NotNull(identity.ProxyHandle);
			identity.Dispose();
			var sum = new WeightedSum();
			Assert.NotNull(sum.ProxyHandle);
			sum.Dispose();
		}

		[Fact]
		public void SegmentationToolsAndVariogramsAreCreatedAndDisposedOverTheEngineStandIn()
		{
			var tool = new ColorIntervalThresholdTool();
			tool.SetTolerance(new[] { 4.0, 8.0 });
			Assert.Equal(8.0, tool.Tolerance[1]);
			tool.Dispose();
			// After Dispose the handle object is still there but holds a zero pointer.
			Assert.Equal(IntPtr.Zero, tool.ProxyHandle.GetHandle());

			using (var growing = new RegionGrowingTool())
				Assert.Same(growing.ProxyHandle, growing.ProxyHandle);

			var cubic = new Cubic(3);
			// A Cubic holds a live handle from construction on, unlike Identity and WeightedSum
			// above.
			Assert.NotEqual(IntPtr.Zero, cubic.ProxyHandle.GetHandle());
			cubic.Dispose();
			Assert.Equal(IntPtr.Zero, cubic.ProxyHandle.GetHandle());
		}

		/// <summary>
		/// Writes a one-function model to a uniquely named temporary file; the caller must delete
		/// it. The model's Angle (0.5) and the function's Angle (30) differ, so the test can tell
		/// which section a value was read from.
		/// </summary>
		static string KgmFile(string functionType)
		{
			string path = Path.Combine(Path.GetTempPath(), "addons-" + Guid.NewGuid().ToString("N") + ".kgm");
			File.WriteAllLines(path, new[] {
				"[Version]", "Version=1",
				"[Model]", "VariableCount=1", "FunctionCount=1", "Anisotropic=0", "Angle=0.5", "Anisotropy=2",
				"[Function_0]", "Type=" + functionType, "Filter=1", "Anisotropic=1", "Angle=30", "Anisotropy=1.5", "Sill_0=2.25",
				"[Neighborhood]", "Width=5", "Height=3" });
			return path;
		}

		[Fact]
		public void AKrigingModelIsReadFromAKgmFile()
		{
			string path = KgmFile("7");
			try
			{
				// Read returns an object, so it is cast to IModel here.
				var model = (IModel)new KgmReader().Read(path);
				Assert.Equal(1, model.VariableCount);
				// StepCount is absent: the maximum offset takes its default of 30.
				Assert.Equal(30, model.MaximumOffset);
				Assert.Equal(0.5, model.Angle);
				Assert.Equal(1, model.Functions.Count);
				// Function type 7 must map to Cauchy.
				var cauchy = Assert.IsType<Cauchy>(model.Functions[0]);
				Assert.True(cauchy.Filter);
				Assert.Equal(30.0, cauchy.Angle);
				Assert.Equal(2.25, cauchy.Sill[0]);
				Assert.Equal(5L, model.KernelSize.X);
				Assert.Equal(3L, model.KernelSize.Y);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void TheKgmReaderRefusesOtherFilesAndFunctionTypesWithoutAClass()
		{
			var reader = new KgmReader();
			// CanRead refuses by returning false and handing back the error through the ref
			// argument; it does not throw.
			var options = Jaltevio.IO.ConversionOptionsEnum.Read;
			Jaltevio.System.IException exception = null;
			Assert.False(reader.CanRead("model.txt", ref options, ref exception));
			Assert.NotNull(exception);

			// 12 is a reserved slot of the function table, 16 lies past its end.
			foreach (string type in new[] { "12", "16" })
			{
				string path = KgmFile(type);
				try
				{
					// The refusal is the library's own Jaltevio.System.Exception, not
					// System.Exception.
					Assert.Throws<Jaltevio.System.Exception>(() => reader.Read(path));
				}
				finally
				{
					File.Delete(path);
				}
			}
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void AVariogramReadsBackTheXmlItWrites(bool indent)
		{
			var text = new StringWriter();
			using (var cubic = new Cubic(2))
			{
				// Sill[1] is written below, so Cubic(2) must provide at least two sills.
				cubic.Filter = true;
				cubic.Angle = 45;
				cubic.Sill[0] = 1.5;
				cubic.Sill[1] = 0.25;
				// Indented, the reader (which keeps whitespace) meets a whitespace node before the Sill element.
				using (var w = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = indent }))
				{
					w.WriteStartElement("Function");
					cubic.WriteXml(w);
					w.WriteEndElement();
				}
			}
			using (var r = XmlReader.Create(new StringReader(text.ToString())))
			{
				// The wrapper element is consumed here, so the reading constructor starts at the
				// function's first child.
				r.ReadStartElement("Function");
				using (var read = new Cubic(r))
				{
					Assert.True(read.Filter);
					Assert.Equal(45.0, read.Angle);
					Assert.Equal(1.5, read.Sill[0]);
					Assert.Equal(0.25, read.Sill[1]);
				}
			}
		}

		[Fact]
		public void AVariogramReadsSillsUpToTheFirstMissingIndex()
		{
			// Element names stay as they are in the format. The Sill element skips Value_1 on
			// purpose.
			string xml = "<F><Filter>False</Filter><P1>0</P1><P2>0</P2><A>False</A><Angle>0</Angle><Ani>1</Ani>" +
				"<Sill Value_0=\"3\" Value_2=\"7\" /></F>";
			using (var r = XmlReader.Create(new StringReader(xml)))
			{
				r.ReadStartElement("F");
				using (var gaussian = new Gaussian(r))
				{
					// Gaussian(r) has a third sill slot, which stays at its default of 0.
					Assert.Equal(3.0, gaussian.Sill[0]);
					// Value_1 is missing: Value_2 is not read.
					Assert.Equal(0.0, gaussian.Sill[2]);
				}
			}
		}

		[Fact]
		public void AnEnumeratorOfAFunctionCollectionStopsOnceTheCollectionChanges()
		{
			var model = new Model();
			model.Functions.Add(new Cubic(1));
			// The enumerator is taken and advanced before the collection changes.
			IEnumerator<IFunction> items = model.Functions.GetEnumerator();
			Assert.True(items.MoveNext());
			model.Functions.Add(new Gaussian(1));
			Assert.Throws<InvalidOperationException>(() => items.MoveNext());

			// A new enumeration sees both functions.
			int count = 0;
			foreach (IFunction function in model.Functions)
				count++;
			Assert.Equal(2, count);
		}

		/// <summary>
		/// The main program's kriging view builds its variogram, model and filter steps; the filter step
		/// starts with a kernel of 5 × 5.
		/// </summary>
		[Fact]
		public void TheKrigingViewBuildsItsThreeSteps()
		{
			// MainFormShown and Leave come as a pair; finally makes Leave run even when an
			// assertion fails.
			MainProgramTests.MainFormShown();
			try
			{
				using (var view = new Aphelion4.Controls.KrigingView())
				{
					// Find searches nested controls too; [0] throws if the control is renamed.
					var kernelX = (global::System.Windows.Forms.NumericUpDown)view.FilterStepView.Controls.Find("m_numericUpDownKernelXSize", true)[0];
					Assert.Equal(5m, kernelX.Value);
				}
			}
			finally
			{
				MainProgramTests.Leave();
			}
		}

		[Fact]
		public void MultiFocusScaleWeightsFollowTheWeightingType()
		{
			var options = new MultiFocusFromResiduesOptions { ScaleCount = 3, ScaleWeightingType = ScaleWeightingTypeEnum.swtLinearScaleWeighting };
			// Linear weighting gives scale i the weight i, from 1 to ScaleCount.
			Assert.Equal(new[] { 1.0, 2.0, 3.0 }, options.ScaleWeights);
			options.ScaleWeightingType = ScaleWeightingTypeEnum.swtNoScaleWeighting;
			Assert.Equal(new[] { 1.0, 1.0, 1.0 }, options.ScaleWeights);

			// Weights from a table are left as they are when the scale count changes.
			options.ScaleWeightingType = ScaleWeightingTypeEnum.swtScaleWeightingUsingTable;
			options.ScaleCount = 5;
			// The table keeps its old three weights, though ScaleCount is now 5.
			Assert.Equal(3, options.ScaleWeights.Length);
		}
	}
}
