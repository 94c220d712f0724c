using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Images.Capture.AVI;
using Xunit;

namespace Jaltevio.Tests
{
	public class SmallProgramsTests
	{
		static T Control<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		[Fact]
		public void AVI3DGeneratorProjectStepsAreSavedAndReadBack()
		{
			string fileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
			var options = new AVI3DGenerator.RecorderOptions { AviRecorder = new AVIRecorder() };
			var project = new AVI3DGenerator.Project { RecorderOptions = options };
			var step = new AVI3DGenerator.Step
			{
				FocalPoint = new CoordinatesD(1.5, 2.0, 3.0),
				Position = new CoordinatesD(0.0, -40.0, 10.0),
				ViewUp = new CoordinatesD(0.0, 0.0, 1.0),
				ViewAngle = 30.0,
				BackColor = Color.FromArgb(255, 10, 20, 30),
				Duration = 2.5,
				Revolutions = 1,
			};
			project.Steps.Add(step);
			project.Steps.Add(new AVI3DGenerator.Step());
			options.m_nUDRecordFPS.Value = 12;
			options.m_textRecordPrefix.Text = "Turn";

			project.Write(fileName);
			options.m_nUDRecordFPS.Value = 25;
			options.m_textRecordPrefix.Text = "";
			var readBack = new AVI3DGenerator.Project { RecorderOptions = options };
			readBack.Read(fileName);

			Assert.Equal(2, readBack.Steps.Count);
			AVI3DGenerator.Step first = readBack.Steps[0];
			Assert.Equal(new double?[] { 1.5, 2.0, 3.0 }, new[] { first.FocalPoint.X, first.FocalPoint.Y, first.FocalPoint.Z });
			Assert.Equal(-40.0, first.Position.Y);
			Assert.Equal(1.0, first.ViewUp.Z);
			Assert.Equal(30.0, first.ViewAngle);
			Assert.Equal(Color.FromArgb(255, 10, 20, 30), first.BackColor);
			Assert.Equal(2.5, first.Duration);
			Assert.Equal(1, first.Revolutions);
			Assert.Equal(1.0, readBack.Steps[1].Duration);
			Assert.Equal(12, options.m_nUDRecordFPS.Value);
			Assert.Equal("Turn", options.m_textRecordPrefix.Text);
			File.Delete(fileName);
		}

