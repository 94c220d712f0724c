using System;
using System.Collections.Generic;
using System.Linq;
using Jaltevio.Microscopy;
using Jaltevio.Microscopy.FocusMethods;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class MicroscopyTests
	{
		// A device holding one stage that goes where it is sent (the stage controllers are devices
		// that can't be had here).
		class Facets : List<IDeviceFacet>, IDeviceFacetCollection
		{
			public T Find<T>() { return this.OfType<T>().FirstOrDefault(); }
			public IDeviceFacet Find(Type capabilityType) { return this.FirstOrDefault(capabilityType.IsInstanceOfType); }
		}

		class StageDevice : IDevice, IStage
		{
			readonly Facets m_facets = new Facets();
			IReadOnlyPosition m_position = new Position(0.0, 0.0, 0.0);
			public StageDevice() { m_facets.Add(this); }
			public LIString Name { get; set; }
			public LIString DriverName { get; set; }
			public string UniqueID { get; set; }
			public int Index { get; set; }
			public IDeviceFacetCollection Facets { get { return m_facets; } }
			public bool Open { get; set; }
			public IDevice Device { get { return this; } }
			public void Initialize() { }
			public void Calibrate() { }
			public void Reset() { }
			public AxisEnum Axes { get { return m_position.Axes; } }
			public Jaltevio.System.Generic.IIndexer<Jaltevio.Measurements.IUnit, AxisEnum> Unit { get { return null; } }
			public IReadOnlyPosition Position { get { return m_position; } }
			public IReadOnlyPosition HardwareMinPosition { get { return null; } }
			public IReadOnlyPosition HardwareMaxPosition { get { return null; } }
			public void Move(IReadOnlyPosition delta) { }
			public void MoveTo(IReadOnlyPosition position) { m_position = position; }
			public bool JoystickEnabled { get; set; }
			public int AxisSign(AxisEnum axis) { return 1; }
			public event PositionChangeEventHandler PositionChanging { add { } remove { } }
			public event PositionChangeEventHandler PositionChanged { add { } remove { } }
		}

		[Fact]
		public void EquidistantFieldsOfARegionAreVisitedInSnakeOrder()
		{
			var tool = new MultiFieldCaptureTool();
			tool.Device = new StageDevice();
			var region = new Region(new Jaltevio.Geometry.TwoD.RectangleF(0f, 0f, 10f, 4f));
			tool.Regions.Add(region);
			var fieldSize = new Jaltevio.Geometry.CoordinatesD(2.0, 1.0, Jaltevio.Geometry.AxisEnum.X | Jaltevio.Geometry.AxisEnum.Y);

			// (10 + 0.5) / (2 + 0.5) gives 4 columns, (4 + 0.5) / (1 + 0.5) gives 3 rows.
			var fields = new Jaltevio.Microscopy.RegionSamplers.Equidistant(0.5, 0.5).Fields(region, fieldSize);
			Assert.Equal(12, fields.Count);
			Assert.Equal(new double?[] { 1.0, 0.5, 2.0 }, new[] { fields[0].Position.X, fields[0].Position.Y, fields[4].Position.Y });

			var sorted = new Jaltevio.Microscopy.ScanningOrders.Snake().Sort(fields);
			Assert.Equal(new int?[] { 0, 1, 2, 3, 3, 2, 1, 0, 0, 1, 2, 3 }, sorted.Select(f => f.Column).ToArray());
			Assert.Equal(Enumerable.Range(0, 12).Select(i => (int?)i), sorted.Select(f => f.Index));
		}

		[Fact]
		public void SettingAnAxisOfAPositionDefinesItAndClearingItUndefinesIt()
		{
			var position = new Position(1.0, 2.0);
			position.Z = 3.0;
			position.X = null;
			Assert.Equal(AxisEnum.aY | AxisEnum.aZ, position.Axes);
		}

		[Fact]
		public void CompositeMicroscopeTakesItsStageFromTheDeviceNamedInItsFile()
		{
			var stage = new StageDevice();
			var facets = new DeviceFacetCollection();
			facets.Add(stage);
			var stageDevice = new Device(new LIString("Tests"), new LIString("Test Stage"), "", facets);
			Globals.Devices.Add(stageDevice);
			string fileName = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), "Composite Test.xml");
			try
			{
				global::System.IO.File.WriteAllText(fileName,
					"<Device><Drivers></Drivers><DeviceFacets><Stage DeviceName=\"Test Stage\"></Stage></DeviceFacets></Device>");
				var microscope = new CompositeMicroscope(fileName);
				Assert.Equal("Composite Test", microscope.Name.Value);
				Assert.Same(stage, microscope.Facets.Find<IStage>());

				// An element it does not know is passed over.
				global::System.IO.File.WriteAllText(fileName,
					"<Device><Drivers></Drivers><DeviceFacets><Objective Magnification=\"10\" /><Stage DeviceName=\"Test Stage\"></Stage></DeviceFacets></Device>");
				Assert.Same(stage, new CompositeMicroscope(fileName).Facets.Find<IStage>());

				// A device name that no device has stops the reading.
				global::System.IO.File.WriteAllText(fileName,
					"<Device><Drivers></Drivers><DeviceFacets><Stage DeviceName=\"Other Stage\"></Stage></DeviceFacets></Device>");
				var error = Assert.ThrowsAny<global::System.Exception>(() => new CompositeMicroscope(fileName));
				Assert.Contains("Other Stage", error.Message);
			}
			finally
			{
				Globals.Devices.Remove(stageDevice);
				global::System.IO.File.Delete(fileName);
			}
		}

		[Fact]
		public void TriangulationSendsTheStageToTheHeightOfTheSamplePlane()
		{
			var device = new StageDevice();
			var field = new Field(new Position(2.0, 3.0), null);
			IPosition focused = new Triangulation().Focus(field, device, new Position(0.0, 0.0, 4.0), new double[] { 0.5, 0.25, 10.0 });

			Assert.Equal(11.75, focused.Z);
			Assert.Equal(11.75, device.Position.Z);
			Assert.Equal(2.0, device.Position.X);

			// With no plane, the height carries over from the previous field.
			focused = new Triangulation().Focus(new Field(new Position(5.0, 1.0), null), device, new Position(0.0, 0.0, 4.0), null);
			Assert.Equal(4.0, focused.Z);
		}

		static string WriteControls(DeviceControlDictionary controls)
		{
			var text = new global::System.Text.StringBuilder();
			using (var w = global::System.Xml.XmlWriter.Create(text, new global::System.Xml.XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				controls.WriteXml(w);
			}
			return text.ToString();
		}

		static void ReadControls(DeviceControlDictionary controls, string xml)
		{
			using (var r = global::System.Xml.XmlReader.Create(new global::System.IO.StringReader(xml)))
			{
				r.MoveToContent();
				controls.ReadXml(r);
			}
		}

		[Fact]
		public void DeviceControlsSavedToXmlAreReadBackIntoTheSameControls()
		{
			var controls = new DeviceControlDictionary();
			var exposure = new ScalarDeviceControl(new LIString("Exposure", false), 1.0, DeviceControlFeaturesEnum.dcfReadWrite, DeviceControlStateEnum.dcsNone, new Jaltevio.Math.RangeD(1, 1000), 1);
			var gain = new ScalarDeviceControl(new LIString("Gain", false), 0.0, DeviceControlFeaturesEnum.dcfReadWrite | DeviceControlFeaturesEnum.dcfAutoMode);
			var pixelSize = new DeviceControl(new LIString("PixelSize", false), 2.0, DeviceControlFeaturesEnum.dcfRead);
			controls.Add(exposure);
			controls.Add(gain);
			controls.Add(pixelSize);
			exposure.Value = 250.0;
			gain.State = DeviceControlStateEnum.dcsAuto;

			string xml = WriteControls(controls);
			// A control the device does not let write is left out of the file.
			Assert.DoesNotContain("PixelSize", xml);

			exposure.Value = 1.0;
			gain.State = DeviceControlStateEnum.dcsNone;
			ReadControls(controls, xml);
			Assert.Equal(250.0, exposure.Value);
			Assert.Equal(DeviceControlStateEnum.dcsAuto, gain.State);
			Assert.Same(exposure, controls["Exposure"]);

			// A control of the same name but of another type stops the reading.
			var others = new DeviceControlDictionary();
			others.Add(new DeviceControl(new LIString("Exposure", false), 1.0, DeviceControlFeaturesEnum.dcfReadWrite));
			var error = Assert.ThrowsAny<global::System.Exception>(() => ReadControls(others, xml));
			Assert.Contains("type mismatch", error.Message);
		}

		/// <summary>
		/// A device facet made behind its licence check: the constructor runs up to the check, which
		/// refuses, and what the constructor does after the check is left to the test.
		/// </summary>
		static T BehindTheLicenceCheck<T>()
		{
			var facet = (T)global::System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(T));
			var refusal = Assert.Throws<global::System.Reflection.TargetInvocationException>(() => typeof(T).GetConstructor(Type.EmptyTypes).Invoke(facet, null));
			Assert.Contains("License failure", refusal.InnerException.Message);
			return facet;
		}

		static void ReadSettings(Jaltevio.System.Serialization.Xml.ISerializable facet, string xml)
		{
			using (var r = new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(xml)))
			{
				r.WhitespaceHandling = global::System.Xml.WhitespaceHandling.None;
				r.Read();
				r.MoveToContent();
				facet.ReadXml(r);
			}
		}

		static string TangoAxis(string axis)
		{
			return "<Axis" + axis + "><Pitch>1</Pitch><Gear>1</Gear><Unit>mm</Unit><Direction>0</Direction><SwitchActive>0</SwitchActive>"
				+ "<SwitchPolarity>0</SwitchPolarity><MotorCurrent>1</MotorCurrent><Reduction>0.5</Reduction><Acceleration>1</Acceleration>"
				+ "<Speed>10</Speed><JoyStickDir>0</JoyStickDir><Calibrate>false</Calibrate><BacklashCompensation>0</BacklashCompensation>"
				+ "<Sign>1</Sign><Minimum>-50</Minimum><Maximum>50</Maximum></Axis" + axis + ">";
		}

		[Fact]
		public void TangoStageMovesToAPositionAndReportsIt()
		{
			var stage = BehindTheLicenceCheck<Jaltevio.Microscopy.Marzhauser.Tango.Stage>();
			Jaltevio.Microscopy.Marzhauser.Tango.TangoAPI.InitializeTranslations();
			ReadSettings(stage, "<Tango><Port>COM1</Port><BaudRate>57600</BaudRate><ShowProtocolWindow>false</ShowProtocolWindow><Axes>X|Y|Z</Axes>"
				+ TangoAxis("X") + TangoAxis("Y") + TangoAxis("Z")
				+ "<PowerAmplifiers>1</PowerAmplifiers><RefreshIntervalInMs>100</RefreshIntervalInMs><TimeOutInS>5</TimeOutInS><JogEnabled>false</JogEnabled></Tango>");
			stage.Open = true;
			try
			{
				stage.Initialize();
				stage.WaitMoveEnd = true;
				stage.MoveTo(new Position(12.5, -3.0, 1.25));

				Assert.Equal(new double?[] { 12.5, -3.0, 1.25 }, new[] { stage.Position.X, stage.Position.Y, stage.Position.Z });
				Assert.Equal(AxisEnum.aX | AxisEnum.aY | AxisEnum.aZ, stage.Axes);
			}
			finally
			{
				stage.Open = false;
			}
		}

		static string ProScanAxis(string axis)
		{
			return "<Axis" + axis + "><Pitch>1</Pitch><Gear>1</Gear><Unit>mm</Unit><Direction>0</Direction><SwitchActive>0</SwitchActive>"
				+ "<SwitchPolarity>0</SwitchPolarity><MotorCurrent>1</MotorCurrent><Reduction>1</Reduction><Acceleration>1</Acceleration>"
				+ "<Speed>10</Speed><JoyStickDir>0</JoyStickDir><Calibrate>false</Calibrate><BacklashCompensation>0</BacklashCompensation>"
				+ "<Minimum>-50</Minimum><Maximum>50</Maximum></Axis" + axis + ">";
		}

		[Fact]
		public void ProScanStageMovesToAPositionAndReportsIt()
		{
			var stage = BehindTheLicenceCheck<Jaltevio.Microscopy.Prior.ProScan.Stage>();
			// After the check, the constructor makes the controller's interface classes.
			var flags = global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic;
			typeof(Jaltevio.Microscopy.Prior.ProScan.Stage).GetField("m_scan", flags).SetValue(stage, new PRIORLib.ScanClass());
			typeof(Jaltevio.Microscopy.Prior.ProScan.Stage).GetField("m_xyStage", flags).SetValue(stage, new PRIORLib.StageClass());
			typeof(Jaltevio.Microscopy.Prior.ProScan.Stage).GetField("m_zStage", flags).SetValue(stage, new PRIORLib.ZClass());
			typeof(Jaltevio.Microscopy.Prior.ProScan.Stage).GetField("m_encoder", flags).SetValue(stage, new PRIORLib.EncodersClass());
			ReadSettings(stage, "<ProScan><Port>4</Port><ShowProtocolWindow>false</ShowProtocolWindow><Axes>X|Y|Z</Axes>"
				+ ProScanAxis("X") + ProScanAxis("Y") + ProScanAxis("Z")
				+ "<PowerAmplifiers>1</PowerAmplifiers><RefreshIntervalInMs>100</RefreshIntervalInMs><TimeOutInS>5</TimeOutInS></ProScan>");
			stage.Open = true;
			try
			{
				stage.Initialize();
				// Calibrating sets the stage's limits, the configured ones in place of the end stops.
				stage.Calibrate();
				stage.WaitMoveEnd = true;
				stage.MoveTo(new Position(12.5, -3.0, 1.25));

				Assert.Equal(new double?[] { 12.5, -3.0, 1.25 }, new[] { stage.Position.X, stage.Position.Y, stage.Position.Z });

				// A target beyond a limit stops at the limit.
				stage.MoveTo(new Position(80.0, -3.0, 1.25));
				Assert.Equal(50.0, stage.Position.X);
			}
			finally
			{
				stage.Open = false;
			}
		}

		[Fact]
		public void AnUncalibratedProScanStageMovesWithinItsConfiguredLimits()
		{
			var stage = BehindTheLicenceCheck<Jaltevio.Microscopy.Prior.ProScan.Stage>();
			var flags = global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic;
			typeof(Jaltevio.Microscopy.Prior.ProScan.Stage).GetField("m_scan", flags).SetValue(stage, new PRIORLib.ScanClass());
			typeof(Jaltevio.Microscopy.Prior.ProScan.Stage).GetField("m_xyStage", flags).SetValue(stage, new PRIORLib.StageClass());
			typeof(Jaltevio.Microscopy.Prior.ProScan.Stage).GetField("m_zStage", flags).SetValue(stage, new PRIORLib.ZClass());
			typeof(Jaltevio.Microscopy.Prior.ProScan.Stage).GetField("m_encoder", flags).SetValue(stage, new PRIORLib.EncodersClass());
			ReadSettings(stage, "<ProScan><Port>4</Port><ShowProtocolWindow>false</ShowProtocolWindow><Axes>X|Y|Z</Axes>"
				+ ProScanAxis("X") + ProScanAxis("Y") + ProScanAxis("Z")
				+ "<PowerAmplifiers>1</PowerAmplifiers><RefreshIntervalInMs>100</RefreshIntervalInMs><TimeOutInS>5</TimeOutInS></ProScan>");
			stage.Open = true;
			try
			{
				// The user declines the calibration that the program offers after Initialize.
				stage.Initialize();
				stage.WaitMoveEnd = true;
				stage.MoveTo(new Position(80.0, -3.0, 1.25));

				Assert.Equal(new double?[] { 50.0, -3.0, 1.25 }, new[] { stage.Position.X, stage.Position.Y, stage.Position.Z });
				Assert.Equal(-50.0, stage.MinPosition.X);
			}
			finally
			{
				stage.Open = false;
			}
		}

		/// <summary>
		/// A ProScan stage set up as the tests above set it up, on the given port, not yet opened.
		/// </summary>
		static Jaltevio.Microscopy.Prior.ProScan.Stage ProScanStage(int port = 4)
		{
			var stage = BehindTheLicenceCheck<Jaltevio.Microscopy.Prior.ProScan.Stage>();
			var flags = global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic;
			typeof(Jaltevio.Microscopy.Prior.ProScan.Stage).GetField("m_scan", flags).SetValue(stage, new PRIORLib.ScanClass());
			typeof(Jaltevio.Microscopy.Prior.ProScan.Stage).GetField("m_xyStage", flags).SetValue(stage, new PRIORLib.StageClass());
			typeof(Jaltevio.Microscopy.Prior.ProScan.Stage).GetField("m_zStage", flags).SetValue(stage, new PRIORLib.ZClass());
			typeof(Jaltevio.Microscopy.Prior.ProScan.Stage).GetField("m_encoder", flags).SetValue(stage, new PRIORLib.EncodersClass());
			ReadSettings(stage, "<ProScan><Port>" + port + "</Port><ShowProtocolWindow>false</ShowProtocolWindow><Axes>X|Y|Z</Axes>"
				+ ProScanAxis("X") + ProScanAxis("Y") + ProScanAxis("Z")
				+ "<PowerAmplifiers>1</PowerAmplifiers><RefreshIntervalInMs>100</RefreshIntervalInMs><TimeOutInS>5</TimeOutInS></ProScan>");
			return stage;
		}

		[Fact]
		public void AProScanStageThatCannotReachItsControllerStaysClosedAndTriesAgain()
		{
			// No controller answers on port 2.
			var stage = ProScanStage(2);

			try
			{
				Assert.Throws<global::System.Exception>(() => stage.Open = true);
				Assert.False(stage.Open);
				// Opening again asks the controller again.
				Assert.Throws<global::System.Exception>(() => stage.Open = true);
			}
			finally
			{
				GC.SuppressFinalize(stage);
			}
		}

		[Fact]
		public void AProScanStageKeepsPollingAfterAMoveTheControllerRefuses()
		{
			var stage = ProScanStage();
			var timer = (global::System.Windows.Forms.Timer)typeof(Jaltevio.Microscopy.Prior.ProScan.Stage)
				.GetField("m_timer", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).GetValue(stage);
			stage.Open = true;
			try
			{
				stage.Initialize();
				stage.WaitMoveEnd = true;
				// The link to the controller drops, so the move is refused.
				new PRIORLib.ScanClass().DisConnect();
				Assert.Throws<global::System.Exception>(() => stage.MoveTo(new Position(12.5, -3.0, 1.25)));

				// The position is still polled.
				Assert.True(timer.Enabled);
			}
			finally
			{
				int port = 4;
				new PRIORLib.ScanClass().Connect(ref port);
				stage.Open = false;
			}
		}

		[Fact]
		public void AProScanStageCollectedWhileOpenDoesNotThrowWhenItsControllerRefusesToDisconnect()
		{
			var stage = ProScanStage();
			stage.Open = true;
			// The link to the controller drops, so disconnecting is refused.
			new PRIORLib.ScanClass().DisConnect();
			try
			{
				// What the finalizer thread runs when the stage is collected.
				typeof(Jaltevio.Microscopy.Prior.ProScan.Stage).GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).Invoke(stage, null);
			}
			finally
			{
				GC.SuppressFinalize(stage);
			}
		}

		[Fact]
		public void StageDriversAreLoadedButAddNoDeviceWhileTheirLicenceIsRefused()
		{
			string folder = global::System.IO.Path.GetDirectoryName(typeof(MicroscopyTests).Assembly.Location);
			int devices = Globals.Devices.Count;

			// The program's loader of the managed plug-ins of its settings file (Program.Main).
			Assert.True(Aphelion4.Application.InternalLoadLibrary(global::System.IO.Path.Combine(folder, "Jaltevio.Driver.Tango.dll")));
			Assert.True(Aphelion4.Application.InternalLoadLibrary(global::System.IO.Path.Combine(folder, "Jaltevio.Driver.Prior.ProScan.dll")));

			Assert.Equal(devices, Globals.Devices.Count);
		}
	}
}
