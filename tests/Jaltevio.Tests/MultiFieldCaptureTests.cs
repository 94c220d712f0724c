using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Jaltevio.Microscopy;
using Jaltevio.System;
using System.Windows.Forms;
using Xunit;

namespace Jaltevio.Tests
{
	public class MultiFieldCaptureTests
	{
		static readonly string Bin = Path.GetDirectoryName(typeof(MultiFieldCaptureTests).Assembly.Location);

		/// <summary>
		/// Program.CreateMicroscopes on the composite microscope shipped as a sample (bin/Microscopes):
		/// its driver named by its full path (the test runner is not the program) and a slide under its
		/// camera, so that the stage has room to move. Made once, as the program does: the drivers'
		/// devices whose facets it borrows are shared.
		/// </summary>
		internal static IDevice CreateMicroscope()
		{
			if (s_microscope != null)
			{
				if (!Globals.Devices.Contains(s_microscope))
					Globals.Devices.Add(s_microscope);
				return s_microscope;
			}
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
			return s_microscope = microscope;
		}
		static IDevice s_microscope;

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

		/// <summary>
		/// On a microscope with a SEM facet (the emulated SEM's, pixel size 1 × 1), the activity's
		/// pixel size comes from the reference resolution that the SEM's live pixel size rewrites.
		/// </summary>
		[Fact]
		public void ThePixelSizeOnASEMComesFromItsLivePixelSize()
		{
			if (!Aphelion4.Application.m_activityProviders.Any(p => p.GetType().FullName == "Jaltevio.MultiFieldCapture.Library"))
				Assert.True(Aphelion4.Application.InternalLoadLibrary(Path.Combine(Bin, "Jaltevio.MultiFieldCapture.dll")));
			var activity = Aphelion4.Application.m_activityProviders.First(p => p.GetType().FullName == "Jaltevio.MultiFieldCapture.Library").GetType().Assembly.GetType("Aphelion4.Activities.MultiFieldCapture");
			// The sample microscope's stage and camera with the emulated SEM's SEM facet.
			IDevice optical = CreateMicroscope();
			var facets = new DeviceFacetCollection();
			facets.Add(optical.Facets.Find<IStage>());
			facets.Add(optical.Facets.Find<Jaltevio.Images.Capture.IVideoCamera>());
			facets.Add(Globals.Devices.Cast<IDevice>().Select(d => d.Facets.Find<ISEM>()).First(f => f != null));
			var microscope = new Device(new LIString("Tests"), new LIString("Test SEM"), "", facets);
			var flags = global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Static;
			var found = activity.GetField("m_microscope", flags);
			var tool = activity.GetField("m_tool", flags);
			object previousMicroscope = found.GetValue(null), previousTool = tool.GetValue(null);
			found.SetValue(null, microscope);
			try
			{
				object job = Activator.CreateInstance(activity.GetNestedType("Job", global::System.Reflection.BindingFlags.NonPublic), true);
				var resolution = new Jaltevio.Measurements.Resolution(Jaltevio.Geometry.AxisEnum.XY) { [Jaltevio.Geometry.AxisEnum.X] = 100, [Jaltevio.Geometry.AxisEnum.Y] = 100 };
				resolution.Unit[Jaltevio.Geometry.AxisEnum.X] = resolution.Unit[Jaltevio.Geometry.AxisEnum.Y] = Jaltevio.Measurements.Globals.Units["µm"];
				job.GetType().GetProperty("ReferenceResolution").SetValue(job, resolution);
				tool.SetValue(null, job);
				Assert.Equal(new[] { 1.0, 1.0 }, (double[])activity.GetProperty("PixelSize").GetValue(null));
			}
			finally
			{
				found.SetValue(null, previousMicroscope);
				tool.SetValue(null, previousTool);
				Globals.Devices.Remove(optical);
			}
		}

