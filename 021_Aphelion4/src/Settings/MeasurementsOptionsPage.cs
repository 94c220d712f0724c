/*
 * Options page that edits the measurement settings through two dictionary views, one per tab,
 * bound to the application's automatic and interactive measurement settings collections. The
 * administrator flag is only stored when it is set. It takes effect when UpdateContent runs, which
 * enables both views in administrator mode and disables them otherwise. Cancel refreshes the
 * views' list display instead of restoring any values.
 */
using System.Windows.Forms;
using Jaltevio.System;
using Jaltevio.Measurements;
using System.Drawing;

namespace Aphelion4.Settings
{
    public partial class MeasurementsOptionsPage : UserControl, IOptionsPage
    {
        private LIString m_pageName = new LIString("OptionsPage.Measurements");
        /// <summary>
        /// Set by the host through AdministratorMode and read only in UpdateContent, so it must be
        /// set before UpdateContent is called.
        /// </summary>
        private bool m_administratorMode;
        private MeasurementSettingsCollectionDictionaryView m_automaticMeasurementsDictionaryView;
        private MeasurementSettingsCollectionDictionaryView m_interactiveMeasurementsDictionaryView;

        public MeasurementsOptionsPage()
        {
            InitializeComponent();

            // Create the dictionary views
            m_automaticMeasurementsDictionaryView = new MeasurementSettingsCollectionDictionaryView(Application.Settings.Measurements.AutomaticMeasurementsSettings);
            // Automatic measurements are shown as Recordable, with the display mode locked and the
            // Image shape type preselected. The interactive view keeps its shape type and an
            // editable display mode.
            m_automaticMeasurementsDictionaryView.DefaultDisplayMode = MeasurementDisplayModeEnum.Recordable;
            m_automaticMeasurementsDictionaryView.DisplayModeEnabled = false;
            m_automaticMeasurementsDictionaryView.SelectedShapeType = ShapeTypeEnum.Image;
            m_automaticMeasurementsDictionaryView.Dock = DockStyle.Fill;
            m_tabPageAutomatic.Controls.Add(m_automaticMeasurementsDictionaryView);

            m_interactiveMeasurementsDictionaryView = new MeasurementSettingsCollectionDictionaryView(Application.Settings.Measurements.InteractiveMeasurementsSettings);
            m_interactiveMeasurementsDictionaryView.DefaultDisplayMode = MeasurementDisplayModeEnum.Interactive;
            m_interactiveMeasurementsDictionaryView.Dock = DockStyle.Fill;
            m_tabPageInteractive.Controls.Add(m_interactiveMeasurementsDictionaryView);

            // Set help
            Helper.SetHelp(this, "Documentation.Settings.Options.Measurements");
        }

        #region IOptionsPage method implementation

        public LIString PageName { get { return m_pageName; } }
        public Image Image { get { return Properties.Resources.measurements48; } }
        /// <summary>
        /// The page is listed for every user; editing is restricted instead by the enabled state
        /// that UpdateContent sets.
        /// </summary>
        public bool IsAdministratorOnly { get { return false; } }

        public bool AdministratorMode { set { m_administratorMode = value; } }

        /// <summary>
        /// Update the content of the page with the current settings
        /// </summary>
        public void UpdateContent()
        {
            m_automaticMeasurementsDictionaryView.Enabled = m_administratorMode;
            m_interactiveMeasurementsDictionaryView.Enabled = m_administratorMode;
        }

        /// <summary>
        /// Apply the modifications to the settings
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>
        /// Discard current editions
        /// </summary>
        public void Cancel()
        {
            // Reset the shape type temporarily to force a refresh of the list display
            MeasurementSettingsCollectionDictionaryView dictionaryView = m_automaticMeasurementsDictionaryView;
            // Picks default(ShapeTypeEnum) unless that is already selected, in which case it picks
            // Polygon. The empty using block sets this value and restores the original at once,
            // which forces the view to rebuild its list.
            ShapeTypeEnum temp = dictionaryView.SelectedShapeType == default(ShapeTypeEnum) ? ShapeTypeEnum.Polygon : default(ShapeTypeEnum);
            using (PropertyRestore r = new PropertyRestore(dictionaryView, "SelectedShapeType", temp))
            {
            }
            dictionaryView = m_interactiveMeasurementsDictionaryView;
            temp = dictionaryView.SelectedShapeType == default(ShapeTypeEnum) ? ShapeTypeEnum.Polygon : default(ShapeTypeEnum);
            using (PropertyRestore r = new PropertyRestore(dictionaryView, "SelectedShapeType", temp))
            {
            }
        }

        #endregion
    }
}
