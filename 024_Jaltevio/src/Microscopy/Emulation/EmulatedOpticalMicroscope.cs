/*
 * Assembles the emulated optical microscope device from three facets: a stage, a microscope and a
 * camera built on both. Each facet's Device is set before it is added, and microscope
 * magnification changes rely on this to find the camera.
 */
using Jaltevio.System;

namespace Jaltevio.Microscopy.Emulation
{
	public class EmulatedOpticalMicroscope : Device
	{	// inner

		// construction
		public EmulatedOpticalMicroscope()
			: base(new LIString("Jaltevio.Driver.EmulatedMicroscope.EmulatedMicroscope Driver"), new LIString("Jaltevio.Driver.EmulatedMicroscope.Emulated Optical Microscope"), "", new DeviceFacetCollection())
		{
			EmulatedStage stage = new EmulatedStage();
			EmulatedMicroscope microscope = new EmulatedMicroscope();
			EmulatedCamera camera = new EmulatedCamera(stage, microscope);
			stage.Device = this;
			camera.Device = this;
			microscope.Device = this;

			this.Facets.Add(stage);
			this.Facets.Add(camera);
			this.Facets.Add(microscope);
		}
	}
}
