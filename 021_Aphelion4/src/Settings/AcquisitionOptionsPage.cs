/*
 * An options page for choosing the current capture device and whether to stay in live mode after a
 * capture. Each control handler writes its change straight into Application.Settings.Acquisition.
 * UpdateContent fills the device list from Globals.Devices, shows the stored settings in the
 * controls, and gives the device's video camera facet and stored control-name lists to two
 * selector controls, one for admin and one for user. The constructor detaches the admin and user
 * tabs, and only UpdateContent re-attaches them, when AdministratorMode was set to true
 * beforehand, so AdministratorMode must be set before UpdateContent is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Jaltevio.System;
using Jaltevio.Images.Capture;

namespace Aphelion4.Settings
{
	public partial class AcquisitionOptionsPage : UserControl, IOptionsPage
	{
		#region IOptionsPage Members

		private LIString m_pageName = new LIString("OptionsPage.Acquisition");
		public LIString PageName { get { return m_pageName; } }

		public Image Image { get { return Properties.Resources.acquisition48; } }

		public bool IsAdministratorOnly { get { return false; } }

		private bool m_administratorMode = false;
		/// <summary>
		/// Write-only, and it changes nothing on screen by itself: the new value only takes effect
		/// at the next UpdateContent call.
		/// </summary>
		public bool AdministratorMode
		{
			set
			{
				if (m_administratorMode == value)
					return;

				m_administratorMode = value;
			}
		}

		#endregion

		VideoCameraControlsSelector m_adminControlsSelector = new VideoCameraControlsSelector();
		VideoCameraControlsSelector m_userControlsSelector = new VideoCameraControlsSelector();

		#region Ctor

		public AcquisitionOptionsPage()
		{
			InitializeComponent();

			// Items are IDevice objects, and the list uses their Name property as their value.
			m_comboBoxCurrentDevice.ValueMember = "Name";

			m_adminControlsSelector.Dock = DockStyle.Fill;
			m_userControlsSelector.Dock = DockStyle.Fill;

			m_tabPageAdminMode.Controls.Add(m_adminControlsSelector);
			m_tabPageUserMode.Controls.Add(m_userControlsSelector);

			// Both tabs are built with their selector docked inside and then detached, so the page
			// starts with only the General tab.
			m_tabControl.Controls.Remove(m_tabPageAdminMode);
			m_tabControl.Controls.Remove(m_tabPageUserMode);

			Aphelion4.Helper.SetHelp(this, "Documentation.Settings.Options.Acquisition");
		}

		#endregion

		#region Commands Handlers

		private void OnCheckBoxSelectCapturedImageCheckedChanged(object sender, EventArgs e)
		{
			// The checkbox shows the opposite of the setting: checked means stay in live mode,
			// which stores SelectCapturedImage as false.
			Application.Settings.Acquisition.SelectCapturedImage = !m_checkBoxStayInLiveMode.Checked;
		}

		private void OnComboBoxCurrentDeviceSelectedIndexChanged(object sender, EventArgs e)
		{
			// With no selection the stored device is left as it is instead of being overwritten
			// with null.
			if (m_comboBoxCurrentDevice.SelectedItem != null)
				Application.Settings.Acquisition.CurrentDevice = m_comboBoxCurrentDevice.SelectedItem as IDevice;
		}

		#endregion

		#region Internal Implementation

		public void UpdateContent()
		{
			// Setting Checked and SelectedItem below may fire the handlers above, which write back
			// the same values they were loaded from.
			m_comboBoxCurrentDevice.Items.Clear();
			foreach (IDevice device in Globals.Devices)
				m_comboBoxCurrentDevice.Items.Add(device);

			m_checkBoxStayInLiveMode.Checked = !Application.Settings.Acquisition.SelectCapturedImage;

			IDevice deviceSettings = Application.Settings.Acquisition.CurrentDevice;
			if (deviceSettings != null)
			{
				// The selection only takes if the stored device is one of the items just added
				// from Globals.Devices.
				m_comboBoxCurrentDevice.SelectedItem = deviceSettings;

				Acquisition.DeviceSettings settings = Application.Settings.Acquisition.GetSettings(deviceSettings);

				// Both selectors edit the same camera and differ only in the admin or user name
				// lists they are given below.
				m_adminControlsSelector.VideoCamera = deviceSettings.Facets.Find<IVideoCamera>();
				m_userControlsSelector.VideoCamera = deviceSettings.Facets.Find<IVideoCamera>();

				m_adminControlsSelector.StandardControlNames = settings.AdminStandardControlNames;
				m_adminControlsSelector.AdvancedControlNames = settings.AdminAdvancedControlNames;
				m_userControlsSelector.StandardControlNames = settings.UserStandardControlNames;
				m_userControlsSelector.AdvancedControlNames = settings.UserAdvancedControlNames;
			}

			if (m_administratorMode)
			{
				if (!m_tabControl.Controls.Contains(m_tabPageAdminMode))
					m_tabControl.Controls.Add(m_tabPageAdminMode);

				if (!m_tabControl.Controls.Contains(m_tabPageUserMode))
					m_tabControl.Controls.Add(m_tabPageUserMode);
			}
			else
			{
				m_tabControl.Controls.Remove(m_tabPageAdminMode);
				m_tabControl.Controls.Remove(m_tabPageUserMode);
			}

			// Outside administrator mode the device can be seen but not changed.
			m_labelCurrentDevice.Enabled = m_administratorMode;
			m_comboBoxCurrentDevice.Enabled = m_administratorMode;
		}

		public void Apply()
		{
		}

		public void Cancel()
		{}

		#endregion
	}
}
