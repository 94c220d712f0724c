/*
 * Lays out a grid of image panes in a TableLayoutPanel and keeps each pane's title bar, selection
 * look, band browsing buttons and rulers in step with the data it shows. MultiImageView builds its
 * cells in SetItems. It takes settings from a parent MultiImageViewTab when one is given and from
 * the static DefaultValues otherwise, and hands itself to every Item through SetMultiImageView.
 * Each Item wraps one image view, either a 2D view with rulers or a 3D view, and listens to that
 * view's data collection, rebuilding its title and buttons as data items are added, removed,
 * cleared or changed. A mouse press on an Item updates a selection collection, which is the parent
 * tab's when there is one. A drag from a title bar starts a drag-and-drop of the Item itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Windows;
using Jaltevio.Images.ThreeD;
using PropertyChangingEventHandler = Jaltevio.System.PropertyChangingEventHandler;
using PropertyChangedEventHandler = Jaltevio.System.PropertyChangedEventHandler;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace Jaltevio.Images
{
	/// <summary>
	/// A grid of image views, each with a title bar, which supports selection,
	/// band browsing and rulers.
	/// </summary>
	public class MultiImageView : TableLayoutPanel, IPropertyChangeEvents
	{
		/// <summary>
		/// Handlers go into a WeakMulticastDelegate that is created on the first add; removing a
		/// handler before any add does nothing. PropertyChanged and the Item's Closing,
		/// AfterClosing and Closed events use the same pattern.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				if (m_propertyChanging == null)
					m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				if (m_propertyChanging != null)
					m_propertyChanging.Remove(value);
			}
		}
		WeakMulticastDelegate m_propertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if (m_propertyChanged == null)
					m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add(value);
			}
			remove
			{
				if (m_propertyChanged != null)
					m_propertyChanged.Remove(value);
			}
		}
		WeakMulticastDelegate m_propertyChanged;
		
		#region Static constructor

		/// <summary>
		/// A static constructor runs once, before the first instance is built or any static member
		/// is used, so the UI library is initialized before any control in this file exists.
		/// </summary>
		static MultiImageView()
		{
			Jaltevio.UI.One.Library.Initialize();
		}

		#endregion

		/// <summary>
		/// With no parent tab and no items, every setting comes from DefaultValues. SetItems
		/// creates a fresh Item for each of the DefaultValues.RowCount × DefaultValues.ColumnCount
		/// cells, which is 2 × 2 = 4 unless those defaults are changed.
		/// </summary>
		public MultiImageView() : this(null, null)
		{
		}

		#region Properties

		///////////////////////////////////////////////////
		// MultiImageViewTab
		///////////////////////////////////////////////////

		public MultiImageViewTab MultiImageViewTab
		{
			get { return m_parentMultiImageViewTab; }
		}

		///////////////////////////////////////////////////
		// RowCount
		///////////////////////////////////////////////////

		public new int RowCount
		{
			get
			{
				return base.RowCount;
			}
			set
			{
				// Assign is handed the name of SetRowCount to perform the change. SetRowCount
				// throws when a parent tab exists, unless SetItems has switched the read-only
				// check off.
				PropertyChangeEventsHelper.Assign(this, "RowCount", "SetRowCount", value, m_propertyChanging, m_propertyChanged);
			}
		}

		///////////////////////////////////////////////////
		// ColumnCount
		///////////////////////////////////////////////////

		public new int ColumnCount
		{
			get
			{
				return base.ColumnCount;
			}
			set
			{
				// Same route as RowCount, through SetColumnCount and its read-only check.
				PropertyChangeEventsHelper.Assign(this, "ColumnCount", "SetColumnCount", value, m_propertyChanging, m_propertyChanged);
			}
		}

		///////////////////////////////////////////////////
		// this[row, col]
		///////////////////////////////////////////////////

		[IndexerName("Cell")]
		public Item this[int row, int col]
		{
			get
			{
				// GetControlFromPosition takes the column first, so the arguments are swapped
				// here. An empty cell, or a child that isn't an Item, gives null.
				return GetControlFromPosition(col, row) as Item;
			}
		}

		///////////////////////////////////////////////////
		// Items
		///////////////////////////////////////////////////

		public Item[] Items
		{
			get
			{
				// Flattens the grid row by row: in a 2 × 3 grid, the cell at row 1, column 2 lands
				// at index 1*3+2 = 5. A grid with no cells returns null rather than an empty
				// array, and SetItems then builds every Item from scratch.
				int count = RowCount*ColumnCount;
				if (count == 0)
					return null;
				Item[] items = new Item[count];
				for (int row = 0, index = 0; row < RowCount; row++)
				{
					for (int col = 0; col < ColumnCount; col++)
					{
						items[index++] = this[row, col];
					}
				}
				return items;
			}
		}

		///////////////////////////////////////////////////
		// AutoSelect
		///////////////////////////////////////////////////

		public bool AutoSelect
		{
			get
			{
				// When the view belongs to a tab, the tab's value wins. The setter below only
				// changes the local field, which this getter ignores while a tab is set.
				// AutoTitle, TitleBarsVisible, SelectionBackColor, MultipleSelectionEnabled and
				// ItemBackColor follow the same rule.
				return m_parentMultiImageViewTab != null ?  m_parentMultiImageViewTab.AutoSelect : m_autoSelect;
			}
			set
			{
				bool oldValue = m_autoSelect;
				// Changing is fired before the field is written and Changed after, carrying the
				// old value. There is no equality check, so both fire even when the value stays
				// the same.
				PropertyChangeEventsHelper.FirePropertyChanging(m_propertyChanging, this, "AutoSelect", oldValue, value);
				m_autoSelect = value;
				PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "AutoSelect", oldValue);
			}
		}
		bool m_autoSelect;

		///////////////////////////////////////////////////
		// AutoTitle
		///////////////////////////////////////////////////

		public bool AutoTitle
		{
			get
			{
				return m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.AutoTitle : m_autoTitle;
			}
			set
			{
				bool oldValue = m_autoTitle;
				PropertyChangeEventsHelper.FirePropertyChanging(m_propertyChanging, this, "AutoTitle", oldValue, value);
				m_autoTitle = value;
				PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "AutoTitle", oldValue);
			}
		}
		bool m_autoTitle;

		///////////////////////////////////////////////////
		// TitleSeparator
		///////////////////////////////////////////////////

		public string TitleSeparator
		{
			get
			{
				return m_titleSeparator;
			}
			set
			{
				// Assign receives the field name m_titleSeparator rather than a setter method.
				// Items read the separator in InternalUpdateTitle, so a change shows up at each
				// Item's next title rebuild.
				PropertyChangeEventsHelper.Assign(this, "TitleSeparator", "m_titleSeparator", value, m_propertyChanging, m_propertyChanged);
			}
		}
		string m_titleSeparator;

		///////////////////////////////////////////////////
		// TitleBarsVisible
		///////////////////////////////////////////////////

		public bool TitleBarsVisible
		{
			get
			{
				return m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.TitleBarsVisible : m_titleBarsVisible;
			}
			set
			{
				bool oldValue = m_titleBarsVisible;
				PropertyChangeEventsHelper.FirePropertyChanging(m_propertyChanging, this, "TitleBarsVisible", oldValue, value);
				m_titleBarsVisible = value;
				// Each Item's title bar follows the new value. The Item's OnVisibleChanged then
				// pads its selection panel by 2 pixels while the bar is hidden and by 0 while it
				// is shown.
				foreach (Item image in Controls)
				{
					image.m_titleBar.Visible = m_titleBarsVisible;
				}
				PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "TitleBarsVisible", oldValue);
			}
		}
		bool m_titleBarsVisible;

		///////////////////////////////////////////////////
		// TitleBarButtons
		///////////////////////////////////////////////////

		public Item.TitleBarButtonsEnum TitleBarButtons
		{
			get
			{
				return m_titleBarButtons;
			}
			set
			{
				m_titleBarButtons = value;
			}
		}
		/// <summary>
		/// Bit mask of the title bar buttons that Items may show. SetMultiImageView copies it into
		/// each Item, so a change reaches existing Items only when SetItems runs again.
		/// </summary>
		Item.TitleBarButtonsEnum m_titleBarButtons = Item.TitleBarButtonsEnum.tbbActive |
            Item.TitleBarButtonsEnum.tbbSelected |
            Item.TitleBarButtonsEnum.tbbBrowseBand |
            Item.TitleBarButtonsEnum.tbbClose |
            Item.TitleBarButtonsEnum.tbbFlatField |
            Item.TitleBarButtonsEnum.tbbDarkCurrent;

		///////////////////////////////////////////////////
		// Selection
		///////////////////////////////////////////////////

		public ItemCollection Selection
		{
			get
			{
				// Created on first read, so this getter never returns null. Assigning null just
				// makes the next read create a new empty collection. Items use this collection
				// only when the view has no parent tab.
				if (m_selection == null)
					m_selection = new ItemCollection();
				return m_selection;
			}
			set { m_selection = value;}
		}
		ItemCollection m_selection;

		///////////////////////////////////////////////////
		// SplitterWidth
		///////////////////////////////////////////////////

		public int SplitterWidth
		{
			get
			{
				return m_splitterWidth;
			}
			set
			{
				int oldValue = m_splitterWidth;
				PropertyChangeEventsHelper.FirePropertyChanging(m_propertyChanging, this, "SplitterWidth", oldValue, value);
				m_splitterWidth = value;
				foreach (Item image in Controls)
				{
					// Each Item gets this margin on all four sides. The gap between two
					// neighbouring Items is therefore twice the width: 2 pixels with the default
					// of 1.
					image.Margin = new global::System.Windows.Forms.Padding(m_splitterWidth);
				}
				PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "SplitterWidth", oldValue);
			}
		}
		int m_splitterWidth;

		///////////////////////////////////////////////////
		// SelectionBackColor
		///////////////////////////////////////////////////

		public global::System.Drawing.Color SelectionBackColor
		{
			get
			{
				return m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.SelectionBackColor : m_selectionBackColor;
			}
			set
			{
				global::System.Drawing.Color oldValue = m_selectionBackColor;
				PropertyChangeEventsHelper.FirePropertyChanging(m_propertyChanging, this, "SelectionBackColor", oldValue, value);
				m_selectionBackColor = value;
				foreach (Item image in Controls)
				{
					// An Item paints its selection panel in this color only while it is selected;
					// unselected Items keep their own back color.
					image.SelectionBackColor = m_selectionBackColor;
				}
				PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "SelectionBackColor", oldValue);
			}
		}
		global::System.Drawing.Color m_selectionBackColor;

		///////////////////////////////////////////////////
		// MultipleSelectionEnabled
		///////////////////////////////////////////////////

		public bool MultipleSelectionEnabled
		{
			get
			{
				return m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.MultipleSelectionEnabled : m_multipleSelectionEnabled;
			}
			set
			{
				// Read by UpdateSelection. When false, a Ctrl-click on an unselected Item replaces
				// a non-empty selection instead of adding to it.
				PropertyChangeEventsHelper.Assign(this, "MultipleSelectionEnabled", "m_multipleSelectionEnabled", value, m_propertyChanging, m_propertyChanged);
			}
		}
		bool m_multipleSelectionEnabled = false;

		///////////////////////////////////////////////////
		// ItemBackColor
		///////////////////////////////////////////////////

		public global::System.Drawing.Color ItemBackColor
		{
			get
			{
				return m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.ItemBackColor : m_itemBackColor;
			}
			set
			{
				// Sets the field and every Item's BackColor directly, without PropertyChanging or
				// PropertyChanged. SetItems also applies the getter's value to each Item it lays
				// out.
				m_itemBackColor = value;
				foreach (Item image in Controls)
				{
					image.BackColor = value;
				}
			}
		}
		global::System.Drawing.Color m_itemBackColor;

		///////////////////////////////////////////////////
		// RulerSize
		///////////////////////////////////////////////////

		public int RulerSize
		{
			get
			{
				return m_rulerSize;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "RulerSize", "SetRulerSize", value, m_propertyChanging, m_propertyChanged);
			}
		}
		
		/// <summary>
		/// The ruler size is pushed to existing Items at once, and each Item applies it to the
		/// horizontal ruler's height and the vertical ruler's width. RulerFont, HRulerPosition,
		/// VRulerPosition and ScaleRulersToResolution reach an Item only when SetMultiImageView
		/// runs.
		/// </summary>
		void SetRulerSize(int value)
		{
			m_rulerSize = value;
			foreach (Item image in Controls)
			{
				image.RulerSize = value;
			}
		}
		
		int m_rulerSize = 35;

		///////////////////////////////////////////////////
		// RulerFont
		///////////////////////////////////////////////////

		public Font RulerFont
		{
			get
			{
				return m_rulerFont;
			}
			set
			{
				m_rulerFont = value;
			}
		}
		Font m_rulerFont = new Font("Microsoft Sans Serif", 6.792453f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

		///////////////////////////////////////////////////
		// HRulerPosition
		///////////////////////////////////////////////////

		public HRulerPositionEnum HRulerPosition
		{
			get
			{
				return m_hRulerPosition;
			}
			set
			{
				m_hRulerPosition = value;
			}
		}
		HRulerPositionEnum m_hRulerPosition = HRulerPositionEnum.hrpNone;

		///////////////////////////////////////////////////
		// VRulerPosition
		///////////////////////////////////////////////////

		public VRulerPositionEnum VRulerPosition
		{
			get
			{
				return m_vRulerPosition;
			}
			set
			{
				m_vRulerPosition = value;
			}
		}
		VRulerPositionEnum m_vRulerPosition = VRulerPositionEnum.vrpNone;

		///////////////////////////////////////////////////
		// ScaleRulersToResolution
		///////////////////////////////////////////////////

		public bool ScaleRulersToResolution
		{
			get
			{
				return m_scaleRulersToResolution;
			}
			set
			{
				m_scaleRulersToResolution = value;
			}
		}
		bool m_scaleRulersToResolution = false;

		///////////////////////////////////////////////////
		// MultiImageView.DefaultValues
		///////////////////////////////////////////////////

		/// <summary>
		/// Contains default values which will be used when a new instance of MultiImageView is created.
		/// </summary>
		public class DefaultValues
		{
			/// <summary>
			/// These static settings are read only when a view is built without a parent tab, by
			/// the constructor and Initialize. Changing one affects views created afterwards and
			/// leaves existing ones as they are.
			/// </summary>
			public static int RowCount
			{
				get
				{
					return m_rowCount;
				}
				set
				{
					m_rowCount = value;
				}
			}
			static int m_rowCount = 2;

			public static int ColumnCount
			{
				get
				{
					return m_columnCount;
				}
				set
				{
					m_columnCount = value;
				}
			}
			static int m_columnCount = 2;

			public static bool AutoSelect
			{
				get
				{
					return m_autoSelect;
				}
				set
				{
					m_autoSelect = value;
				}
			}
			static bool m_autoSelect = true;

			public static bool AutoTitle
			{
				get
				{
					return m_autoTitle;
				}
				set
				{
					m_autoTitle = value;
				}
			}
			static bool m_autoTitle = true;

			public static string TitleSeparator
			{
				get
				{
					return m_titleSeparator;
				}
				set
				{
					m_titleSeparator = value;
				}
			}
			static string m_titleSeparator = " + ";

			public static bool TitleBarsVisible
			{
				get
				{
					return m_titleBarsVisible;
				}
				set
				{
					m_titleBarsVisible = value;
				}
			}
			static bool m_titleBarsVisible = true;

			public static int SplitterWidth
			{
				get
				{
					return m_splitterWidth;
				}
				set
				{
					m_splitterWidth = value;
				}
			}
			static int m_splitterWidth = 1;

			public static global::System.Drawing.Color SelectionBackColor
			{
				get
				{
					return m_selectionBackColor;
				}
				set
				{
					m_selectionBackColor = value;
				}
			}
			static global::System.Drawing.Color m_selectionBackColor = global::System.Drawing.Color.White;

			public static bool MultipleSelectionEnabled
			{
				get
				{
					return m_multipleSelectionEnabled;
				}
				set
				{
					m_multipleSelectionEnabled = value;
				}
			}
			static bool m_multipleSelectionEnabled = false;
		
			public static int RulerSize
			{
				get
				{
					return m_rulerSize;
				}
				set
				{
					m_rulerSize = value;
				}
			}
			static int m_rulerSize = 35;
			
			public static Font RulerFont
			{
				get
				{
					return m_rulerFont;
				}
				set
				{
					m_rulerFont = value;
				}
			}
			static Font m_rulerFont = new Font("Microsoft Sans Serif", 6.792453f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		
			public static HRulerPositionEnum HRulerPosition
			{
				get
				{
					return m_hRulerPosition;
				}
				set
				{
					m_hRulerPosition = value;
				}
			}
			static HRulerPositionEnum m_hRulerPosition = HRulerPositionEnum.hrpNone;
			
			public static VRulerPositionEnum VRulerPosition
			{
				get
				{
					return m_vRulerPosition;
				}
				set
				{
					m_vRulerPosition = value;
				}
			}
			static VRulerPositionEnum m_vRulerPosition = VRulerPositionEnum.vrpNone;
			
			public static bool ScaleRulersToResolution
			{
				get
				{
					return m_scaleRulersToResolution;
				}
				set
				{
					m_scaleRulersToResolution = value;
				}
			}
			static bool m_scaleRulersToResolution = false;

			/// <summary>
			/// Instances carry no state; every setting lives in the static fields.
			/// </summary>
			public DefaultValues()
			{
			}
		}
	

		#endregion

		/// <summary>
		/// Scans every cell through the indexer, so the cost grows with RowCount × ColumnCount. A
		/// null argument matches any empty cell.
		/// </summary>
		public bool Contains(Item item)
		{
			for (int row = 0; row < RowCount; row++)
			{
				for (int col = 0; col < ColumnCount; col++)
				{
					if (this[row, col] == item)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The first position is copied before item1 is moved, because SetCellPosition(item1, ...)
		/// changes what GetPositionFromControl(item1) returns afterwards.
		/// </summary>
		public void Swap(Item item1, Item item2)
		{
			TableLayoutPanelCellPosition copyPosition = GetPositionFromControl(item1);
			SetCellPosition(item1, GetPositionFromControl(item2));
			SetCellPosition(item2, copyPosition);
		}

		#region Construction and initialization

		/// <summary>
		/// The order of steps matters. The tab reference is stored first so Initialize and the
		/// getters can read from it. Initialize copies the settings before any Item exists.
		/// SetItems then builds the grid with the tab's row and column counts or the defaults.
		/// </summary>
		public MultiImageView(MultiImageViewTab parentMultiImageViewTab, Item[] items)
		{
			m_parentMultiImageViewTab = parentMultiImageViewTab;
			Initialize();
			SetItems(items,
			         parentMultiImageViewTab != null ? parentMultiImageViewTab.RowCount : DefaultValues.RowCount, 
			         parentMultiImageViewTab != null ? parentMultiImageViewTab.ColumnCount : DefaultValues.ColumnCount);
		}

		/// <summary>
		/// Sets the grid size, pads the given items with new Items up to RowCount × ColumnCount,
		/// and lays them out row by row. Items beyond the cell count are never added to the panel.
		/// </summary>
		internal void SetItems(Item[] items, int rowCount, int columnCount)
		{
			// RowCount and ColumnCount are assigned inside a PropertyRestore on m_readOnlyCheck
			// with false. This lets CheckReadOnly pass, so SetItems can resize a grid that belongs
			// to a tab.
			using (new PropertyRestore(this, "m_readOnlyCheck", false))
			{
				RowCount = rowCount;
				ColumnCount = columnCount;
			}

			// Worked example for a 2 × 2 grid. Null items gives 4 new Items. One item gives a
			// 4-slot array with that item at index 0 and new Items at 1 to 3. Five items gives
			// start = 4, so nothing is created and the fifth item is left out. When either count
			// is 0, cnt is 0 and the grid ends up empty.
			int cnt = RowCount*ColumnCount;
			int start = 0;
			if (items == null)
			{
				items = new Item[cnt];
				start = 0;
			}
			else
			{
				if (items.Length < cnt)
				{
					Item[] newItems = new Item[cnt];
					items.CopyTo(newItems, 0);
					start = items.Length;
					items = newItems;
				}
				else
				{
					start = cnt; 
				}
			}
			
			for (int i = start; i < cnt; i++)
			{
				items[i] = new Item();
			}
			// The old controls are removed before the new set is added, because TableLayoutPanel
			// places children in add order and the items must land in row-major cells (each is added
			// to its own cell, which this[row, col] finds under Mono too).
			Controls.Clear();

			// Main image sets
			for (int i = 0; i < cnt; i++)
			{
				// Each Item is fitted to its cell and given this view's title bar visibility and
				// colors before it is placed.
				Item part = items[i];
				part.Dock = DockStyle.Fill;
				part.m_titleBar.Visible = m_titleBarsVisible;
				part.BackColor = ItemBackColor;
				part.SelectionBackColor = m_selectionBackColor;
				// Links the Item back to this view, copies the button mask and ruler settings into
				// it, and rebuilds its title.
				part.SetMultiImageView(this);
				// The cell is column i % ColumnCount, row i / ColumnCount. With 3 columns, i = 4
				// goes to column 1, row 1.
				Controls.Add(part, i % ColumnCount, i / ColumnCount);
			}
		}

		/// <summary>
		/// Copies each setting from the parent tab when there is one, else from DefaultValues.
		/// ItemBackColor is the exception: without a tab it falls back to this panel's own
		/// BackColor. Going through the public setters raises the change events where those setters
		/// fire them.
		/// </summary>
		void Initialize()
		{
			AutoSelect = m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.AutoSelect : DefaultValues.AutoSelect;
			AutoTitle = m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.AutoTitle : DefaultValues.AutoTitle;
			TitleSeparator = m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.TitleSeparator : DefaultValues.TitleSeparator;
			TitleBarsVisible = m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.TitleBarsVisible : DefaultValues.TitleBarsVisible;
			SplitterWidth = m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.SplitterWidth : DefaultValues.SplitterWidth;
			SelectionBackColor = m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.SelectionBackColor : DefaultValues.SelectionBackColor;
			MultipleSelectionEnabled = m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.MultipleSelectionEnabled : DefaultValues.MultipleSelectionEnabled;
			ItemBackColor = m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.ItemBackColor : BackColor;
			RulerSize = m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.RulerSize : DefaultValues.RulerSize;
			RulerFont = m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.RulerFont : DefaultValues.RulerFont;
			HRulerPosition = m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.HRulerPosition : DefaultValues.HRulerPosition;
			VRulerPosition = m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.VRulerPosition : DefaultValues.VRulerPosition;
			ScaleRulersToResolution = m_parentMultiImageViewTab != null ? m_parentMultiImageViewTab.ScaleRulersToResolution : DefaultValues.ScaleRulersToResolution;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#endregion

		#region Private members

		/// <summary>
		/// While this is true and a parent tab exists, CheckReadOnly rejects RowCount and
		/// ColumnCount changes. SetItems turns it off around its own assignments.
		/// </summary>
		private bool m_readOnlyCheck = true;

		MultiImageViewTab m_parentMultiImageViewTab;
		
		/// <summary>
		/// The current Items are read before the count changes, because afterwards Items would walk
		/// the grid with the new count. Without a parent tab, the grid is rebuilt at once from
		/// those Items. With a tab, the only way past CheckReadOnly is through SetItems, which lays
		/// out the Items itself.
		/// </summary>
		void SetRowCount(int value)
		{
			CheckReadOnly();
			Item[] items = Items;
			base.RowCount = value;
			UpdateRowColumnStyles();
			if (m_parentMultiImageViewTab == null)
				SetItems(items, RowCount, ColumnCount);
		}

		void SetColumnCount(int value)
		{
			CheckReadOnly();
			Item[] items = Items;
			base.ColumnCount = value;
			UpdateRowColumnStyles();
			if (m_parentMultiImageViewTab == null)
				SetItems(items, RowCount, ColumnCount);
		}

		/// <summary>
		/// Gives every row and column an equal percentage: with 3 rows, each RowStyle gets 100/3 ≈
		/// 33.33%. Missing styles are added first. Styles beyond the current count are kept and
		/// receive the same share. A count of 0 uses 100 instead of dividing by zero.
		/// </summary>
		private void UpdateRowColumnStyles()
		{
			for (int i = RowStyles.Count; i < RowCount; i++)
			{
				RowStyles.Add(new RowStyle(SizeType.Percent, 10));
			}
			float h = RowCount == 0 ? 100 : (float)(100.0/RowCount);
			foreach (RowStyle rowStyle in RowStyles)
			{
				rowStyle.SizeType = SizeType.Percent;
				rowStyle.Height = h;
			}

			// Columns
			for (int i = ColumnStyles.Count; i < ColumnCount; i++)
			{
				ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10));
			}
			float w = ColumnCount == 0 ? 100 : (float)(100.0/ColumnCount);
			foreach (ColumnStyle colStyle in ColumnStyles)
			{
				colStyle.SizeType = SizeType.Percent;
				colStyle.Width = w;
			}
		}

		void CheckReadOnly()
		{
			// Throws only when the view belongs to a tab and m_readOnlyCheck is true.
			if (m_parentMultiImageViewTab != null && m_readOnlyCheck)
			{
				throw new global::System.Exception(Jaltevio.Library.LocalizedString("MultiImageView.ColumnCount and ColumnCount cannot be modified for child controls of MultiImageViewTab"));
			}
		}
		
		#endregion

		#region Classes: MultiImageView.Item

		/// <summary>
		/// One grid cell: a Panel holding m_selectionPanel, which holds the image view under a
		/// title bar docked at the top. The view is wrapped in rulers when it is 2D. The Item
		/// watches the view's data collection to keep its title, tool tips and title bar buttons
		/// current, and reports title and emptiness changes to the parent tab.
		/// </summary>
		public class Item : Panel, IPropertyChangeEvents
		{
			public event PropertyChangingEventHandler PropertyChanging
			{
				add
				{
					if (m_propertyChanging == null)
						m_propertyChanging = new WeakMulticastDelegate();
					m_propertyChanging.Add(value);
				}
				remove
				{
					if (m_propertyChanging != null)
						m_propertyChanging.Remove(value);
				}
			}
			WeakMulticastDelegate m_propertyChanging;
			
			public event PropertyChangedEventHandler PropertyChanged
			{
				add
				{
					if (m_propertyChanged == null)
						m_propertyChanged = new WeakMulticastDelegate();
					m_propertyChanged.Add(value);
				}
				remove
				{
					if (m_propertyChanged != null)
						m_propertyChanged.Remove(value);
				}
			}
			WeakMulticastDelegate m_propertyChanged;
			
			/// <summary>
			/// RequestClose raises Closing, AfterClosing and Closed in that order. A Closing
			/// handler can set Cancel to stop the rest.
			/// </summary>
			public event CancelEventHandler Closing
			{
				add
				{
					if (m_closing == null)
						m_closing = new WeakMulticastDelegate();
					m_closing.Add(value);
				}
				remove
				{
					if (m_closing != null)
						m_closing.Remove(value);
				}
			}
			WeakMulticastDelegate m_closing;
			
			public event EventHandler AfterClosing
			{
				add
				{
					if (m_afterClosing == null)
						m_afterClosing = new WeakMulticastDelegate();
					m_afterClosing.Add(value);
				}
				remove
				{
					if (m_afterClosing != null)
						m_afterClosing.Remove(value);
				}
			}
			WeakMulticastDelegate m_afterClosing;
			
			public event EventHandler Closed
			{
				add
				{
					if (m_closed == null)
						m_closed = new WeakMulticastDelegate();
					m_closed.Add(value);
				}
				remove
				{
					if (m_closed != null)
						m_closed.Remove(value);
				}
			}
			WeakMulticastDelegate m_closed;
			
			public string Title
			{
				get
				{
					return m_titleBar.Text;
				}
				// Within this file, InternalUpdateTitle and OnDataCleared set the title. An
				// unchanged value returns early and fires nothing, and no PropertyChanging is
				// raised for Title.
				internal set
				{
					if (m_titleBar.Text == value)
						return;
					string oldValue = m_titleBar.Text;
					m_titleBar.Text = value;
					PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "Title", oldValue);
				}
			}

			public string ShortTitle
			{
				get { return m_shortTitle; }
			}
			/// <summary>
			/// The first non-empty name in the title, followed by "..." when more names follow. It
			/// is emptied when the data is cleared.
			/// </summary>
			string m_shortTitle;

			public TitleBarButtonsEnum TitleBarButtons
			{
				get
				{
					return m_titleBarButtons;
				}
				set
				{
					m_titleBarButtons = value;
				}
			}
			/// <summary>
			/// SetMultiImageView overwrites this mask with the grid's. Each button setter below
			/// checks its bit here before touching the title bar.
			/// </summary>
			TitleBarButtonsEnum m_titleBarButtons = 
				TitleBarButtonsEnum.tbbActive |
				TitleBarButtonsEnum.tbbSelected |
				TitleBarButtonsEnum.tbbBrowseBand |
				TitleBarButtonsEnum.tbbClose |
				TitleBarButtonsEnum.tbbFlatField |
				TitleBarButtonsEnum.tbbDarkCurrent;
			
			/// <summary>
			/// The hosted view itself, without the rulers wrapper. ImageViewControl returns the
			/// same object as a Control.
			/// </summary>
			public IWindow ImageViewWindow
			{
				get { return m_imageView; }
			}
			
			public Control ImageViewControl
			{
				get { return m_imageView as Control; }
			}

			public ImageViewWithRulers ImageViewWithRulers
			{
				get
				{
					return m_imageViewWithRulers;
				}
			}
			
			public TitleBar TitleBar
			{
				get { return m_titleBar; }
			}

			public bool IsSelected
			{
				get
				{
					return m_isSelected;
				}
				set
				{
					// An unchanged value returns early. The events use the property name
					// "Selected". Selection shows in three places: the title bar's Active state,
					// the selection panel's color, and the selected button.
					if (m_isSelected == value)
						return;
					bool oldValue = m_isSelected;
					PropertyChangeEventsHelper.FirePropertyChanging(m_propertyChanging, this, "Selected", oldValue, value);
					m_isSelected = value;
					m_titleBar.Active = m_isSelected;
					
					if (m_isSelected)
					{
						m_selectionPanel.BackColor = m_selectionBackColor;
						SelectedButtonVisible = true;
					}
					else
					{
						m_selectionPanel.BackColor = base.BackColor;
						SelectedButtonVisible = false;
					}
					PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "Selected", oldValue);
				}
			}
			bool m_isSelected;

			public bool IsActive
			{
				get
				{
					return m_isActive;
				}
				set
				{
					// The value goes to ContextMenuButtonVisible before the tbbActive bit is
					// checked. The title bar image is set or cleared only when that bit is in the
					// mask.
					m_isActive = value;
					ContextMenuButtonVisible = m_isActive;
					if ((m_titleBarButtons & TitleBarButtonsEnum.tbbActive) == 0)
						return;
					m_titleBar.Image = value ? Jaltevio.Properties.Resources.Window_Active : null;
				}
			}
			bool m_isActive = false;

			public global::System.Drawing.Color SelectionBackColor
			{
				get
				{
					return m_selectionBackColor;
				}
				set
				{
					// Repaints the panel only for a selected Item. An unselected one picks up the
					// new color the next time IsSelected becomes true.
					global::System.Drawing.Color oldValue = m_selectionBackColor;
					PropertyChangeEventsHelper.FirePropertyChanging(m_propertyChanging, this, "SelectionBackColor", oldValue, value);
					m_selectionBackColor = value;
					if (IsSelected)
					{
						m_selectionPanel.BackColor = m_selectionBackColor;
					}
					PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "SelectionBackColor", oldValue);
				}
			}
			
			public override global::System.Drawing.Color BackColor
			{
				get
				{
					return base.BackColor;
				}
				set
				{
					// Also colors the image view control. The selection panel takes the color too,
					// unless the Item is selected, where the selection color stays.
					base.BackColor = value;
					ImageViewControl.BackColor = value;
					if (!m_isSelected)
					{
						m_selectionPanel.BackColor = value;
					}
				}
			}
			
			public MultiImageView MultiImageView
			{
				get
				{
					return m_multiImageView;
				}
			}
			
			public int Dimension
			{
				get
				{
					// Reports 3 only for a ThreeD.IImageView. Any other view, including no view at
					// all, reports 2.
					return m_imageView is Jaltevio.Images.ThreeD.IImageView ? 3 : 2;
				}
			}

			/// <summary>
			/// Replaces the hosted view with a new 2D view with rulers, a new 3D view, or nothing
			/// for any other number. The old view must hold no data, because its contents are not
			/// carried over. Its mouse, focus and data handlers are removed before it leaves the
			/// panel, and the new view's handlers are added once it is placed.
			/// </summary>
			public void SetDimension(int dimension)
			{
				// Since a missing view reports 2, SetDimension(2) returns here and creates nothing
				// when there is no view.
				if (dimension == Dimension)
				{
					return;
				}
				
				if (m_imageView != null)
				{
					if (m_imageView.Data.Count > 0)
					{
						throw new global::System.Exception(Jaltevio.Library.LocalizedString("ImageView must be empty to change its dimension"));
					}
					HandleEvents(m_imageView, false);
					m_selectionPanel.Controls.Remove(m_imageViewWithRulers != null ? m_imageViewWithRulers : ImageViewControl);
				}
				
				if (dimension == 2)
				{
					m_imageViewWithRulers = new ImageViewWithRulers();
					ImageView = m_imageViewWithRulers.ImageView;
				}
				else if (dimension == 3)
				{
					m_imageViewWithRulers = null;
					ImageView = new Jaltevio.Images.ThreeD.ImageView();
				}
				else
				{
					m_imageViewWithRulers = null;
					ImageView = null;
				}
				
				if (m_imageView != null)
				{
					Control child = m_imageViewWithRulers != null ? m_imageViewWithRulers : (Control)m_imageView;
					child.Dock = DockStyle.Fill;
					// Only an Item already placed in a grid copies that grid's ItemBackColor onto
					// the new child and the view control.
					if (MultiImageView != null)
						child.BackColor = ImageViewControl.BackColor = MultiImageView.ItemBackColor;
					// The title bar is taken out and added back after the new child. The children
					// then end up in the constructor's order: view first, title bar second.
					m_selectionPanel.Controls.Remove(m_titleBar);
					m_selectionPanel.Controls.Add(child);
					m_selectionPanel.Controls.Add(m_titleBar);
					HandleEvents(m_imageView, true);
				}
			}
			
			public bool FlatFieldButtonVisible
			{
				get
				{
					return m_titleBar.TitleButtons.Contains(m_flatFieldButton);
				}
				set
				{
					if ((m_titleBarButtons & TitleBarButtonsEnum.tbbFlatField) == 0)
						return;
					if (value != FlatFieldButtonVisible)
					{
						// The flat field button goes to index 1 when the selected button is
						// showing, so it sits after it; otherwise it goes to index 0. Nothing
						// happens when the bit is missing from the mask or the state already
						// matches. DarkCurrentButtonVisible follows the same rule.
						ShowButton(m_flatFieldButton, SelectedButtonVisible ? 1 : 0, Jaltevio.Library.LocalizedString("ds.Image is currently used as Flat Field Image."), value);
					}
				}
			}

			public bool DarkCurrentButtonVisible
			{
				get
				{
					return m_titleBar.TitleButtons.Contains (m_darkCurrentButton);
				}
				set
				{
					if ((m_titleBarButtons & TitleBarButtonsEnum.tbbDarkCurrent) == 0)
						return;
					if (value != DarkCurrentButtonVisible)
					{
						ShowButton(m_darkCurrentButton, SelectedButtonVisible ? 1 : 0, Jaltevio.Library.LocalizedString("ds.Image is currently used as Dark Current Image."), value);
					}
				}
			}
			
			public bool ContextMenuButtonVisible
			{
				get
				{
					return m_titleBar.TitleButtons.Contains(m_contextMenuButton);
				}
				set
				{
					if ((m_titleBarButtons & TitleBarButtonsEnum.tbbDarkCurrent) == 0)
						return;
					if (value != ContextMenuButtonVisible)
					{
						// Inserted at index 0, ahead of any button already on the bar. IsActive
						// drives this setter.
						ShowButton(m_contextMenuButton, 0, Jaltevio.Library.LocalizedString("MultiImageView.Display Contextual Menu"), value);
					}
				}
			}

			/// <summary>
			/// Internal because the original ImageView modifies MultiImageView.Items.ImageView
			/// and reverses the operation at the end. If not, recursive calls to SetImageView
			/// would result.
			/// </summary>
			internal IWindow ImageView
			{
				set
				{
					if (m_imageView == value)
						return;
					IWindow oldValue = m_imageView;
					m_imageView = value;
					// Both notifications carry the previous view as the old value. Setting the
					// same view again returns before either fires.
					PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "ImageViewWindow", oldValue);
					PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "ImageViewControl", oldValue);
				}
			}
			
			public int RulerSize
			{
				get
				{
					return m_rulerSize;
				}
				set
				{
					// Used as the thickness of both rulers: the horizontal ruler's height and the
					// vertical ruler's width. A 3D view has no rulers, so the value is only
					// stored.
					m_rulerSize = value;
					if (m_imageViewWithRulers != null)
						m_imageViewWithRulers.HRuler.Height = m_imageViewWithRulers.VRuler.Width = value;
				}
			}
			int m_rulerSize = 35;
			
			public Font RulerFont
			{
				get
				{
					return m_rulerFont;
				}
				set
				{
					m_rulerFont = value;
					if (m_imageViewWithRulers != null)
						m_imageViewWithRulers.HRuler.Font = m_imageViewWithRulers.VRuler.Font = value;
				}
			}
			Font m_rulerFont = new Font("Microsoft Sans Serif", 6.792453f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		
			public HRulerPositionEnum HRulerPosition
			{
				get
				{
					return m_hRulerPosition;
				}
				set
				{
					m_hRulerPosition = value;
					if (m_imageViewWithRulers != null)
						m_imageViewWithRulers.HRulerPosition = value;
				}
			}
			HRulerPositionEnum m_hRulerPosition = HRulerPositionEnum.hrpNone;
		
			public VRulerPositionEnum VRulerPosition
			{
				get
				{
					return m_vRulerPosition;
				}
				set
				{
					m_vRulerPosition = value;
					if (m_imageViewWithRulers != null)
						m_imageViewWithRulers.VRulerPosition = value;
				}
			}
			VRulerPositionEnum m_vRulerPosition = VRulerPositionEnum.vrpNone;
		
			public IContextMenu ContextMenu
			{
				get
				{
					return m_contextMenu;
				}
				set
				{
					m_contextMenu = value;
				}
			}
			
			public override string ToString()
			{
				// Gives the title bar text, which is empty until a title has been computed.
				return Title;
			}

			/// <summary>
			/// Links the Item to its grid and copies the grid's button mask and ruler settings. The
			/// ruler background takes the grid's BackColor, not ItemBackColor. The close button
			/// follows the tbbClose bit. The title is rebuilt because AutoTitle and the separator
			/// now come from the grid.
			/// </summary>
			internal void SetMultiImageView(MultiImageView value)
			{
				m_multiImageView = value;
				m_titleBarButtons = m_multiImageView.TitleBarButtons;
				ImageViewWithRulers rulers = m_imageViewWithRulers;
				if (rulers != null)
				{
					rulers.HRuler.Height = rulers.VRuler.Width = m_multiImageView.RulerSize;
					rulers.HRuler.Font = rulers.VRuler.Font = m_multiImageView.RulerFont;
					rulers.HRulerPosition = m_multiImageView.HRulerPosition;
					rulers.VRulerPosition = m_multiImageView.VRulerPosition;
					rulers.BackColor = m_multiImageView.BackColor;
					rulers.ScaleToResolution = m_multiImageView.ScaleRulersToResolution;
				}
				CloseButtonVisible = (m_titleBarButtons & TitleBarButtonsEnum.tbbClose) != 0;
				UpdateTitle();
			}

			#endregion

			#region Classes

			public class ItemTitleButton : TitleButton
			{
				public ItemTitleButton()
				{
				}
				
				/// <summary>
				/// Gives the button the close-window image.
				/// </summary>
				public void AddCross()
				{
					Image = Jaltevio.Properties.Resources.CloseWindow;
				}
			}

			/// <summary>
			/// Enumeration of title bar buttons in a MultiImageView.Item
			/// </summary>
			[Flags]
			public enum TitleBarButtonsEnum
			{
				/// <summary>
				/// Each value from tbbActive to tbbDarkCurrent is a single bit, so they can be
				/// combined with | and tested with &amp;.
				/// </summary>
				tbbActive = 1,
				tbbSelected = 2,
				tbbBrowseBand = 4,
				tbbClose = 8,
				tbbFlatField = 16,
				tbbDarkCurrent = 32,
				tbbContextMenu = 33
			}
			
			#endregion

			#region Private members

			/// <summary>
			/// Each button is created once per Item. The same instance is inserted into or removed
			/// from m_titleBar.TitleButtons as its state changes.
			/// </summary>
			TitleButton m_closeButton = new TitleButton();
			TitleButton m_selectedButton = new TitleButton();
			TitleButton m_previousBandButton = new TitleButton();
			TitleButton m_nextBandButton = new TitleButton();
			TitleButton m_flatFieldButton = new TitleButton();
			TitleButton m_darkCurrentButton = new TitleButton();
			TitleButton m_contextMenuButton = new TitleButton();
			bool m_multiBandData = false;
			/// <summary>
			/// Tool tip text per title bar button control. The text is kept even while no ToolTip
			/// exists, so ToolTipsActivated can apply it again.
			/// </summary>
			Dictionary<Control, string> m_toolTips = new Dictionary<Control, string>();
			/// <summary>
			/// True only while OnImageViewMouseDown runs UpdateSelection, so a Ctrl-click inside
			/// the image behaves like a plain click.
			/// </summary>
			bool m_ignoreControlKey = false;

			/// <summary>
			/// Name of the extended property that can hide a data item from the title.
			/// OnDataItemPropertyChanged compares names against it, and ShowInTitleBar and
			/// HandleEvents look it up.
			/// </summary>
			static LIString m_showInTitleBarPropertyName = new LIString("Property.Object.ShowInTitleBar");

			MultiImageView m_multiImageView;
			internal TitleBar m_titleBar;
			/// <summary>
			/// Name properties that the title rebuild subscribed to. ClearNameProperties
			/// unsubscribes them all before each rebuild, so no handler is added twice.
			/// </summary>
			StrongCollection<IExtendedProperty> m_nameProperties = new StrongCollection<IExtendedProperty>();
			
			/// <summary>
			/// Builds the title bar, the 2D view with rulers and the selection panel between
			/// SuspendLayout and ResumeLayout. Only the close and context menu buttons get click
			/// handlers here; the band buttons are wired when MultiBandData turns on.
			/// </summary>
			internal Item()
			{
				Size = new Size(0,0);

				m_titleBar = new TitleBar();
				m_closeButton.Image = Jaltevio.Properties.Resources.CloseWindow; 
				m_selectedButton.Image = Jaltevio.Properties.Resources.ZoomSync;
				m_previousBandButton.Image = Jaltevio.Properties.Resources.Arrow_Previous;
				m_nextBandButton.Image = Jaltevio.Properties.Resources.Arrow_Next;
				m_flatFieldButton.Image = Jaltevio.Properties.Resources.Images_Capture_CaptureToolbar_FlatField;
				m_darkCurrentButton.Image = Jaltevio.Properties.Resources.Images_Capture_CaptureToolbar_DarkCurrent;
				m_contextMenuButton.Image = Jaltevio.Properties.Resources.ContextMenu;
				SuspendLayout();
				
				m_closeButton.Click += new EventHandler(OnCloseButtonClick);
				m_contextMenuButton.Click += new EventHandler(OnContextMenuButtonClick);
				
				m_titleBar.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2003;
				m_titleBar.Dock = DockStyle.Top;
				m_titleBar.GradientDirection = Crownwood.DotNetMagic.Controls.GradientDirection.Easterly;
				m_titleBar.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.Office;
				m_titleBar.Location = new Point(0, 0);
				m_titleBar.MouseOverColor = global::System.Drawing.Color.Empty;
				m_titleBar.Name = "m_titleBar";
				m_titleBar.Size = new Size(267, 20);
				m_titleBar.TabIndex = 0;
				m_titleBar.Text = "";
				m_titleBar.Active = false;
				m_titleBar.VisibleChanged += new EventHandler(OnVisibleChanged);
				HandleEvents(m_titleBar, true);

				// Create Image View
				m_imageViewWithRulers = new ImageViewWithRulers();
				// ImageView is set before HandleEvents, because HandleEvents(IWindow) reads
				// m_imageView.Data to subscribe to the collection events.
				ImageView = m_imageViewWithRulers.ImageView;
				m_imageViewWithRulers.Dock = DockStyle.Fill;
				HandleEvents(m_imageView, true);

				m_selectionPanel = new Panel();
				m_selectionPanel.Dock = DockStyle.Fill;
				m_selectionPanel.Name = "Panel1";
				m_selectionPanel.Size = new Size(0, 0);
				// The view is added before the title bar. SetDimension restores this order when it
				// swaps the view.
				m_selectionPanel.Controls.Add(m_imageViewWithRulers);
				m_selectionPanel.Controls.Add(m_titleBar);
				base.Controls.Add(m_selectionPanel);

				// Uses the default mask, which includes tbbClose. SetMultiImageView recomputes it
				// from the grid's mask.
				CloseButtonVisible = (m_titleBarButtons & TitleBarButtonsEnum.tbbClose) != 0;

				ResumeLayout();
			}

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				base.Dispose(disposing);
			}

			protected override void OnGotFocus(EventArgs e)
			{
				base.OnGotFocus(e);
				// For an active Item with the tbbActive bit set, focus switches the title bar
				// between the focused and unfocused active images. An inactive Item is left alone.
				if (m_isActive && (m_titleBarButtons & TitleBarButtonsEnum.tbbActive) != 0)
				{
					m_titleBar.Image = Jaltevio.Properties.Resources.Window_Active;
				}
			}

			protected override void OnLostFocus(EventArgs e)
			{
				base.OnLostFocus(e);
				if (m_isActive && (m_titleBarButtons & TitleBarButtonsEnum.tbbActive) != 0)
				{
					m_titleBar.Image = Jaltevio.Properties.Resources.Window_Active_NoFocus;
				}
			}

			#region Title bars buttons

			/// <summary>
			/// Inserting also records the tool tip. SetButtonToolTip can attach it only once
			/// m_titleBar has a control tagged with the button. Removing the button leaves its
			/// stored text in m_toolTips.
			/// </summary>
			void ShowButton(TitleButton button, int position, string tooltip, bool show)
			{
				if (show)
				{
					m_titleBar.TitleButtons.Insert(position, button);
					SetButtonToolTip(button, tooltip);
				}
				else
				{
					m_titleBar.TitleButtons.Remove(button);
				}
			}
			
			public bool CloseButtonVisible
			{
				get
				{
					return m_titleBar.TitleButtons.Contains(m_closeButton);
				}
				set
				{
					if (value == CloseButtonVisible)
						return;
					ShowButton(m_closeButton, 0, Jaltevio.Library.LocalizedString("Click to close the window"), value);
				}
			}
			
			bool SelectedButtonVisible
			{
				get
				{
					return m_titleBar.TitleButtons.Contains(m_selectedButton);
				}
				set
				{
					// Shown at index 0 while the Item is selected, which is why the flat field and
					// dark current buttons move to index 1 while it is visible.
					if ((m_titleBarButtons & TitleBarButtonsEnum.tbbSelected) == 0)
						return;
					ShowButton(m_selectedButton, 0, Jaltevio.Library.LocalizedString("ds.Window is currently selected. Select multiple windows by control-clicking in window's title bars to perform synchronized zoom and scroll."), value);
				}
			}
			
			bool MultiBandData
			{
				get
				{
					return m_multiBandData;
				}
				set
				{
					// Without the tbbBrowseBand bit, the value stays false and no band buttons
					// appear.
					if ((m_titleBarButtons & TitleBarButtonsEnum.tbbBrowseBand) == 0)
						return;
					if (m_multiBandData == value)
						return;
					// The click handlers hang on the title bar's controls for the buttons, found
					// by GetButton. They are detached before the buttons leave the bar and
					// attached after the buttons are inserted.
					if (m_multiBandData)
					{
						Control previousButton = GetButton(m_previousBandButton);
						Control nextButton = GetButton(m_nextBandButton);
						previousButton.Click -= new EventHandler(OnPreviousBandButtonClick);
						nextButton.Click -= new EventHandler(OnNextBandButtonClick);
					}
					m_multiBandData = value;
					// Next is inserted at 0 and then previous at 0, which leaves previous ahead of
					// next.
					ShowButton(m_nextBandButton, 0, Jaltevio.Library.LocalizedString("ds.Next Band"), value);
					ShowButton(m_previousBandButton, 0, Jaltevio.Library.LocalizedString("ds.Previous Band"), value);
					if (m_multiBandData)
					{
						Control previousButton = GetButton(m_previousBandButton);
						Control nextButton = GetButton(m_nextBandButton);
						previousButton.Click += new EventHandler(OnPreviousBandButtonClick);
						nextButton.Click += new EventHandler(OnNextBandButtonClick);
					}
				}
			}

			private bool IgnoreControlKey
			{
				get { return m_ignoreControlKey; }
				set { m_ignoreControlKey = value; }
			}

			void OnPreviousBandButtonClick(object sender, EventArgs e)
			{
				IImageViewer viewer = GetMultiBandImageView();
				if (viewer is IMultiBandImageViewer)
				{
					IMultiBandImageViewer multiBandImageViewer = viewer as IMultiBandImageViewer;
					// Steps the band down through a cycle that includes -1: with 3 bands, 2 → 1 →
					// 0 → -1 → 2. CurrentBandName returns null for -1, so the title then has no
					// band suffix. A complex viewer moves to the previous facet instead. With
					// neither kind of viewer, the band buttons are recomputed.
					multiBandImageViewer.Band = multiBandImageViewer.Band - 1 < -1 ? (int)(multiBandImageViewer.Data as IImage).Size.B.Value - 1 : multiBandImageViewer.Band - 1;
					UpdateTitle();
				}				
				else if (viewer is IComplexImageViewer)
				{
					IComplexImageViewer complexImageViewer = viewer as IComplexImageViewer;
					complexImageViewer.ComplexFacet = ConversionHelper.PreviousEnumValue(complexImageViewer.ComplexFacet);
					UpdateTitle();
				}
				else
				{
					UpdateMultiBandData();
				}
			}
			
			void OnNextBandButtonClick(object sender, EventArgs e)
			{
				IImageViewer viewer = GetMultiBandImageView();
				if (viewer is IMultiBandImageViewer)
				{
					IMultiBandImageViewer multiBandImageViewer = viewer as IMultiBandImageViewer;
					// The reverse cycle: with 3 bands, -1 → 0 → 1 → 2 → -1.
					multiBandImageViewer.Band = multiBandImageViewer.Band + 1 >= (int)(multiBandImageViewer.Data as IImage).Size.B.Value ? -1 : multiBandImageViewer.Band + 1;
					UpdateTitle();
				}				
				else if (viewer is IComplexImageViewer)
				{
					IComplexImageViewer complexImageViewer = viewer as IComplexImageViewer;
					complexImageViewer.ComplexFacet = ConversionHelper.NextEnumValue(complexImageViewer.ComplexFacet);
					UpdateTitle();
				}
				else
				{
					UpdateMultiBandData();
				}
			}
			
			/// <summary>
			/// Finds the title bar child whose Tag is the given button, or null if the bar holds no
			/// such control.
			/// </summary>
			Control GetButton(TitleButton button)
			{
				foreach (Control child in m_titleBar.Controls)
				{
					if (child.Tag == button)
						return child;
				}
				return null;
			}
			
			/// <summary>
			/// Returns the first viewable that is either a multi-band viewer whose image has a B
			/// axis, or a complex viewer. Returns null when the view isn't an IImageView or no
			/// viewable qualifies.
			/// </summary>
			IImageViewer GetMultiBandImageView()
			{
				IImageView imageView = m_imageView as IImageView;
				if (imageView != null)
				{
					foreach (IViewable viewable in imageView.Viewables())
					{
						if (viewable is IMultiBandImageViewer && ((viewable as IMultiBandImageViewer).Data as IImage).Size.Axes.HasFlag(Jaltevio.Geometry.AxisEnum.B))
							return viewable as IImageViewer;
						else if (viewable is IComplexImageViewer)
							return viewable as IImageViewer;
					}
				}
				return null;
			}
			
			string CurrentBandName()
			{
				IImageViewer viewer = GetMultiBandImageView();
				if (viewer is IMultiBandImageViewer)
				{
					IMultiBandImageViewer multiBandImageViewer = viewer as IMultiBandImageViewer;
					// Band -1 has no name, so the title gets no suffix.
					if (multiBandImageViewer.Band == -1)
						return null;
					Jaltevio.Images.Color.IColorFormat imageFormat = (viewer.Data as IImage).Format as Jaltevio.Images.Color.IColorFormat;
					if (imageFormat == null)
					{
						// It used to be like that, so don't break translations yet
						return String.Format(Jaltevio.Library.LocalizedString("MultiImageView.Band #{0}"),multiBandImageViewer.Band);
					}
					else
					{
						// With a color format, the band index picks the name from the color
						// space's band names.
						return imageFormat.ColorSpace.BandNames[multiBandImageViewer.Band].LocalizedString;
					}
				}
				else if (viewer is IComplexImageViewer)
				{
					IComplexImageViewer complexImageViewer = viewer as IComplexImageViewer;
					// The facet's localized name is looked up by the enum's full type name and the
					// facet value.
					return Jaltevio.Library.LocalizedString(String.Format("{0}.{1}", typeof(Jaltevio.Math.ComplexFacetEnum).FullName, complexImageViewer.ComplexFacet));
				}
				else
					return null;
			}

			bool ToolTipsActivated
			{
				get
				{
					return m_toolTip != null;
				}
				set
				{
					// Turning tool tips off disposes the ToolTip. Turning them on creates one with
					// a 1000 ms initial delay and applies every text stored in m_toolTips. The
					// data handlers turn them on when the view has data and off when it is empty.
					if (value == ToolTipsActivated)
						return;
					if (!value)
					{
						m_toolTip.Dispose();
						m_toolTip = null;
					}
					else
					{
						m_toolTip = new ToolTip();
						m_toolTip.InitialDelay = 1000;
						foreach (Control control in m_toolTips.Keys)
						{
							m_toolTip.SetToolTip(control, m_toolTips[control]);
						}
					}
				}
			}
			ToolTip m_toolTip = null;
			
			/// <summary>
			/// Stores or replaces the text for the button's control, and applies it at once only if
			/// a ToolTip exists.
			/// </summary>
			void SetButtonToolTip(TitleButton button, string tooltip)
			{
				Control control = GetButton(button);
				if (control != null)
				{
					if (m_toolTips.ContainsKey(control))
						m_toolTips[control] = tooltip;
					else
						m_toolTips.Add(control, tooltip);
					if (m_toolTip != null)
						m_toolTip.SetToolTip(control, tooltip);
				}
			}

			#endregion

			#region MultiImageView.Item.ImageView
			
			#region OnData~
			
			/// <summary>
			/// Each TS handler passes its work through this.UIThread; the plain handler beside it
			/// does the work.
			/// </summary>
			void TSOnDataClearing(object sender, ICollectionEventArgs e)
			{
				this.UIThread(() => OnDataClearing(sender,e));
			}
			
			void OnDataClearing(object sender, ICollectionEventArgs e)
			{
				// Runs before the collection empties, while its items can still be enumerated.
				// Each item's property handlers are removed, and a viewable's Tag is reset to
				// null. Only the cetClearing event type is acted on.
				if (e.EventType == CollectionEventTypeEnum.cetClearing)
				{
					foreach (object it in m_imageView.Data)
					{
						HandleEvents(it as IPropertyChangeEvents, false);
						if (it is IViewable)
						{
							(it as IViewable).Tag = null;
						}
					}
				}
			}
				
			void TSOnDataCleared(object sender, ICollectionEventArgs e)
			{
				this.UIThread(() => OnDataCleared(sender,e));
			}
			
			/// <summary>
			/// Resets the Item to its empty state: title and short title blank; band, flat field
			/// and dark current buttons hidden; tool tips off; name subscriptions dropped. The
			/// parent tab, if any, is then told through OnDataEmpty.
			/// </summary>
			void OnDataCleared(object sender, ICollectionEventArgs e)
			{
				Title = "";
				m_shortTitle = "";
				MultiBandData = false;
				FlatFieldButtonVisible = false;
				DarkCurrentButtonVisible = false;
				ToolTipsActivated = false;

				ClearNameProperties();
				if (m_multiImageView.m_parentMultiImageViewTab != null)
				{
					m_multiImageView.m_parentMultiImageViewTab.OnDataEmpty(this);
				}
			}
			
			void TSOnDataItemRemoved(object sender, ICollectionEventArgs e)
			{
				this.UIThread(() => OnDataItemRemoved(sender, e));
			}

			void OnDataItemRemoved(object sender, ICollectionEventArgs e)
			{
				// Emptiness is counted when the handler runs. Tool tips stay on only while data
				// remains, and the tab hears OnDataEmpty only when nothing is left.
				bool isEmpty = ImageViewWindow.Data.Count == 0;
				HandleEvents(e.Item as IPropertyChangeEvents, false);	
				UpdateMultiBandData();
				UpdateTitle();
				ToolTipsActivated = !isEmpty;
				if (e.Item is IViewable)
				{
					(e.Item as IViewable).Tag = null;
				}
				if (isEmpty && m_multiImageView.m_parentMultiImageViewTab != null)
				{
					m_multiImageView.m_parentMultiImageViewTab.OnDataEmpty(this);
				}
			}
			
			void TSOnDataItemAdded(object sender, ICollectionEventArgs e)
			{
				this.UIThread(() => OnDataItemAdded(sender, e));
			}

			void OnDataItemAdded(object sender, ICollectionEventArgs e)
			{
				// Subscribes to the new item's property changes and to its ShowInTitleBar
				// property, then recomputes the band buttons and the title.
				HandleEvents(e.Item as IPropertyChangeEvents, true);
				UpdateMultiBandData();
				UpdateTitle();
				ToolTipsActivated = true;
			}
			
			void TSOnDataItemPropertyChanged(object sender, IPropertyChangedEventArgs e)
			{
				this.UIThread(() => OnDataItemPropertyChanged(sender, e));
			}
			
			void OnDataItemPropertyChanged(object sender, IPropertyChangedEventArgs e)
			{
				string propertyName = e.PropertyName;
				// Reacts to three property names. Saved refreshes the title, including its unsaved
				// marker. Bitmap may switch the view's dimension. ExtendedProperties tracks a
				// ShowInTitleBar property being added or removed. Other names are ignored.
				switch (propertyName)
				{
					case "Saved":
						UpdateMultiBandData();
						// InternalUpdateTitle is called directly because this handler already runs
						// through UIThread.
						InternalUpdateTitle();
						break;
					case "Bitmap":
						// In case of a data item image, we change dimension as required
						if (sender is IImage)
						{
							CheckDimension(sender as IImage);
						}
						break;
					case "ExtendedProperties":
						// ExtendedProperties changes come with the collection event in
						// ForwardedArgs. Only item-added or item-removed events for the
						// ShowInTitleBar property change the subscriptions and the title.
						ICollectionEventArgs collectionEventArgs = e.ForwardedArgs as ICollectionEventArgs;
						if (collectionEventArgs != null)
						{
							if (collectionEventArgs.EventType == CollectionEventTypeEnum.cetItemAdded ||
							    collectionEventArgs.EventType == CollectionEventTypeEnum.cetItemRemoved)
							{
								IExtendedProperty extendedProperty = collectionEventArgs.Item as IExtendedProperty;
								if (extendedProperty.Name == m_showInTitleBarPropertyName)
								{
									HandleEvents(extendedProperty, collectionEventArgs.EventType == CollectionEventTypeEnum.cetItemAdded);
									InternalUpdateTitle();
								}
							}
						}
						break;
				}
			}

			void OnShowInTitleBarPropertyChanged(object sender, IPropertyChangedEventArgs e)
			{
				// Runs when a ShowInTitleBar value changes, so the item is added to or dropped
				// from the title.
				UpdateTitle();
			}
			
			void ClearNameProperties()
			{
				foreach (IPropertyChangeEvents property in m_nameProperties)
				{
					property.PropertyChanged -= new PropertyChangedEventHandler(OnNameChanged);
				}
				m_nameProperties.Clear();
			}
			
			void UpdateMultiBandData()
			{
				// Band browsing turns on when any IImage in the data has a B axis or a complex
				// numeric type (ntComplexD or ntComplexF), and the first match ends the scan.
				// Items that aren't images are skipped.
				for (int i = 0; i < m_imageView.Data.Count; i++)
				{
					object item = m_imageView.Data[i];
					if (item is IImage)
					{
						if ((item as IImage).Size.Axes.HasFlag(Jaltevio.Geometry.AxisEnum.B))
						{
							MultiBandData = true;
							return;
						}
						NumericTypeEnum numericType = (item as IImage).Format.NumericType;
						if ((numericType == NumericTypeEnum.ntComplexD) ||
						    (numericType == NumericTypeEnum.ntComplexF))
						{
							MultiBandData = true;
							return;
						}
					}
				}
				MultiBandData = false;
			}
			
			public void UpdateTitle()
			{
				this.UIThread(() => InternalUpdateTitle());
			}

			void InternalUpdateTitle()
			{
				// Does nothing before the Item has a grid, or when the grid's AutoTitle is false.
				// The names of items that pass ShowInTitleBar are joined with TitleSeparator. With
				// names A, B and C and the default " + ", the title is "A + B + C".
				if (m_multiImageView == null)
					return;
				if (m_multiImageView.AutoTitle)
				{
					// Any exception during the rebuild is caught and dropped. Title keeps its
					// previous text, while the short title and the name subscriptions may be left
					// partly rebuilt.
					try
					{
						m_shortTitle = "";
						ClearNameProperties();
						string title = "";
						bool shortTitleComputed = false;
						for (int i = 0; i < m_imageView.Data.Count; i++)
						{
							object item = m_imageView.Data[i];
							if (!ShowInTitleBar(item))
								continue;
							// A Property.Object.Name extended property takes precedence over
							// GetItemName. Its change handler is recorded in m_nameProperties so
							// the next rebuild can remove it.
							IExtendedProperty extendedProperty = ExtendedPropertiesHelper.Find(item, new LIString("Property.Object.Name"));
							string name = "";
							if (extendedProperty != null)
							{
								name = (extendedProperty.Value as LIString).LocalizedString;
								(extendedProperty as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnNameChanged);
								m_nameProperties.Add(extendedProperty);
							}
							else
							{
								name = GetItemName(item);
							}
							// Empty names leave no gap, because the separator is written only
							// between two non-empty names.
							if (!String.IsNullOrEmpty(name))
							{
								title += String.Format("{0}{1}", String.IsNullOrEmpty(title) ? "" : m_multiImageView.TitleSeparator, name);
								// m_shortTitle takes the first name alone, and the next name
								// appends "..." once, guarded by shortTitleComputed. For A, B and
								// C the short title is "A..."; a single name gives "A".
								if (String.IsNullOrEmpty(m_shortTitle))
								{
									m_shortTitle = title;
								}
								else if (!shortTitleComputed)
								{
									m_shortTitle += "...";
									shortTitleComputed = true;
								}
							}
						}
						// While band browsing is on, the current band or facet name is appended in
						// parentheses, giving for example "A + B (name)".
						if (m_multiBandData)
						{
							string bandName = CurrentBandName();
							if (!string.IsNullOrEmpty(bandName))
								title += " (" + bandName + ")";
						}
						// A trailing "*" marks the title when an item is unsaved and must be
						// saved. A spatial attribute that isn't itself saveable is judged by its
						// object set. One mark is added however many items qualify.
						for (int i = 0; i < m_imageView.Data.Count; i++)
						{
							object item = m_imageView.Data[i];
							Jaltevio.IO.ISaveable saveableItem = item as Jaltevio.IO.ISaveable;
							if (saveableItem == null && item is Jaltevio.ObjectSets.ISpatialAttribute)
								saveableItem = (item as Jaltevio.ObjectSets.ISpatialAttribute).ObjectSet as Jaltevio.IO.ISaveable;
							if (saveableItem != null && !saveableItem.Saved && saveableItem.MustBeSaved)
							{
								title += "*";
								break;
							}
						}
						Title = title;
						// The tab is notified after Title has been assigned.
						if (m_multiImageView.m_parentMultiImageViewTab != null)
						{
							m_multiImageView.m_parentMultiImageViewTab.OnTitleChanged(this);
						}
					}
					catch (global::System.Exception)
					{
					}
				}
			}
			
			void CheckDimension(IImage image)
			{
				// Compares the image's spatial dimension with the view's.
				int dimension = Jaltevio.Geometry.Helper.SpatialDimension(image.Size);
				if (dimension != Dimension)
				{
					// A 2D image in a 3D view empties the view, switches it to 2D and adds the
					// image back, so the view then holds that image alone. The clear must come
					// first because SetDimension requires empty data, and it runs the clear
					// handlers, which report the Item empty to the tab. Any other mismatch hands
					// the image to the parent tab through Remove(image, true).
					if (dimension == 2)
					{
						// We have a single 2D image, no space for more images
						// We clear the data
						m_imageView.Data.Clear();
						// We set the dimension to 2D
						SetDimension(2);
						// We add back the image that was added
						m_imageView.Data.Add(image);
					}
					else
					{
						// We pass it to another multi-image-view
						m_multiImageView.m_parentMultiImageViewTab.Remove(image, true);
					}
				}
			}

			string GetItemName(object item)
			{
				// An attribute in an object set is named "SetName.AttributeName" from the two
				// localized names. An attribute without a set, or an item that is neither an
				// attribute nor a 3D viewer, gets an empty name, which keeps it out of the title.
				Jaltevio.ObjectSets.IAttribute attribute = item as Jaltevio.ObjectSets.IAttribute;
				if (attribute != null)
				{
					if (attribute.ObjectSet != null)
					{
						return String.Format("{0}.{1}", (attribute.ObjectSet as Jaltevio.ObjectSets.ObjectSet).Name.LocalizedString, attribute.Name.LocalizedString);
					}
					else
						return "";
				}
				else
				{
					Jaltevio.Images.ThreeD.IViewer viewer = item as Jaltevio.Images.ThreeD.IViewer;
					if (viewer != null)
					{
						// Resources are like "Jaltevio.Images.ThreeD.ImageObjectViewer": so we localize the class name without the namespace.
						string viewerTypeName = Jaltevio.Library.LocalizedString("ViewersView.ViewerTypeName." + viewer.GetType().Name);
						return String.Format(Jaltevio.Library.LocalizedString("ViewersView.TreeViewFormat.{0} {1}"), ViewersView.DataName(viewer), String.IsNullOrEmpty(viewerTypeName) ? "" : "(" + viewerTypeName + ")");
					}
					else
						return "";
				}
			}
			
			bool ShowInTitleBar(object item)
			{
				// The ShowInTitleBar extended property decides when present, and its value is cast
				// to bool. Without it, every item is shown, whichever branch below is taken.
				IExtendedPropertiesContainer epc = item as IExtendedPropertiesContainer;
				if (epc != null)
				{
					IExtendedProperty extendedProperty = ExtendedPropertiesHelper.Find(epc, m_showInTitleBarPropertyName);
					if (extendedProperty != null)
					{
						return (bool)extendedProperty.Value;
					}
				}
				if (item is IDevice)
					return true;
				else if (item is Jaltevio.Images.ThreeD.IViewer)
					return true;
				else
					return true;
			}
			
			#endregion
			
			#region OnCloseButtonClick/RequestClose

			void OnCloseButtonClick(object sender, EventArgs e)
			{
				// Clicks on an Item with no data are ignored.
				if (ImageViewWindow.Data.Count == 0)
					return;
				RequestClose();
			}
			
			void OnContextMenuButtonClick(object sender, EventArgs e)
			{
				// Shows the menu at the cursor's screen position; without a menu the click does
				// nothing.
				if (m_contextMenu != null)
				{
					m_contextMenu.Show(Cursor.Position);
				}
			}
			
			/// <summary>
			/// If there is an ImageView, fires the Closing event, then if not canceled fires the AfterClosing,
			/// clears the Data and fires the Closed event. 
			/// </summary>
			public void RequestClose()
			{
				if (m_imageView == null)
					return;
				CancelEventArgs cancelEventArgs = new CancelEventArgs();
				if (m_closing != null)
					m_closing.Invoke(this, cancelEventArgs);
				if (cancelEventArgs.Cancel)
					return;
				if (m_afterClosing != null)
					m_afterClosing.Invoke(this, EventArgs.Empty);
				// The data is cleared inside two SuspendUpdateRestorer scopes, one for the view
				// and one for the parent tab.
				using (new SuspendUpdateRestorer(m_imageView as ISuspendUpdate))
				{
					using (new SuspendUpdateRestorer(this.MultiImageView.m_parentMultiImageViewTab))
					{
						m_imageView.Data.Clear();
					}
				}
				if (m_closed != null)
					m_closed.Invoke(this, EventArgs.Empty);
				// After closing, the Item at row 0, column 0 of the tab's first grid goes back to
				// a 2D view. SetDimension can run here because the data was just cleared.
				if (m_multiImageView.m_parentMultiImageViewTab != null && m_multiImageView.m_parentMultiImageViewTab[0][0,0] == this)
				{
					SetDimension(2);
				}
			}
			
			#endregion

			#region OnNameChanged

			void OnNameChanged(object sender, IPropertyChangedEventArgs e)
			{
				UpdateTitle();
			}
			
			#endregion

			void OnVisibleChanged(object sender, EventArgs e)
			{
				SuspendLayout();
				// Pads the selection panel by 2 pixels while the title bar is hidden, so its back
				// color shows as a frame around the view. That color is the selection color while
				// the Item is selected. With the bar shown, the padding is 0.
				if (m_titleBar.Visible)
				{
					m_selectionPanel.Padding = new global::System.Windows.Forms.Padding(0);
				}
				else
				{
					m_selectionPanel.Padding = new global::System.Windows.Forms.Padding(2);
				}
				ResumeLayout();
			}

			#region HandleEvents

			/// <summary>
			/// Adds or removes the view control's mouse-down and focus handlers together with the
			/// data collection handlers. Removal reads m_imageView.Data, so it has to run before
			/// m_imageView is replaced, as SetDimension does.
			/// </summary>
			void HandleEvents(IWindow imageView, bool handle)
			{
				Control control = imageView as Control;
				if (handle)
				{
					control.MouseDown += new MouseEventHandler(OnImageViewMouseDown);
					control.GotFocus += new EventHandler(OnImageViewGotFocus);
					control.LostFocus += new EventHandler(OnImageViewLostFocus);
					HandleEvents(m_imageView.Data as ICollectionEvents, true);
				}
				else
				{
					control.MouseDown -= new MouseEventHandler(OnImageViewMouseDown);
					control.GotFocus -= new EventHandler(OnImageViewGotFocus);
					control.LostFocus -= new EventHandler(OnImageViewLostFocus);
					HandleEvents(m_imageView.Data as ICollectionEvents, false);
				}
			}

			/// <summary>
			/// A collection that doesn't implement ICollectionEvents is skipped. All four
			/// collection events go through the TS wrappers.
			/// </summary>
			void HandleEvents(ICollectionEvents dataEvents, bool handle)
			{
				if (dataEvents == null)
					return;
				if (handle)
				{
					dataEvents.ItemAdded += new CollectionEventHandler(TSOnDataItemAdded);
					dataEvents.ItemRemoved += new CollectionEventHandler(TSOnDataItemRemoved);
					dataEvents.Cleared += new CollectionEventHandler(TSOnDataCleared);
					dataEvents.Clearing += new CollectionEventHandler(TSOnDataClearing);
				}
				else
				{
					dataEvents.ItemAdded -= new CollectionEventHandler(TSOnDataItemAdded);
					dataEvents.ItemRemoved -= new CollectionEventHandler(TSOnDataItemRemoved);
					dataEvents.Cleared -= new CollectionEventHandler(TSOnDataCleared);
					dataEvents.Clearing -= new CollectionEventHandler(TSOnDataClearing);
				}
			}
			
			/// <summary>
			/// Besides the item's own PropertyChanged, an item that is an extended properties
			/// container also has its ShowInTitleBar property subscribed or unsubscribed, when it
			/// has one.
			/// </summary>
			void HandleEvents(IPropertyChangeEvents pcEvents, bool handle)
			{
				if (pcEvents != null)
				{
					if (handle)
					{
						pcEvents.PropertyChanged += new PropertyChangedEventHandler(TSOnDataItemPropertyChanged);
					}
					else
					{
						pcEvents.PropertyChanged -= new PropertyChangedEventHandler(TSOnDataItemPropertyChanged);
					}
				}
				IExtendedPropertiesContainer epc = pcEvents as IExtendedPropertiesContainer;
				if (epc != null)
				{
					HandleEvents(ExtendedPropertiesHelper.Find(epc, m_showInTitleBarPropertyName), handle);
				}
			}
			
			void HandleEvents(IExtendedProperty showInTitleBarProperty, bool handle)
			{
				if (showInTitleBarProperty != null)
				{
					if (handle)
					{
						(showInTitleBarProperty as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnShowInTitleBarPropertyChanged);
					}
					else
					{
						(showInTitleBarProperty as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnShowInTitleBarPropertyChanged);
					}
				}
			}
			
			/// <summary>
			/// Hooks the title bar mouse events that drive selection and dragging. The GiveFeedback
			/// and QueryContinueDrag handlers are attached but have empty bodies.
			/// </summary>
			void HandleEvents(TitleBar titleBar, bool handle)
			{
				if (handle)
				{
					m_titleBar.MouseDown += new MouseEventHandler(OnMouseDown);
					m_titleBar.MouseMove += new MouseEventHandler(OnMouseMove);
					m_titleBar.MouseUp += new MouseEventHandler(OnMouseUp);
					m_titleBar.GiveFeedback += new GiveFeedbackEventHandler(OnGiveFeedback);
					m_titleBar.QueryContinueDrag += new QueryContinueDragEventHandler(OnQueryContinueDrag);
				}
				else
				{
					m_titleBar.MouseDown -= new MouseEventHandler(OnMouseDown);
					m_titleBar.MouseMove -= new MouseEventHandler(OnMouseMove);
					m_titleBar.MouseUp -= new MouseEventHandler(OnMouseUp);
					m_titleBar.GiveFeedback -= new GiveFeedbackEventHandler(OnGiveFeedback);
					m_titleBar.QueryContinueDrag -= new QueryContinueDragEventHandler(OnQueryContinueDrag);
				}
			}

			void OnImageViewMouseDown(object sender, MouseEventArgs e)
			{
				// A press inside the image selects with the Ctrl key ignored, so Ctrl-clicking the
				// picture doesn't toggle selection the way it does on the title bar.
				if (m_multiImageView.AutoSelect)
				{
					using (new PropertyRestore(this, "IgnoreControlKey", true))
					{
						UpdateSelection();
					}
				}
				// Raises the Item's own MouseDown through Control.OnMouseDown, so listeners on the
				// Item see presses made inside the view.
				OnMouseDown(e);
			}

			void OnImageViewGotFocus(object sender, EventArgs e)
			{
				// Focus on the inner view is forwarded, so OnGotFocus and OnLostFocus can update
				// the active image.
				OnGotFocus(e);
			}

			void OnImageViewLostFocus(object sender, EventArgs e)
			{
				OnLostFocus(e);
			}

			void OnMouseDown(object sender, MouseEventArgs e)
			{
				// A title bar press updates the selection with Ctrl honored. It also records a
				// drag threshold box centered on the press: with a 4 × 4 DragSize, a press at (10,
				// 10) gives the box (8, 8, 4, 4). The box is set only while AutoSelect is on.
				if (m_multiImageView.AutoSelect)
				{
					UpdateSelection();
					Size dragSize = SystemInformation.DragSize;
					m_dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)),dragSize);
				}
				// Focus moves to the image view, and the Item's own MouseDown is then raised.
				ImageViewControl.Focus();
				OnMouseDown(e);
			}
			
			void OnMouseMove(object sender, MouseEventArgs e)
			{
				if ((e.Button & MouseButtons.Left) == MouseButtons.Left) 
				{
					if (ImageViewWindow.Data.Count == 0)
						return;
					// A drag starts when the left button is held, the view has data and the
					// pointer has left the box. The Item itself is the dragged object, offered for
					// copy or move.
					if ((m_dragBoxFromMouseDown != Rectangle.Empty) && (!m_dragBoxFromMouseDown.Contains(e.X, e.Y))) 
					{
						DoDragDrop(this, DragDropEffects.Copy | DragDropEffects.Move);          
					}
				}
			}

			void OnMouseUp(object sender, MouseEventArgs e)
			{
				// Resetting the box means a later move without a fresh title bar press won't start
				// a drag.
				m_dragBoxFromMouseDown = Rectangle.Empty;
			}

			void OnGiveFeedback(object sender, GiveFeedbackEventArgs e)
			{
			}

			void OnQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
			{
			}
			
			#endregion
			
			#region Selection
			
			ItemCollection Selection
			{
				get
				{
					// The tab's selection is used when there is a tab; a grid without a tab uses
					// its own.
					return MultiImageView.m_parentMultiImageViewTab != null ? MultiImageView.m_parentMultiImageViewTab.Selection : MultiImageView.Selection;
				}
			}

			void UpdateSelection()
			{
				if (Selection == null)
					return;
				// ModifierKeys must equal Control exactly, so Ctrl+Shift counts as a plain click.
				// A Ctrl-click toggles: a selected Item leaves the selection; otherwise it joins
				// it. When multiple selection is off and something is already selected, it
				// replaces the selection instead.
				if (ModifierKeys == Keys.Control && !IgnoreControlKey)
				{
					if (Selection.Contains(this))
					{
						Selection.Remove(this);
					}
					else if (Selection.Count > 0 && !m_multiImageView.MultipleSelectionEnabled)
					{
						Selection.Clear();
						Selection.Add(this);
					}
					else
					{
						Selection.Add(this);
					}
				}
				else
				{
					// A plain click on an Item that is already selected keeps the whole selection.
					// Otherwise the Item becomes the only selected one.
					if (Selection.Contains(this))
					{
						// Do nothing
					}
					else
					{
						Selection.Clear();
						Selection.Add(this);
					}
				}
			}
		
			#endregion
		
			#region Fields

			/// <summary>
			/// Fills the Item and holds the view and the title bar. Its back color switches to the
			/// selection color while the Item is selected.
			/// </summary>
			internal Panel m_selectionPanel;
			
			/// <summary>
			/// Null when the view is 3D or absent; the ruler setters check for this before touching
			/// rulers.
			/// </summary>
			ImageViewWithRulers m_imageViewWithRulers;
			IWindow m_imageView;
			IContextMenu m_contextMenu;
			
			// Selection related fields
			global::System.Drawing.Color m_selectionBackColor;
			/// <summary>
			/// Rectangle.Empty when no title bar press is pending; OnMouseMove starts a drag only
			/// when it isn't empty.
			/// </summary>
			Rectangle m_dragBoxFromMouseDown;
			
			#endregion
		}
		
		#endregion
		
		#region Classes: MultiImageView.ItemCollection
		
		/// <summary>
		/// Typed collection of Items, used for the grid's Selection.
		/// </summary>
		public class ItemCollection : StrongCollection<Item>
		{
			public ItemCollection() : base()
			{
			}
		}
		
		#endregion

		#endregion
	}
}
