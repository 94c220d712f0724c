using Jaltevio.Images;
using Jaltevio.Images.Capture;
using Jaltevio.Microscopy.Emulation;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class CaptureTests
	{
		static void Read(global::System.Action<global::System.Xml.XmlReader> readXml, string xml)
		{
			// With whitespace dropped and the reader moved to the root element, each ReadXml
			// starts on its own element.
			using (var r = new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(xml)))
			{
				r.WhitespaceHandling = global::System.Xml.WhitespaceHandling.None;
				r.MoveToContent();
				readXml(r);
			}
		}

		// The emulated microscope's camera, opened with a 64 x 48 frame.
		static EmulatedCamera OpenCamera(IDevice device)
		{
			// Both casts throw unless the device's facets are the emulated classes.
			var camera = (EmulatedCamera)device.Facets.Find<IVideoCamera>();
			var microscope = (EmulatedMicroscope)device.Facets.Find<Jaltevio.Microscopy.IMicroscope>();
			Read(microscope.ReadXml, "<EmulatedMicroscope><Magnifications><Magnification Name=\"10x\" Factor=\"10\" /></Magnifications>"
				+ "<ReferenceMagnification>10x</ReferenceMagnification><ReferencePixelSize>0.001</ReferencePixelSize></EmulatedMicroscope>");
			Read(camera.ReadXml, "<EmulatedCamera><VirtualImage></VirtualImage><Unit>mm</Unit><PixelSize>0.001</PixelSize>"
				+ "<ImageWidth>64</ImageWidth><ImageHeight>48</ImageHeight></EmulatedCamera>");
			((IDeviceFacet)microscope).Open = true;
			var stage = device.Facets.Find<Jaltevio.Microscopy.IStage>();
			((IDeviceFacet)stage).Open = true;
			((IDeviceFacet)camera).Open = true;
			stage.Initialize();
			return camera;
		}

		[Fact]
		public void ASnapHandsOnTheFrameStampedWithItsDevice()
		{
			IDevice device = new EmulatedOpticalMicroscope();
			device.Name = new LIString("Scope", false);
			OpenCamera(device);
			CaptureTool tool = new CaptureTool();
			tool.CurrentDevice = device;
			IImage snapped = null;
			// Snap raises ImageAvailable before Execute returns, since snapped is checked right
			// after.
			tool.ImageAvailable += (sender, e) => snapped = e.Image;

			tool.Commands.Snap.Execute();

			Assert.NotNull(snapped);
			// With no flat field nor dark current the frame passes uncorrected; the device name is
			// stamped visibly and as an internal property, which is hidden.
			Assert.Equal("Scope", ((LIString)ExtendedPropertiesHelper.Value[snapped, new LIString("Property.Image.SourceDevice")]).ToString());
			IExtendedProperty internalName = ExtendedPropertiesHelper.Find(snapped, new LIString("Property.Internal.Image.SourceDevice"));
			// The internal property is copiable and persistent but carries no visibility feature;
			// that is what hides it.
			Assert.Equal(ExtendedPropertyFeaturesEnum.epfCopiable | ExtendedPropertyFeaturesEnum.epfPersistent, internalName.ExtendedPropertyFeatures);
		}

		[Fact]
		public void TheControlsSelectorListsTheCameraControlsThatHaveTheirOwnUI()
		{
			EmulatedCamera camera = OpenCamera(new EmulatedOpticalMicroscope());
			// Only Exposure is marked as having its own UI, so only Exposure may be listed.
			camera.Mode.Controls["Exposure"].ExtendedPropertyFeatures |= ExtendedPropertyFeatures.HasControlUI;
			using (var selector = new VideoCameraControlsSelector())
			{
				selector.VideoCamera = camera;

				Assert.Equal(new[] { "Exposure" }, global::System.Linq.Enumerable.Select(selector.Collection, name => name.ToString()));
			}
		}

		/// <summary>
		/// The dialog of the camera view's New command (its designer reads the error icons' places from
		/// its resources) offers the configurations to copy after "none" and marks a name already used.
		/// </summary>
		[Fact]
		public void TheNewConfigurationDialogOffersTheConfigurationsToCopyAndMarksAUsedName()
		{
			// A configuration with no device is enough for the dialog.
			var existing = new DeviceConfiguration((IDevice)null) { Name = new LIString("10x", false) };
			var configurations = new DeviceConfigurationCollection(null);
			configurations.Add(existing);
			using (var dialog = new DeviceConfigurationCreationDialog(configurations, existing, null))
			{
				var name = (global::System.Windows.Forms.TextBox)dialog.Controls.Find("m_textBoxDeviceConfigurationName", true)[0];
				var copyFrom = (global::System.Windows.Forms.ComboBox)dialog.Controls.Find("m_comboBoxCopyFrom", true)[0];
				// The list holds "none" first and then the one existing configuration, so index 1
				// selects it.
				Assert.Equal(2, copyFrom.Items.Count);
				copyFrom.SelectedIndex = 1;
				Assert.Same(existing, dialog.CopyFrom);

				name.Text = "10x";
				// The test reads the dialog's private m_errorProvider field by reflection;
				// renaming that field breaks it.
				var errors = (global::System.Windows.Forms.ErrorProvider)typeof(DeviceConfigurationCreationDialog).GetField("m_errorProvider", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).GetValue(dialog);
				// A name already in the collection sets a non-empty error text on the name box.
				Assert.NotEmpty(errors.GetError(name));
			}
		}
	}
}
