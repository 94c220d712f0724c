using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class DeviceConfigurationTests
	{
		static DeviceControlDictionary Controls(double gain)
		{
			var controls = new DeviceControlDictionary();
			controls.Add(new DeviceControl(new LIString("Gain", true), gain, DeviceControlFeaturesEnum.dcfReadWrite));
			return controls;
		}

		[Fact]
		public void ConfigurationIsModifiedOnlyByItsOwnControlsUntilRebased()
		{
			var given = Controls(1.0);
			var configuration = new DeviceConfiguration(given, null);
			configuration.Modified = false;
			Assert.False(configuration.Modified);

			// The configuration holds a copy: the dictionary it was given is not its own.
			given[new LIString("Gain", true)].Value = 2.0;
			Assert.False(configuration.Modified);

			configuration[new LIString("Gain", true)].Value = 3.0;
			Assert.True(configuration.Modified);

			// Clearing the flag makes the present values the baseline.
			configuration.Modified = false;
			Assert.False(configuration.Modified);
			Assert.Equal(3.0, configuration[new LIString("Gain", true)].Value);

			// A control added after the baseline counts as a modification.
			configuration.Controls.Add(new DeviceControl(new LIString("Offset", true), 0.0, DeviceControlFeaturesEnum.dcfReadWrite));
			Assert.True(configuration.Modified);
		}

		[Fact]
		public void ConfigurationStateChangeCountsAsModification()
		{
			var configuration = new DeviceConfiguration(Controls(1.0), null);
			configuration.Modified = false;

			configuration[new LIString("Gain", true)].State = DeviceControlStateEnum.dcsAuto;
			Assert.True(configuration.Modified);
		}
	}
}