		/// <summary>
		/// Behind the licence check of 008's Library (what its static constructor and InsertActivities
		/// do once it passes, with the sample microscope found), the multi-field capture activity is
		/// inserted into the program's activities and opened from its toolbox button in the shown main
		/// form, by the administrator; each of its views is shown on its tab.
		/// </summary>
		[Fact]
		public void TheMultiFieldCaptureActivityOpensInTheShownMainFormWithEachOfItsViews()
		{
			if (!Aphelion4.Application.m_activityProviders.Any(p => p.GetType().FullName == "Jaltevio.MultiFieldCapture.Library"))
				Assert.True(Aphelion4.Application.InternalLoadLibrary(Path.Combine(Bin, "Jaltevio.MultiFieldCapture.dll")));
			var plugin = Aphelion4.Application.m_activityProviders.First(p => p.GetType().FullName == "Jaltevio.MultiFieldCapture.Library").GetType().Assembly;
			IDevice microscope = CreateMicroscope();
			IExceptionHandler handler = Jaltevio.Library.ExceptionHandler;
			var form = MainProgramTests.MainFormShown();
			Jaltevio.Library.ExceptionHandler = ActivitiesTests.Errors;
			// The user's calibration and camera settings: a resolution attached to the current configuration.
			var resolution = new Jaltevio.Measurements.Resolution(Jaltevio.Geometry.AxisEnum.XY) { [Jaltevio.Geometry.AxisEnum.X] = 100, [Jaltevio.Geometry.AxisEnum.Y] = 100 };
			resolution.Unit[Jaltevio.Geometry.AxisEnum.X] = resolution.Unit[Jaltevio.Geometry.AxisEnum.Y] = Jaltevio.Measurements.Globals.Units["µm"];
			ExtendedPropertiesHelper.Name[resolution] = new LIString("10x", false);
			Aphelion4.Application.Settings.Calibration.Resolutions.Add(resolution);
			ExtendedPropertiesHelper.Value[microscope, new LIString("Property.Device.CurrentConfiguration")] = new DeviceConfiguration(microscope) { Name = new LIString("10x", false), ResolutionName = resolution.Name() };
			Aphelion4.Application.DefaultSettings.Items.Add((Aphelion4.Settings.ISettingsCollectionItem)Activator.CreateInstance(plugin.GetType("Aphelion4.Settings.MultiFieldCapture")));
			Aphelion4.Application.Settings.Items.Add((Aphelion4.Settings.ISettingsCollectionItem)Activator.CreateInstance(plugin.GetType("Aphelion4.Settings.MultiFieldCapture")));
			Aphelion4.Settings.Settings.Register(plugin.GetType("Aphelion4.Settings.MultiFieldCapture"));
			var activity = (Aphelion4.Activities.Activity)Activator.CreateInstance(plugin.GetType("Aphelion4.Activities.MultiFieldCapture"));
			Aphelion4.Application.Activities.Insert(3, activity);

			var errors = ActivitiesTests.Errors.Exceptions;
			errors.Clear();
			var shown = new List<string>();
			double?[] moved = null;
			// The administrator's activity, logged in for the while (as Program.Main reads its settings).
			using (new PropertyRestore(typeof(Aphelion4.Administration.AdministrationTool), "m_logged", true))
			{
				((Control)typeof(Aphelion4.MainForm).GetField("m_activityToolboxView", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).GetValue(form)).Controls.Find("m_flowLayoutPanel", true).Single().Controls.OfType<RadioButton>().Single(b => b.Tag == activity).PerformClick();
				global::System.Windows.Forms.Application.DoEvents();
				Assert.Empty(errors);
				Assert.Same(activity, Aphelion4.Application.CurrentActivity);
				// The user chooses the automatic focus, whose limits have their own view.
				var focusMethod = (EnumComboBox)activity.TopRightContextualViews[0].Controls.Find("m_CBoxFocusMethod", true).Single();
				focusMethod.SelectedValue = Enum.Parse(plugin.GetType("Aphelion4.Controls.FocusMethodEnum"), "fmAutomatic");
				var tabs = (Crownwood.DotNetMagic.Controls.TabControl)activity.TopRightContextualViews[0].Controls.Find("m_TabCtrlMultiFieldView", true).Single();
				for (int i = 0; i < tabs.TabPages.Count; i++)
				{
					tabs.SelectedIndex = i;
					global::System.Windows.Forms.Application.DoEvents();
					if (tabs.TabPages[i].Controls[0].Visible)
						shown.Add(tabs.TabPages[i].Controls[0].GetType().Name);
				}
				// The user moves the stage half a field right with the arrow key in the live image: the focus stays.
				var stageEx = microscope.Facets.Find<IStageEx>();
				double? x = stageEx.Position.X, z = stageEx.Position.Z;
				plugin.GetType("Aphelion4.Activities.MultiFieldCapture").GetMethod("OnImageViewKeyDown", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance)
					.Invoke(activity, new object[] { null, new KeyEventArgs(Keys.Right) });
				global::System.Windows.Forms.Application.DoEvents();
				moved = new[] { x, stageEx.Position.X, z, stageEx.Position.Z };
			}
			bool visible = activity.TopRightContextualViews[0].Visible;
			Jaltevio.Library.ExceptionHandler = handler;
			Aphelion4.Application.Activities.Remove(activity);
			MainProgramTests.Leave();
			Globals.Devices.Remove(microscope);
			Assert.Empty(errors);
			Assert.Equal(new[] { "MultiFieldGeneralView", "MultiFieldFocusLimView", "MultiFieldsZoneView", "MultiFieldsSamplingView", "MultiFieldCaptureView" }, shown);
			Assert.True(visible);
			Assert.True(moved[1] > moved[0]);
			Assert.Equal(moved[2], moved[3]);
		}
	}
}
