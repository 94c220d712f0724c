using System;
using Jaltevio.Images.Capture;
using Jaltevio.Microscopy;
using Jaltevio.Microscopy.Emulation;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class EmulatedMicroscopeTests
	{
		static void ReadSettings(Action<global::System.Xml.XmlReader> readXml, string xml)
		{
			using (var r = new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(xml)))
			{
				r.WhitespaceHandling = global::System.Xml.WhitespaceHandling.None;
				r.Read();
				r.MoveToContent();
				readXml(r);
			}
		}

		/// <summary>
		/// The emulated optical microscope opened as its settings give it: a 10x objective, a camera
		/// without a slide (or on the given one), whose frames show the stage position.
		/// </summary>
		static IDevice OpenedMicroscope(string slide = "")
		{
			IDevice device = new EmulatedOpticalMicroscope();
			var microscope = device.Facets.Find<IMicroscope>();
			var camera = device.Facets.Find<IVideoCamera>();
			var stage = device.Facets.Find<IStage>();
			ReadSettings(((EmulatedMicroscope)microscope).ReadXml, "<EmulatedMicroscope><Magnifications><Magnification Name=\"10x\" Factor=\"10\" /></Magnifications>"
				+ "<ReferenceMagnification>10x</ReferenceMagnification><ReferencePixelSize>0.001</ReferencePixelSize></EmulatedMicroscope>");
			ReadSettings(((EmulatedCamera)camera).ReadXml, "<EmulatedCamera><VirtualImage>" + slide + "</VirtualImage><Unit>mm</Unit><PixelSize>0.001</PixelSize>"
				+ "<ImageWidth>64</ImageWidth><ImageHeight>48</ImageHeight></EmulatedCamera>");
			((IDeviceFacet)microscope).Open = true;
			((IDeviceFacet)stage).Open = true;
			((IDeviceFacet)camera).Open = true;
			stage.Initialize();
			return device;
		}

		[Fact]
		public void EmulatedStageMovesToAPositionAndReportsIt()
		{
			IDevice device = OpenedMicroscope();
			var stage = device.Facets.Find<IStage>();
			var camera = device.Facets.Find<IVideoCamera>();

			stage.MoveTo(new Position(0, 0, 12.5));

			Assert.Equal(12.5, stage.Position.Z);
			// The camera's Z control follows the stage.
			Assert.Equal(12.5, (double)camera.Mode.Controls[new LIString("Z", false)].Value);

			// A target beyond a bound stops at the bound.
			stage.MoveTo(new Position(0, 0, 250.0));
			Assert.Equal(100.0, stage.Position.Z);

			// A limit set beyond the hardware range stops at its bound.
			((IStageEx)stage).MaxPosition.Z = 250.0;
			Assert.Equal(100.0, ((IStageEx)stage).MaxPosition.Z);

			// On a slide, X and Y run from the slide's extent down to 0; the camera's controls
			// still follow the stage.
			IDevice onSlide = OpenedMicroscope(global::System.IO.Path.Combine(PadsTests.ShippedImages, "Pads.tif"));
			onSlide.Facets.Find<IStage>().MoveTo(new Position(0.05, 0.02, 0));
			var slideControls = onSlide.Facets.Find<IVideoCamera>().Mode.Controls;
			Assert.Equal(0.05, (double)slideControls[new LIString("X", false)].Value, 3);
			Assert.Equal(0.02, (double)slideControls[new LIString("Y", false)].Value, 3);
		}

		[Fact]
		public void EmulatedMicroscopeSettingsAreWrittenAndReadBack()
		{
			IDevice device = OpenedMicroscope();
			var microscope = (EmulatedMicroscope)device.Facets.Find<IMicroscope>();
			var text = new global::System.IO.StringWriter();
			using (var w = global::System.Xml.XmlWriter.Create(text))
				microscope.WriteXml(w);

			ReadSettings(microscope.ReadXml, text.ToString());

			var magnifications = (Jaltevio.System.Collections.Generic.StrongCollection<Magnification>)microscope.Controls[new LIString("Microscope.Magnifications")].Value;
			Assert.Equal(1, magnifications.Count);
			Assert.Equal("10x", ((Magnification)microscope.Controls[new LIString("Microscope.ReferenceMagnification")].Value).Name);
		}

		[Fact]
		public void EmulatedMicroscopeLibraryAddsEachFacetAsADevice()
		{
			string folder = global::System.IO.Path.GetDirectoryName(typeof(EmulatedMicroscopeTests).Assembly.Location);
			int devices = Globals.Devices.Count;

			Library.LoadLibrary(global::System.IO.Path.Combine(folder, "Jaltevio.Driver.EmulatedMicroscope.dll"));

			// The optical microscope's stage, camera and microscope, and the SEM's stage, SEM and camera.
			Assert.Equal(devices + 6, Globals.Devices.Count);
			var sem = Globals.Devices[devices + 4];
			Assert.EndsWith(" SEM", sem.Name.Value);
			Assert.NotNull(sem.Facets.Find<ISEM>());
		}

		[Fact]
		public void CameraFramesHaveTheModeSizeAndFormatAndAreMadeAgainAfterAMove()
		{
			IDevice device = OpenedMicroscope();
			var camera = device.Facets.Find<IVideoCamera>();
			var stage = device.Facets.Find<IStage>();

			var frame = camera.Snap();
			Assert.Equal(new long?[] { 64, 48 }, new[] { frame.Size.X, frame.Size.Y });
			Assert.True(frame.Format.Equals(camera.Mode.Format));
			Assert.Same(frame, camera.Snap());

			stage.MoveTo(new Position(0, 0, 5.0));
			Assert.NotSame(frame, camera.Snap());
		}
	}
}
