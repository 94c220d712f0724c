using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Jaltevio.Microscopy;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class MultiFieldCaptureTests
	{
		static readonly string Bin = Path.GetDirectoryName(typeof(MultiFieldCaptureTests).Assembly.Location);

		/// <summary>
		/// Program.CreateMicroscopes on the composite microscope shipped as a sample (bin/Microscopes):
		/// its driver named by its full path (the test runner is not the program) and a slide under its
		/// camera, so that the stage has room to move.
		/// </summary>
		static IDevice CreateMicroscope()
		{
			string fileName = Path.Combine(Path.GetTempPath(), "Emulated Optical Microscope.xml");
			File.WriteAllText(fileName, File.ReadAllText(Path.Combine(Bin, "Microscopes", "Emulated Optical Microscope.xml"))
				.Replace(">Jaltevio.Driver.EmulatedMicroscope.dll<", ">" + Path.Combine(Bin, "Jaltevio.Driver.EmulatedMicroscope.dll") + "<")
				.Replace("<VirtualImage></VirtualImage>", "<VirtualImage>" + Path.Combine(PadsTests.ShippedImages, "WCCo_SEM_CBE.tif") + "</VirtualImage>"));
			var microscope = new CompositeMicroscope(fileName);
			File.Delete(fileName);
			Globals.Devices.Add(microscope);
			foreach (IDeviceFacet facet in microscope.Facets)
				facet.Open = true;
			microscope.Facets.Find<IStage>().Initialize();
			return microscope;
		}

		/// <summary>
		/// The program's loader of managed plug-ins (Application.InternalLoadLibrary) registers the
		/// plug-in's Library as an activity provider (whose licence check refuses to insert the
		/// activity). Behind it, a capture over the sample microscope: 033's tool, with an equidistant
		/// sampler and the snake order, sends the stage to each field of a region and snaps there.
		/// </summary>
		[Fact]
		public void AMultiFieldCaptureOverTheEmulatedMicroscopeVisitsTheFieldsOfARegionInSnakeOrder()
		{
			Assert.True(Aphelion4.Application.InternalLoadLibrary(Path.Combine(Bin, "Jaltevio.MultiFieldCapture.dll")));
			Assert.Contains(Aphelion4.Application.m_activityProviders, p => p.GetType().FullName == "Jaltevio.MultiFieldCapture.Library");

			IDevice microscope = CreateMicroscope();
			var stage = microscope.Facets.Find<IStage>();
			var visited = new List<string>();
			stage.PositionChanged += (s, e) => visited.Add(string.Format(CultureInfo.InvariantCulture, "{0:0.00} {1:0.00}", stage.Position.X, stage.Position.Y));

			var tool = new MultiFieldCaptureTool { Device = microscope, Save = false, FieldSize = new Jaltevio.Geometry.CoordinatesD(0.64, 0.48, Jaltevio.Geometry.AxisEnum.X | Jaltevio.Geometry.AxisEnum.Y) };
			tool.Regions.Add(new Region(new Jaltevio.Geometry.TwoD.RectangleF(0f, 0f, 1.92f, 0.96f))
				{ RegionSampler = new Jaltevio.Microscopy.RegionSamplers.Equidistant(0.0, 0.0), ScanningOrder = new Jaltevio.Microscopy.ScanningOrders.Snake() });
			var snapped = new List<IField>();
			tool.FieldAvailable += (s, e) => snapped.Add(e.Field);
			tool.Start();
			for (DateTime end = DateTime.Now.AddSeconds(30); tool.ExecutionState == ExecutionStateEnum.esRunning && DateTime.Now < end; )
				global::System.Windows.Forms.Application.DoEvents();

			Assert.Equal(new[] { "0.32 0.24", "0.96 0.24", "1.60 0.24", "1.60 0.72", "0.96 0.72", "0.32 0.72" }, visited);
			Assert.Equal(new int?[] { 0, 1, 2, 2, 1, 0 }, snapped.Select(f => f.Column));
			Assert.Equal(new long?[] { 64, 48 }, new[] { snapped[5].Images[0].Size.X, snapped[5].Images[0].Size.Y });
			Globals.Devices.Remove(microscope);
		}
	}
}