		/// <summary>
		/// AVI3DGenerator's main window opens behind the licence check, as Program.Main opens it: its
		/// toolbar's image list holds the ten images its buttons name, and its 3D view's property pages
		/// (named in Jaltevio.UI.1) are shown beside the view.
		/// </summary>
		[Fact]
		public void AVI3DGeneratorMainWindowOpensWithItsToolbarImagesAndViewPages()
		{
			using (var main = new AVI3DGenerator.Main())
			{
				main.Show();
				var images = (ImageList)typeof(AVI3DGenerator.Main).GetField("m_imageListMain", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
				Assert.Equal(10, images.Images.Count);
				Assert.Equal("Record.bmp", images.Images.Keys[9]);
				var pages = (Control)typeof(AVI3DGenerator.Main).GetField("m_objectPropertiesView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
				Assert.Equal(5, ((TabControl)pages.Controls[0]).TabPages.Count);
			}
		}

		static T Field<T>(AVI3DGenerator.Main main, string name)
		{
			return (T)typeof(AVI3DGenerator.Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
		}

		/// <summary>
		/// Tools > Options and Tools > Recorder options, closed by OK or by the close box, give the
		/// main window back enabled.
		/// </summary>
		[Fact]
		public void AVI3DGeneratorMainWindowIsEnabledAfterItsOptionsDialogsAreClosed()
		{
			using (var main = new AVI3DGenerator.Main())
			{
				main.Show();
				foreach (string name in new[] { "Options", "RecorderOptions" })
				{
					var dialog = Field<Form>(main, "m_" + char.ToLower(name[0]) + name.Substring(1));
					foreach (bool byOK in new[] { true, false })
					{
						global::System.EventHandler close = delegate
						{
							if (dialog.Visible)
								dialog.BeginInvoke((MethodInvoker)delegate { if (byOK) ((Button)dialog.AcceptButton ?? Control<Button>(dialog, "m_buttonOK")).PerformClick(); else dialog.Close(); });
						};
						dialog.VisibleChanged += close;
						Field<ToolStripMenuItem>(main, "m_menuTools" + name).PerformClick();
						dialog.VisibleChanged -= close;

						Assert.True(main.Enabled);
					}
				}
			}
		}

		/// <summary>
		/// A project of three steps recorded to numbered files writes one file a frame (blank: the
		/// engine draws the view) and the recording ends at the last step.
		/// </summary>
		[Fact]
		public void AVI3DGeneratorRecordsAProjectOfThreeStepsToOneFileAFrame()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			string fileName = folder + ".mgp";
			var options = new AVI3DGenerator.RecorderOptions { AviRecorder = new AVIRecorder() };
			var project = new AVI3DGenerator.Project { RecorderOptions = options };
			for (int i = 0; i < 3; i++)
				project.Steps.Add(new AVI3DGenerator.Step { Duration = 0.1, BackColor = Color.Gray, Position = new CoordinatesD(0.0, -10.0 * (i + 1), 0.0) });
			options.m_checkRecordToFiles.Checked = true;
			options.m_textRecordFolder.Text = folder;
			project.Write(fileName);

			using (var main = new AVI3DGenerator.Main(new[] { "-f" + fileName }))
			{
				main.Show();
				var recorder = Field<AVI3DGenerator.RecorderOptions>(main, "m_recorderOptions");
				recorder.Shown += delegate { recorder.Close(); };
				var timer = Field<Timer>(main, "m_timer");

				// A start value that is not a number is told and refused before playing starts. The
				// dialogs shown on the way (the options, the message) are closed as they show.
				recorder.m_textRecordStartAt.Text = "first";
				using (var closeDialogs = new Timer { Interval = 100 })
				{
					closeDialogs.Tick += delegate
					{
						foreach (Form form in Application.OpenForms)
							if (form != main && form.Visible)
							{
								form.Close();
								break;
							}
					};
					closeDialogs.Start();
					Field<ToolStripButton>(main, "m_tsbRecord").PerformClick();
					Assert.False(timer.Enabled);
					Assert.True(Field<ToolStripButton>(main, "m_tsbRecord").Enabled);
					Assert.False(Directory.Exists(folder));
					recorder.m_textRecordStartAt.Text = "0";

					Field<ToolStripButton>(main, "m_tsbRecord").PerformClick();
				}
				for (int i = 0; i < 200 && timer.Enabled; i++)
				{
					Application.DoEvents();
					global::System.Threading.Thread.Sleep(50);
				}

				Assert.False(timer.Enabled);
				Assert.Equal(new[] { "Frame0000.bmp", "Frame0001.bmp", "Frame0002.bmp" },
					global::System.Linq.Enumerable.ToArray(global::System.Linq.Enumerable.OrderBy(global::System.Linq.Enumerable.Select(Directory.GetFiles(folder), Path.GetFileName), n => n)));
			}
			Directory.Delete(folder, true);
			File.Delete(fileName);
		}

		/// <summary>
		/// A preview of a pan, where the camera and its focal point move side by side, puts each frame
		/// of the transition its share of the way along and at the same distance from its focal point.
		/// </summary>
		[Fact]
		public void AVI3DGeneratorPreviewsAPanWithEvenlySpacedFrames()
		{
			string fileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mgp");
			var options = new AVI3DGenerator.RecorderOptions { AviRecorder = new AVIRecorder() };
			var project = new AVI3DGenerator.Project { RecorderOptions = options };
			for (int i = 0; i < 2; i++)
				project.Steps.Add(new AVI3DGenerator.Step { Duration = 1.0, BackColor = Color.Gray, FocalPoint = new CoordinatesD(8.0 * i, 0.0, 0.0), Position = new CoordinatesD(8.0 * i, -10.0, 0.0), ViewUp = new CoordinatesD(0.0, 0.0, 1.0) });
			options.m_nUDRecordFPS.Value = 8;
			project.Write(fileName);

			using (var main = new AVI3DGenerator.Main(new[] { "-f" + fileName }))
			{
				main.Show();
				var timer = Field<Timer>(main, "m_timer");
				timer.Interval = 20;
				Field<ToolStripButton>(main, "m_tsbPreview").PerformClick();
				for (int i = 0; i < 200 && timer.Enabled; i++)
				{
					Application.DoEvents();
					global::System.Threading.Thread.Sleep(20);
				}

				Assert.False(timer.Enabled);
				var frames = Field<global::System.Collections.Generic.List<AVI3DGenerator.Step>>(main, "m_frames");
				Assert.Equal(9, frames.Count);
				for (int k = 0; k <= 8; k++)
				{
					Assert.Equal(k, frames[k].FocalPoint.X.Value, 6);
					Assert.Equal(k, frames[k].Position.X.Value, 6);
					Assert.Equal(-10.0, frames[k].Position.Y.Value, 6);
				}
			}
			File.Delete(fileName);
		}

		[Fact]
		public void CeramicOptionsDialogEndsOnOKAndItsOptionsAreReadBackAfterIt()
		{
			var options = new Ceramic.OptionsForm();
			options.Shown += delegate
			{
				Control<NumericUpDown>(options, "numericUpDownThreshold").Value = 200;
				Control<NumericUpDown>(options, "numericUpDownTime").Value = 3;
				Control<CheckBox>(options, "checkBoxSurface").Checked = true;
				Control<Button>(options, "buttonOK").PerformClick();
			};

			// Shown as the program's start shows it: OK ends the dialog, and so the program. Closing
			// only hides the form: the options are read from it afterwards.
			options.ShowDialog();

			Assert.False(options.Visible);
			Assert.False(options.IsDisposed);
			Assert.Equal(200, options.ThresholdLevel);
			Assert.Equal(3, options.DisplayTime);
			Assert.True(options.CheckSurface);
			Assert.False(options.CheckCircularity);
			options.Dispose();
		}

		[Fact]
		public void DrawingTextDialogIsAcceptedByEnterAndGivesBackWhatWasEntered()
		{
			using (var dialog = new global::Drawing.TextDialog())
			{
				dialog.TextTyped = "Pore 1";
				dialog.Alignment = AlignmentEnum.aCenterX | AlignmentEnum.aTop;
				dialog.TextFont = new Font(FontFamily.GenericSansSerif, 20F);
				// Enter reaches the form before its text box (KeyPreview) and accepts the dialog.
				dialog.Shown += delegate
				{
					typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(dialog, new object[] { new KeyPressEventArgs((char)Keys.Enter) });
				};

				Assert.Equal(DialogResult.OK, dialog.ShowDialog());

				Assert.False(dialog.Visible);
				Assert.Equal("Pore 1", dialog.TextTyped);
				Assert.Equal(AlignmentEnum.aCenterX | AlignmentEnum.aTop, dialog.Alignment);
				Assert.Equal(FontFamily.GenericSansSerif.Name, Control<TextBox>(dialog, "m_textBoxFontName").Text);
			}
		}

		[Fact]
		public void DrawingsTextPropertiesGiveTheDefaultAutoScaleWhereTheySetNone()
		{
			// Drawing's load seeds its text dialog from its shape set's text properties.
			ITextProperties textProperties = new ShapeSet().GraphicPropertiesCollection.Find<ITextProperties>();

			Assert.True(textProperties.AutoScale.HasValue);
			Assert.Equal(TextProperties.DefaultValues.AutoScale, textProperties.AutoScale);
		}

		[Fact]
		public void DeepLearningRunsItsNetsOnTheProcessorOnlyWhenTheGraphicsCardIsNotChosen()
		{
			using (var form = new global::DeepLearning.Form1())
			{
				form.Show();
				var options = (Jaltevio.DeepLearning.TensorFlowExecutionOptions)typeof(global::DeepLearning.Form1)
					.GetField("m_executionOptions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
				Assert.False(options.CpuOnly);

				Control<CheckBox>(form, "m_useGpuCheckBox").Checked = false;

				Assert.True(options.CpuOnly);
				Assert.False(Control<Button>(form, "m_detectButton").Enabled);
			}
		}

		[Fact]
		public void WCCoOptionsGiveTheDisplayTimeInWholeSeconds()
		{
			using (var options = new WCCo.OptionsForm())
			{
				Assert.Equal(1, options.DisplayTime);
				Control<NumericUpDown>(options, "numericUpDownTime").Value = 4;
				Assert.Equal(4, options.DisplayTime);
			}
		}

		[Fact]
		public void WithNoLicenceFileTheRegisterFormOpensWithThePackageToRegister()
		{
			// LicenseRegistration's start, past its finding no licence file: it shows the register form.
			Jaltevio.System.Licensing.RegisterForm.PackageName = "Aphelion SDK test";
			using (var form = new Jaltevio.System.Licensing.RegisterForm())
			{
				form.ShowWelcomeMessage = true;
				form.Show();

				Assert.StartsWith("Package : Aphelion SDK test\r\nIdentification Code : ", form.Controls.Find("idCodeTextBox", true)[0].Text);
				Assert.True(form.ShowWelcomeMessage);
			}
		}

		[Fact]
		public void WithALicenceFileTheLicenceFormShowsWhyTheLicenceIsRefused()
		{
			using (var form = new Jaltevio.System.Licensing.ShowLicenseForm())
			{
				form.LicenseError = new global::System.Exception("No valid license: the license of the Library module ended on 01/01/1900.");
				form.Show();

				Control restriction = form.Controls.Find("labelUsageRestriction", true)[0];
				Assert.True(restriction.Visible);
				Assert.Equal(Color.Red, restriction.ForeColor);
				Assert.Contains("ended on 01/01/1900", restriction.Text);
			}
		}
	}
}
