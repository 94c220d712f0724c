using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jaltevio.System;

namespace Jaltevio.Measurements
{
	/// <summary>
	/// The options view of a measurement settings dictionary (the automatic or the interactive
	/// measurements of the settings): the shape type chosen above, and below, one row a setting of
	/// that type (of every type for All): the measurement, whether it is selected, its display mode
	/// and style. A measurement ticked here takes DefaultDisplayMode; the display mode column can be
	/// edited only while DisplayModeEnabled is true.
	/// </summary>
	public class MeasurementSettingsCollectionDictionaryView : UserControl, IPropertyChangeEvents
	{
		private WeakMulticastDelegate m_propertyChanging = null;
		private WeakMulticastDelegate m_propertyChanged = null;

		private MeasurementSettingsCollectionDictionary m_dictionary;
		private ShapeTypeEnum m_selectedShapeType = ShapeTypeEnum.Default;
		private MeasurementDisplayModeEnum m_defaultDisplayMode = MeasurementDisplayModeEnum.mdmSelection;
		private bool m_displayModeEnabled = true;
		/// <summary>
		/// Set while FillGrid adds rows. A row's Tag is set only after Rows.Add, so
		/// OnGridCellValueChanged must not run for those values.
		/// </summary>
		private bool m_filling;

		private ComboBox m_comboBoxShapeType;
		private DataGridView m_grid;
		private DataGridViewTextBoxColumn m_columnMeasurement;
		private DataGridViewCheckBoxColumn m_columnSelected;
		private DataGridViewComboBoxColumn m_columnDisplayMode;
		private DataGridViewComboBoxColumn m_columnDisplayStyle;

		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				if (m_propertyChanging != null) m_propertyChanging.Remove(value);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add(value);
			}
			remove
			{
				if (m_propertyChanged != null) m_propertyChanged.Remove(value);
			}
		}

		public MeasurementSettingsCollectionDictionaryView(MeasurementSettingsCollectionDictionary dictionary)
		{
			m_dictionary = dictionary;
			InitializeComponent();

			// All always comes first. Default is never added here, so a Default selection leaves
			// the box empty.
			m_comboBoxShapeType.Items.Add(ShapeTypeEnum.All);
			foreach (ShapeTypeEnum shapeType in m_dictionary.Keys)
			{
				m_comboBoxShapeType.Items.Add(shapeType);
			}
			// The casts in OnGridCellValueChanged need the cells to hold the enum values
			// themselves, so both columns take an enum list and enum ValueType.
			m_columnDisplayMode.DataSource = Enum.GetValues(typeof(MeasurementDisplayModeEnum));
			m_columnDisplayMode.ValueType = typeof(MeasurementDisplayModeEnum);
			m_columnDisplayStyle.DataSource = Enum.GetValues(typeof(MeasurementDisplayStyleEnum));
			m_columnDisplayStyle.ValueType = typeof(MeasurementDisplayStyleEnum);
		}

		/// <summary>
		/// The shape type whose settings are listed: All lists every type's, Default none.
		/// </summary>
		public ShapeTypeEnum SelectedShapeType
		{
			get { return m_selectedShapeType; }
			// The setter is named by string, so renaming SetSelectedShapeType means changing this
			// text too.
			set { PropertyChangeEventsHelper.Assign(this, "SelectedShapeType", "SetSelectedShapeType", value, m_propertyChanging, m_propertyChanged); }
		}

		private void SetSelectedShapeType(ShapeTypeEnum value)
		{
			m_selectedShapeType = value;
			// A type that is not in the list clears the box rather than leaving a stale type
			// shown. The grid is refilled either way.
			m_comboBoxShapeType.SelectedItem = m_comboBoxShapeType.Items.Contains(value) ? (object)value : null;
			FillGrid();
		}

		/// <summary>
		/// The display mode a measurement takes when it is ticked in this view.
		/// </summary>
		public MeasurementDisplayModeEnum DefaultDisplayMode
		{
			get { return m_defaultDisplayMode; }
			set { m_defaultDisplayMode = value; }
		}

		public bool DisplayModeEnabled
		{
			get { return m_displayModeEnabled; }
			set
			{
				m_displayModeEnabled = value;
				// This only blocks editing. Ticking a row still writes DefaultDisplayMode into
				// this column.
				m_columnDisplayMode.ReadOnly = !value;
			}
		}

		/// <summary>
		/// Yields in dictionary order. Default matches only a key equal to Default.
		/// </summary>
		private IEnumerable<MeasurementSettings> SelectedSettings()
		{
			foreach (KeyValuePair<ShapeTypeEnum, MeasurementSettingsCollection> pair in m_dictionary)
			{
				if (m_selectedShapeType == ShapeTypeEnum.All || pair.Key == m_selectedShapeType)
				{
					foreach (MeasurementSettings settings in pair.Value)
					{
						yield return settings;
					}
				}
			}
		}

		private void FillGrid()
		{
			m_filling = true;
			try
			{
				m_grid.Rows.Clear();
				foreach (MeasurementSettings settings in SelectedSettings())
				{
					// A name that is neither an LIString nor a string shows as an empty cell.
					LIString name = settings.m_measurementName as LIString;
					int index = m_grid.Rows.Add(name != null ? name.LocalizedString : settings.m_measurementName as string,
						settings.Selected, settings.DisplayMode, settings.DisplayStyle);
					m_grid.Rows[index].Tag = settings;
				}
			}
			finally
			{
				m_filling = false;
			}
		}

		private void OnComboBoxShapeTypeSelectedIndexChanged(object sender, EventArgs e)
		{
			// Setting SelectedItem from SetSelectedShapeType raises this event again. The
			// comparison keeps that from reassigning the same type, and null is skipped when the
			// box is cleared.
			if (m_comboBoxShapeType.SelectedItem != null && (ShapeTypeEnum)m_comboBoxShapeType.SelectedItem != m_selectedShapeType)
			{
				SelectedShapeType = (ShapeTypeEnum)m_comboBoxShapeType.SelectedItem;
			}
		}

		private void OnGridCurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// A tick box or a list cell commits at once, so its setting changes on the click.
			if (m_grid.IsCurrentCellDirty)
			{
				m_grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		private void OnGridCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Header cells report RowIndex -1 and have no settings.
			if (m_filling || e.RowIndex < 0) return;

			DataGridViewRow row = m_grid.Rows[e.RowIndex];
			MeasurementSettings settings = row.Tag as MeasurementSettings;
			object value = row.Cells[e.ColumnIndex].Value;
			if (e.ColumnIndex == m_columnSelected.Index)
			{
				// Ticking resets the mode to DefaultDisplayMode. Writing that cell raises this
				// handler again for the display mode column, which sets the same mode. Unticking
				// keeps the mode.
				settings.Selected = (bool)value;
				if (settings.Selected)
				{
					settings.DisplayMode = m_defaultDisplayMode;
					row.Cells[m_columnDisplayMode.Index].Value = m_defaultDisplayMode;
				}
			}
			else if (e.ColumnIndex == m_columnDisplayMode.Index)
			{
				settings.DisplayMode = (MeasurementDisplayModeEnum)value;
			}
			else if (e.ColumnIndex == m_columnDisplayStyle.Index)
			{
				settings.DisplayStyle = (MeasurementDisplayStyleEnum)value;
			}
		}

		private void InitializeComponent()
		{
			m_comboBoxShapeType = new ComboBox();
			m_grid = new DataGridView();
			m_columnMeasurement = new DataGridViewTextBoxColumn();
			m_columnSelected = new DataGridViewCheckBoxColumn();
			m_columnDisplayMode = new DataGridViewComboBoxColumn();
			m_columnDisplayStyle = new DataGridViewComboBoxColumn();
			((global::System.ComponentModel.ISupportInitialize)m_grid).BeginInit();
			SuspendLayout();

			m_comboBoxShapeType.Dock = DockStyle.Top;
			m_comboBoxShapeType.DropDownStyle = ComboBoxStyle.DropDownList;
			m_comboBoxShapeType.SelectedIndexChanged += OnComboBoxShapeTypeSelectedIndexChanged;

			m_columnMeasurement.HeaderText = Library.LocalizedString("MeasurementSettingsCollectionDictionaryView.Measurement");
			m_columnMeasurement.ReadOnly = true;
			m_columnMeasurement.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			m_columnSelected.HeaderText = Library.LocalizedString("MeasurementSettingsCollectionDictionaryView.Selected");
			m_columnDisplayMode.HeaderText = Library.LocalizedString("MeasurementSettingsCollectionDictionaryView.Display mode");
			m_columnDisplayStyle.HeaderText = Library.LocalizedString("MeasurementSettingsCollectionDictionaryView.Display style");

			m_grid.Dock = DockStyle.Fill;
			m_grid.AllowUserToAddRows = false;
			m_grid.AllowUserToDeleteRows = false;
			m_grid.RowHeadersVisible = false;
			m_grid.Columns.AddRange(new DataGridViewColumn[] { m_columnMeasurement, m_columnSelected, m_columnDisplayMode, m_columnDisplayStyle });
			m_grid.CurrentCellDirtyStateChanged += OnGridCurrentCellDirtyStateChanged;
			m_grid.CellValueChanged += OnGridCellValueChanged;

			Controls.Add(m_grid);
			Controls.Add(m_comboBoxShapeType);
			Name = "MeasurementSettingsCollectionDictionaryView";
			((global::System.ComponentModel.ISupportInitialize)m_grid).EndInit();
			ResumeLayout(false);
		}
	}
}
