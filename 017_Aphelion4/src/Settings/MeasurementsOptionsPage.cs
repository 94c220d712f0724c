using System;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio;
using Jaltevio.System;
using Jaltevio.Measurements;

namespace Aphelion4.Settings
{
	/// <summary>
	/// User control for options page MeasurementsOptionsPage
	/// </summary>
	public partial class MeasurementsOptionsPage:
		UserControl,
		IOptionsPage
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MeasurementsOptionsPage()
		{
			// Must run first, because it creates the tab pages that the two views are added to
			// below.
			InitializeComponent();
			m_automaticMeasurementsDictionaryView = new MeasurementSettingsCollectionDictionaryView(Application.Settings.Measurements.AutomaticMeasurementsSettings);
			// Automatic measurements are always displayed, their display mode cannot be changed
			// here, and all shape types are listed.
			m_automaticMeasurementsDictionaryView.DefaultDisplayMode = MeasurementDisplayModeEnum.mdmAlways;
			m_automaticMeasurementsDictionaryView.DisplayModeEnabled = false;
			m_automaticMeasurementsDictionaryView.SelectedShapeType = ShapeTypeEnum.All;
			m_automaticMeasurementsDictionaryView.Dock = System.Windows.Forms.DockStyle.Fill;
			m_tabPageAutomatic.Controls.Add(m_automaticMeasurementsDictionaryView);
			m_interactiveMeasurementsDictionaryView = new MeasurementSettingsCollectionDictionaryView(Application.Settings.Measurements.InteractiveMeasurementsSettings);
			// Interactive measurements are hidden by default, but their display mode stays
			// editable.
			m_interactiveMeasurementsDictionaryView.DefaultDisplayMode = MeasurementDisplayModeEnum.mdmNever;
			m_interactiveMeasurementsDictionaryView.Dock = System.Windows.Forms.DockStyle.Fill;
			m_tabPageInteractive.Controls.Add(m_interactiveMeasurementsDictionaryView);

			Aphelion4.Helper.SetHelp(this, "Documentation.Settings.Options.Measurements");
		}

		LIString m_pageName = new LIString("OptionsPage.Measurements");
		/// <summary>
		/// Caption of the options page
		/// </summary>
		public LIString PageName
		{
			get { return m_pageName; }
		}

		/// <summary>
		/// Image displayed on the page selection tool
		/// </summary>
		public System.Drawing.Image Image
		{
			get { return Aphelion4.Properties.Resources.measurements48; }
		}

		/// <summary>
		/// Flag indicating if the option page should be hidden to not-logged users
		/// </summary>
		public bool IsAdministratorOnly
		{
			get { return false; }
		}

		bool m_administratorMode = false;
		/// <summary>
		/// Administrator mode is a flag indicating if the current user is logged as administrator
		/// </summary>
		public bool AdministratorMode
		{ set { m_administratorMode = value; } }

		/// <summary>
		/// Method UpdateContent must refresh the content of the options page. On could be disabling or enabling some controls according to option externally changed.
		/// </summary>
		public void UpdateContent()
		{
			// Both views are editable only in administrator mode. The AdministratorMode setter
			// does not refresh them, so this must be called after it.
			m_automaticMeasurementsDictionaryView.Enabled = m_administratorMode;
			m_interactiveMeasurementsDictionaryView.Enabled = m_administratorMode;
		}

		/// <summary>
		/// Method Apply must apply the settings after the user pressed the OK button
		/// </summary>
		public void Apply()
		{
		}

		/// <summary>
		/// Method Cancel must restore the settings in case the user press CANCEL button
		/// </summary>
		public void Cancel()
		{
			// Double change and value restore to force refresh of the picture tool shown in the panel for each tab page
			ShapeTypeEnum toValue = m_automaticMeasurementsDictionaryView.SelectedShapeType == ShapeTypeEnum.Default ? ShapeTypeEnum.stLine : ShapeTypeEnum.Default;
			// toValue always differs from the current value, so the change really happens; the
			// empty using body restores the original value at once.
			using (new PropertyRestore(m_automaticMeasurementsDictionaryView, "SelectedShapeType", toValue)) {}
			toValue = m_interactiveMeasurementsDictionaryView.SelectedShapeType == ShapeTypeEnum.Default ? ShapeTypeEnum.stLine : ShapeTypeEnum.Default;
			using (new PropertyRestore(m_interactiveMeasurementsDictionaryView, "SelectedShapeType", toValue)) { }
		}
	}
}
