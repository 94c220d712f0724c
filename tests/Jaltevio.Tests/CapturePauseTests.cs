using Jaltevio.Images.Capture;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class CapturePauseTests : global::System.IDisposable
	{
		readonly IExceptionHandler m_handler = Library.ExceptionHandler;

		public void Dispose()
		{
			Library.ExceptionHandler = m_handler;
			MainProgramTests.Leave();
		}

		/// <summary>The camera's frames while the program runs its events for the given time.</summary>
		static int Frames(IVideoCamera camera, int milliseconds)
		{
			int frames = 0;
			Jaltevio.Images.ImageAvailableEventHandler count = (sender, e) => frames++;
			camera.ImageAvailable += count;
			for (var end = global::System.DateTime.Now.AddMilliseconds(milliseconds); global::System.DateTime.Now < end; )
				global::System.Windows.Forms.Application.DoEvents();
			camera.ImageAvailable -= count;
			return frames;
		}

		/// <summary>
		/// In Camera Settings with the emulated microscope, Live puts the device in a new view and
		/// grabs: Pause is enabled and Live not. Pause stops the frames and enables Live again; Stop
		/// takes the device out of the view.
		/// </summary>
		[Fact]
		public void LiveEnablesPauseWhichStopsTheFramesAndStopTakesTheDeviceOutOfTheView()
		{
			MainProgramTests.MainFormShown();
			MainProgramTests.Leave();
			IDevice microscope = MultiFieldCaptureTests.CreateMicroscope();
			MainProgramTests.MainFormShown();
			Library.ExceptionHandler = ActivitiesTests.Errors;
			ActivitiesTests.Errors.Exceptions.Clear();
			Aphelion4.Application.CurrentActivity = Aphelion4.Application.Activities.Find<Aphelion4.Activities.Settings.Acquisition>();
			Aphelion4.Application.Settings.Acquisition.CurrentDevice = microscope;
			var tool = Aphelion4.Application.CaptureTool;
			var camera = microscope.Facets.Find<IVideoCamera>();

			tool.Commands.Live.Execute();
			var window = tool.CurrentWindow;
			Assert.Contains(microscope, global::System.Linq.Enumerable.Cast<object>(window.Data));
			Assert.True(tool.Commands.Pause.Enabled);
			Assert.False(tool.Commands.Live.Enabled);
			Assert.NotEqual(0, Frames(camera, 1000));

			tool.Commands.Pause.Execute();
			Assert.False(tool.Commands.Pause.Enabled);
			Assert.True(tool.Commands.Live.Enabled);
			Assert.Equal(0, Frames(camera, 500));

			tool.Commands.Stop.Execute();
			Assert.DoesNotContain(microscope, global::System.Linq.Enumerable.Cast<object>(window.Data));
			Assert.False(tool.Commands.Stop.Enabled);
			Globals.Devices.Remove(microscope);
			Assert.Empty(ActivitiesTests.Errors.Exceptions);
		}
	}
}
