/*
 * Builds, from a data object of named properties, two grids of label and editor rows: a standard
 * grid and an advanced grid placed inside an expandable panel below it. Setting Data or either
 * name list passes the value, the property name and the name of a private Set method to
 * PropertyChangeEventsHelper.Assign, together with the two weak event lists; the Set methods store
 * the value, rebuild the grids, move the expandable panel under the standard grid and resize the
 * control. Change events of both name lists rebuild the matching grid. Each shown property's
 * PropertyChanged is hooked so that an "Enabled" change updates the labels of its row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Jaltevio.System
{
	#region Declaration

    public partial class ExtendedPropertiesView : global::System.Windows.Forms.UserControl, IPropertyChangeEvents
	{
		#endregion

		#region Implementation of IPropertyChangeEvents

		/// <summary>
		/// Stay null until the first subscriber arrives and are handed to Assign as they are, so
		/// they may still be null there.
		/// </summary>
		private WeakMulticastDelegate m_propertyChanging = null;
		private WeakMulticastDelegate m_propertyChanged = null;
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				if(m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				// Removing before any add does nothing, because the list has not been created yet.
				if(m_propertyChanging != null) m_propertyChanging.Remove(value);
			}
		}
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if(m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add(value);
			}
			remove
			{
				if(m_propertyChanged != null) m_propertyChanged.Remove(value);
			}
		}

		#endregion

		#region Implementation of Data

		/// <summary>
		/// Hidden from the property grid and from designer serialization, so the data object is set
		/// only from code at runtime.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Data
		{
			get
			{
				return m_data;
			}
			set
			{
                // The setter is named by the string "SetData", so renaming SetData also means
                // changing this string.
                PropertyChangeEventsHelper.Assign(this, "Data", "SetData", value, m_propertyChanging, m_propertyChanged);
			}
		}
		/// <summary>
		/// The data is stored before the rebuild, because ReloadTableLayoutPanel reads m_data to
		/// decide which names get a row.
		/// </summary>
		private void SetData(object value)
		{
			m_data = value;
			ReloadAllParameters();
		}

		#endregion

		#region Implementation of StandardPropertyNames and AdvancedPropertyNames

        /// <summary>
        /// Y position of the advanced grid inside the expandable panel. It is also added into the
        /// panel height: a grid 100 high with the panel's bottom padding of 3 gives 100 + 20 + 3 +
        /// 6 = 129.
        /// </summary>
        const int TLP_ADV_PARMS_TOP = 20;

        /// <summary>
        /// Both lists start empty. The setters store the assigned value cast with "as", so an
        /// ILIStringCollection that is not an LIStringCollection is stored as null, and a null list
        /// produces an empty grid.
        /// </summary>
        LIStringCollection m_standardPropertyNames = new LIStringCollection();
		LIStringCollection m_advancedPropertyNames = new LIStringCollection();
        /// <summary>
        /// Created in the constructor rather than by the designer, and added to the expandable
        /// panel there.
        /// </summary>
        TableLayoutPanel m_tableLayoutPanelAdvancedParameters;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ILIStringCollection StandardPropertyNames
		{
			get
			{
				return m_standardPropertyNames;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "StandardPropertyNames", "SetStandardPropertyNames", value, m_propertyChanging, m_propertyChanged);
			}
		}
		private void SetStandardPropertyNames(ILIStringCollection value)
		{
			// The old list is unhooked before it is replaced, so its later changes no longer
			// rebuild this view; the new list is hooked only after the first rebuild.
			UnhandleEvents(m_standardPropertyNames);
			m_standardPropertyNames = value as LIStringCollection;
			ReloadTableLayoutPanel(m_tableLayoutPanelParameters, m_standardPropertyNames);
            // Puts the expandable panel 6 pixels under the standard grid: a grid with Top 0 and
            // Height 80 puts the panel at 86.
            m_expandablePanel.Top = m_tableLayoutPanelParameters.Top + m_tableLayoutPanelParameters.Height + 6; // Adjust the adv expandable panel
			HandleEvents(m_standardPropertyNames);
			// Runs last because it reads the panel's Top and Height, which were set above.
			AdjustHeight();
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ILIStringCollection AdvancedPropertyNames
		{
			get
			{
				return m_advancedPropertyNames;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "AdvancedPropertyNames", "SetAdvancedPropertyNames", value, m_propertyChanging, m_propertyChanged);
			}
		}
		private void SetAdvancedPropertyNames(ILIStringCollection value)
		{
			UnhandleEvents(m_advancedPropertyNames);
			m_advancedPropertyNames = value as LIStringCollection;
			// Only the advanced grid is rebuilt; the panel's Top stays as it is, because the
			// standard grid is unchanged.
			ReloadAdvancedParameters();
			HandleEvents(m_advancedPropertyNames);
			AdjustHeight();
		}

		#endregion

		#region Dynamics

		object m_data = null;

		#endregion

		#region Construction and Destruction

		public ExtendedPropertiesView()
		{

			// InitializeComponent has to run first because m_expandablePanel is created there. The
			// advanced grid then gets an auto-size label column and a 70% editor column, and it
			// grows and shrinks so that its Height follows its rows.
			InitializeComponent();
            m_tableLayoutPanelAdvancedParameters = new TableLayoutPanel();
            m_tableLayoutPanelAdvancedParameters.Anchor = (global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                                                                                    | global::System.Windows.Forms.AnchorStyles.Right));
            m_tableLayoutPanelAdvancedParameters.AutoSize = true;
            m_tableLayoutPanelAdvancedParameters.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_tableLayoutPanelAdvancedParameters.ColumnCount = 2;
            m_tableLayoutPanelAdvancedParameters.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.AutoSize));
            m_tableLayoutPanelAdvancedParameters.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 70F));
            m_tableLayoutPanelAdvancedParameters.Location = new global::System.Drawing.Point(1, TLP_ADV_PARMS_TOP);
            m_tableLayoutPanelAdvancedParameters.Name = "m_tableLayoutPanelAdvancedParameters";
            m_tableLayoutPanelAdvancedParameters.RowCount = 1;
            m_tableLayoutPanelAdvancedParameters.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelAdvancedParameters.TabIndex = 0;
            // The panel starts collapsed. Its bottom padding of 3 is later counted into its height
            // in ReloadAdvancedParameters.
            m_expandablePanel.Expand(false);
            m_expandablePanel.Controls.Add(m_tableLayoutPanelAdvancedParameters);
            m_expandablePanel.Padding = new global::System.Windows.Forms.Padding(0, 0, 0, 3);
        }

		protected override void OnResize(global::System.EventArgs eventargs)
		{
			base.OnResize(eventargs);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Every collection event leads to OnNamesChanged. Calls are paired with UnhandleEvents on
		/// the same list, so that handlers are not added twice.
		/// </summary>
		void HandleEvents(LIStringCollection strings)
		{
			if(strings == null) return;
			strings.Cleared += OnStrings_Cleared;
			strings.ItemAdded += OnStrings_ItemAdded;
			strings.ItemChanged += OnStrings_ItemChanged;
			strings.ItemRemoved += OnStrings_ItemRemoved;
		}

		void UnhandleEvents(LIStringCollection strings)
		{
			if(strings == null) return;
			strings.Cleared -= OnStrings_Cleared;
			strings.ItemAdded -= OnStrings_ItemAdded;
			strings.ItemChanged -= OnStrings_ItemChanged;
			strings.ItemRemoved -= OnStrings_ItemRemoved;
		}

		/// <summary>
		/// RowCount of the advanced grid decides the layout; ReloadTableLayoutPanel sets it to 0
		/// and adds 1 for each shown name. With advanced rows, a panel at Top 86 and 129 high gives
		/// a Height of 221. Without them, the panel is hidden and the Height is the standard grid's
		/// height plus 6.
		/// </summary>
		void AdjustHeight()
		{
			// When names changed, if no parameters found, the whole user control must be shranked
			if(m_tableLayoutPanelAdvancedParameters.RowCount > 0)
            {
                // Exists both standard and advanced parameters
                m_expandablePanel.Visible = true;
                Height = m_expandablePanel.Top + m_expandablePanel.Height + 6;
            }
			else
			{
                // No advanced, standard parameters only
                m_expandablePanel.Visible = false;
                Height = m_tableLayoutPanelParameters.Height + 6;
			}
		}

		/// <summary>
		/// The panel is expanded while the grid is rebuilt and measured. The grid is undocked so
		/// that its own Height can be read. The panel stays expanded only if the grid received
		/// controls.
		/// </summary>
		void ReloadAdvancedParameters()
		{
			m_tableLayoutPanelAdvancedParameters.Dock = DockStyle.None;
            m_expandablePanel.Expand(true);
            ReloadTableLayoutPanel(m_tableLayoutPanelAdvancedParameters, m_advancedPropertyNames);
            m_expandablePanel.Height = m_tableLayoutPanelAdvancedParameters.Height + TLP_ADV_PARMS_TOP + m_expandablePanel.Padding.Bottom + 6;
            m_tableLayoutPanelAdvancedParameters.Width = m_expandablePanel.Width - 6;
			m_expandablePanel.Expand(m_tableLayoutPanelAdvancedParameters.Controls.Count != 0);
		}

		/// <summary>
		/// The standard grid goes first because the panel's Top depends on its height; AdjustHeight
		/// comes last because it reads both.
		/// </summary>
		void ReloadAllParameters()
		{
			ReloadTableLayoutPanel(m_tableLayoutPanelParameters, m_standardPropertyNames);
            m_expandablePanel.Top = m_tableLayoutPanelParameters.Top + m_tableLayoutPanelParameters.Height + 6; // Adjust the adv expandable panel
			ReloadAdvancedParameters();
			AdjustHeight();
		}

        /// <summary>
        /// First detaches this view's handler from the property of every existing editor and clears
        /// that property, so replaced rows no longer call back. It then empties the grid. A null
        /// name list or null data leaves the grid with no rows.
        /// </summary>
        void ReloadTableLayoutPanel(TableLayoutPanel tlp, LIStringCollection names)
		{
            // De-attach event
			foreach(Control c in tlp.Controls)
			{
				if(c is IExtendedPropertyEditor)
				{
					IExtendedProperty ep = (c as IExtendedPropertyEditor).ExtendedProperty;
					if(ep != null)
					{
						(ep as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnExtendedPropertyPropertyChanged);
						(c as IExtendedPropertyEditor).ExtendedProperty = null;
					}
				}
			}
			// Clear controls
			tlp.Controls.Clear();
            tlp.RowStyles.Clear();
			tlp.RowCount = 0;
			// Add controls if names und data != null
			if(names == null || m_data == null) return;
			// For each name in names
			Padding margin = new Padding(0, 1, 0, 1);
			// Names that already got a row, so a name listed twice yields only one row.
			LIStringCollection names_added = new LIStringCollection();
			foreach(LIString name in names)
			{
				// Check if data contains name
				if(!DataContainsControl(name)) continue;
				// A name is skipped when the data lacks it, when it already has a row, when it is
				// not an IExtendedProperty, or when its epfVisible flag is clear; rows are added
				// only after all four checks pass.
				if(names_added.Contains(name)) continue;
				IExtendedProperty ep = DataGetControl(name) as IExtendedProperty;
				if(ep == null) continue;
				// Check if control is visible
                if((ep.ExtendedPropertyFeatures & ExtendedPropertyFeaturesEnum.epfVisible) == 0) continue;
				// Generate label and editor and add to grid
				names_added.Add(name);
				// Hooked here and unhooked at the start of the next rebuild of this grid.
				if(ep != null) (ep as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnExtendedPropertyPropertyChanged);
				// Start constructing a row panel with
				// label containing name.LocalizedString
				Label label = new Label();
				label.Anchor = AnchorStyles.Top | AnchorStyles.Left ;
				label.AutoSize = true;
				label.Margin = new Padding(0, 3, 0, 0);
				label.Text = name.LocalizedString;
				label.TextAlign = ContentAlignment.MiddleLeft;
				// Sets the starting enabled state only; later changes arrive through
				// OnExtendedPropertyPropertyChanged.
				if(ep is IDeviceControl) label.Enabled = (ep as IDeviceControl).Enabled;
				// Add a row into grid
				tlp.RowCount += 1;
				tlp.RowStyles.Add(new global::System.Windows.Forms.RowStyle(SizeType.AutoSize));
				// Check that ep is composite
				ICompositeExtendedProperty cep = ep as ICompositeExtendedProperty;
				// Composite rows put a panel in column 0, holding the main label and an indented
				// label for each sub-property, and put the composite editor in column 1.
				if(cep != null)
				{
					List<Control> list_controls_to_enable = new List<Control>();
					list_controls_to_enable.Add(label);
					// Create editor
					CompositeExtendedPropertyEditor editor = new CompositeExtendedPropertyEditor(cep);
					editor.AutoScaleMode = AutoScaleMode.Inherit;
					editor.Padding = new Padding(0, 0, 0, 1);
					editor.Dock = DockStyle.Fill;
					editor.Margin = new Padding(0);
					// Create sub panel
					Panel sub_panel = new Panel();
					sub_panel.Location = new Point(0, 0);
					sub_panel.Padding = new Padding(0);
					sub_panel.Margin = new Padding(0);
					sub_panel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
					sub_panel.Controls.Add(label);
					sub_panel.AutoSize = true;
                    // First sub-label sits 21 below the main label. Each further label moves down
                    // by the hidden combo box's height plus this control's Padding.Bottom plus 4;
                    // a combo 21 high with no padding gives 21, 46, 71.
                    int y_offset = 21;
					// Use the same height as the combo box to ensure same row height as scalars
					ComboBox cb_tempheight = new ComboBox();
					cb_tempheight.Visible = false;
					// Added hidden so that it only supplies the height step used below.
					sub_panel.Controls.Add(cb_tempheight);
					// Add sub labels
					foreach(IExtendedProperty sub_ep in (ICompositeExtendedProperty)editor.ExtendedProperty)
					{
						Label sub_label = new Label();
						sub_label.Anchor = AnchorStyles.Top | AnchorStyles.Left;
						sub_label.AutoSize = true;
						sub_label.Margin = new Padding(10, 0, 0, 0);
						sub_label.Text = sub_ep.Name.LocalizedString;
						sub_label.TextAlign = ContentAlignment.MiddleLeft;
						sub_label.Location = new Point(15, y_offset);
						// Sub-labels copy the main label's enabled state.
						sub_label.Enabled = label.Enabled;
						y_offset += cb_tempheight.Height + Padding.Bottom + 4;
						sub_panel.Controls.Add(sub_label);
						list_controls_to_enable.Add(sub_label);
					}
					// Add row panel into grid
					tlp.Controls.Add(sub_panel, 0, tlp.RowCount - 1);
					tlp.Controls.Add(editor, 1, tlp.RowCount - 1);
					// Set the list of controls for referencing
					editor.Tag = list_controls_to_enable.ToArray();
				}
				else
				{
					// Add label into grid
					tlp.Controls.Add(label, 0, tlp.RowCount - 1);
					// Create editor
					IScalarExtendedProperty sep = DataGetControl(name) as IScalarExtendedProperty;
					if(sep != null)
					{
						ScalarExtendedPropertyEditor editor = new ScalarExtendedPropertyEditor(sep);
						editor.AutoScaleMode = AutoScaleMode.Inherit;
						editor.Dock = DockStyle.Fill;
						editor.Margin = margin;
						editor.Tag = new Control[] { label };
						tlp.Controls.Add(editor, 1, tlp.RowCount - 1);
					}
					else
					{
						IExtendedProperty eep = DataGetControl(name) as IExtendedProperty;
						if(eep != null && eep.Value != null)
						{
							if(eep.Value.GetType() == typeof(bool))
							{
								BooleanExtendedPropertyEditor editor = new BooleanExtendedPropertyEditor(eep);
								editor.AutoScaleMode = AutoScaleMode.Inherit;
								editor.Dock = DockStyle.Fill;
								editor.Margin = margin;
								editor.Tag = new Control[] { label };
								tlp.Controls.Add(editor, 1, tlp.RowCount - 1);
                            }else if(eep.Value.GetType() == typeof(string))
                            {
                                StringExtendedPropertyEditor editor = new StringExtendedPropertyEditor(eep);
                                editor.Dock = DockStyle.Fill;
                                editor.Margin = margin;
                                editor.Tag = new Control[] { label };
                                tlp.Controls.Add(editor, 1, tlp.RowCount - 1);
                            }
							else if(eep.Value.GetType().BaseType == typeof(Enum))
							{
								EnumExtendedPropertyEditor editor = new EnumExtendedPropertyEditor(eep);
								editor.AutoScaleMode = AutoScaleMode.Inherit;
								editor.Dock = DockStyle.Fill;
								editor.Margin = margin;
								editor.Tag = new Control[] { label };
								tlp.Controls.Add(editor, 1, tlp.RowCount - 1);
							}
						}
					}
				}
			}
		}

        
		/// <summary>
		/// Scans only the grid's direct children and compares properties by reference; returns null
		/// for a null property or when no editor matches.
		/// </summary>
		private Control FindControl(IExtendedProperty ep ,TableLayoutPanel tlp)
		{
			if(ep == null) return null;
			foreach(Control c in tlp.Controls)
			{
				if(c is IExtendedPropertyEditor)
				{
					if((c as IExtendedPropertyEditor).ExtendedProperty == ep) return c;
				}
			}
			return null;
		}

		/// <summary>
		/// Only "Enabled" is handled. The standard grid is searched first, then the advanced one.
		/// The new state is applied to the controls stored in the editor's Tag, which are the row's
		/// labels, not the editor itself.
		/// </summary>
		private void OnExtendedPropertyPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if(e.PropertyName == "Enabled")
			{
				IExtendedProperty ep = sender as IExtendedProperty;
				Control cacl_tag = FindControl(ep, m_tableLayoutPanelParameters);
				if(cacl_tag == null) cacl_tag = FindControl(ep, m_tableLayoutPanelAdvancedParameters);
				if(cacl_tag != null && cacl_tag.Tag is Control[])
				{
					foreach(Control c in cacl_tag.Tag as Control[])
					{
						c.Enabled = (ep as IDeviceControl).Enabled;
					}
				}
			}
		}

		/// <summary>
		/// IDeviceControlDictionary is tried before IExtendedPropertyDictionary, and DataGetControl
		/// uses the same order, so both look up the same dictionary. Data of any other type shows
		/// no rows.
		/// </summary>
		private bool DataContainsControl(LIString name)
		{
			if(m_data == null) return false;
			IDeviceControlDictionary idcd = m_data as IDeviceControlDictionary;
			if(idcd != null) return idcd.ContainsKey(name);
			IExtendedPropertyDictionary iepd = m_data as IExtendedPropertyDictionary;
			if(iepd != null) return iepd.ContainsKey(name);
			else return false;
		}

		private object DataGetControl(LIString name)
		{
			if(m_data == null) return null;
			IDeviceControlDictionary idcd = m_data as IDeviceControlDictionary;
			if(idcd != null) return idcd[name];
			IExtendedPropertyDictionary iepd = m_data as IExtendedPropertyDictionary;
			if(iepd != null) return iepd[name];
			else return null;
		}

		#region Event handling

		/// <summary>
		/// The sender is matched by reference to the current lists; a list that has been replaced,
		/// or a null sender, is ignored. A change to the standard list also moves the panel, while
		/// an advanced change only rebuilds the advanced grid.
		/// </summary>
		void OnNamesChanged(LIStringCollection names)
		{
			if(names == m_standardPropertyNames)
			{
				ReloadTableLayoutPanel(m_tableLayoutPanelParameters, m_standardPropertyNames);
				m_expandablePanel.Top = m_tableLayoutPanelParameters.Top + m_tableLayoutPanelParameters.Height + 6; // Adjust the adv expandable panel
				AdjustHeight();
			}
			else if(names == m_advancedPropertyNames)
			{
				ReloadAdvancedParameters();
				AdjustHeight();
			}
		}
		/// <summary>
		/// Every kind of collection event rebuilds the whole affected grid, whatever item changed.
		/// </summary>
		void OnStrings_Cleared(object sender, Collections.ICollectionEventArgs e)
		{
			OnNamesChanged(sender as LIStringCollection);
		}
		void OnStrings_ItemAdded(object sender, Collections.ICollectionEventArgs e)
		{
			OnNamesChanged(sender as LIStringCollection);
		}
		void OnStrings_ItemChanged(object sender, Collections.ICollectionEventArgs e)
		{
			OnNamesChanged(sender as LIStringCollection);
		}
		void OnStrings_ItemRemoved(object sender, Collections.ICollectionEventArgs e)
		{
			OnNamesChanged(sender as LIStringCollection);
		}

		#endregion

		#endregion

	}       
}
