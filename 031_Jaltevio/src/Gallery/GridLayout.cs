using Jaltevio.Commands;
using Jaltevio.Geometry;
using Jaltevio.System.Collections;
using Jaltevio.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Jaltevio.Gallery
{
	public class GridLayout : DataGridView, IGalleryLayout
	{
		#region Members

		GalleryView m_galleryView;

		Dictionary<object, GridRow> m_rows = new Dictionary<object, GridRow>();

		ImageMetadata m_requiredMetadata = new ImageMetadata();

		global::System.Data.DataTable m_dataTable = new global::System.Data.DataTable();

		private bool m_skipSelectionChangedEvent = false;

		/// <summary>
		/// Title for the channel column; the other three columns take their names from
		/// MetadataLoader.
		/// </summary>
		public readonly System.LIString m_channelsPropertyName = new Jaltevio.System.LIString("Jaltevio.Gallery.GridLayout.# channels");

		private global::System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructors

		public GridLayout(GalleryView galleryView)
		{
			m_galleryView = galleryView;
			// The grid mirrors the gallery selection, so it must follow every change to it.
			m_galleryView.Selection.ItemAdded += OnSelectionItemAdded;
			m_galleryView.Selection.ItemRemoved += OnSelectionItemRemoved;
			m_galleryView.Selection.Cleared += OnSelectionCleared;
			m_galleryView.PropertyChanged += OnGalleryViewPropertyChanged;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToResizeRows = false;
			EditMode = DataGridViewEditMode.EditProgrammatically;
			RowHeadersVisible = false;
			AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			MultiSelect = m_galleryView.MultiSelect;
			// Only title, category and size are requested; the channel count is derived from the
			// size coordinates.
			m_requiredMetadata.m_properties.Add(MetadataLoader.m_titlePropertyName, new Jaltevio.System.ExtendedProperty(MetadataLoader.m_titlePropertyName));
			m_requiredMetadata.m_properties.Add(MetadataLoader.m_categoryPropertyName, new Jaltevio.System.ExtendedProperty(MetadataLoader.m_categoryPropertyName));
			m_requiredMetadata.m_properties.Add(MetadataLoader.m_sizePropertyName, new Jaltevio.System.ExtendedProperty(MetadataLoader.m_sizePropertyName));
			m_dataTable.Columns.Add(MetadataLoader.m_titlePropertyName.Value);
			m_dataTable.Columns.Add(MetadataLoader.m_categoryPropertyName.Value);
			m_dataTable.Columns.Add(MetadataLoader.m_sizePropertyName.Value);
			m_dataTable.Columns.Add(m_channelsPropertyName.Value);
			// Columns exist before binding so the grid generates one column per table column, each
			// passing through OnColumnAdded.
			DataSource = m_dataTable;
			InitializeComponent();
		}
		#endregion

		protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
		{
			base.OnColumnAdded(e);
			e.Column.HeaderText = Library.LocalizedString(e.Column.DataPropertyName);
			// The last table column fills the remaining width.
			if (e.Column.Index == m_dataTable.Columns.Count - 1) e.Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		}

		private void OnGalleryViewPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "MultiSelect")
			{
				MultiSelect = m_galleryView.MultiSelect;
			}
		}

		/// <summary>
		/// Returns the metadata required by <see cref="GridRow"/>.
		/// </summary>
		public ImageMetadata RequiredMetadata
		{
			get { return m_requiredMetadata; }
		}

		public GalleryView GalleryView { get { return m_galleryView; } }

		public Control Control { get { return this; } }

		/// <summary>
		/// Always returns <b>false</b>.
		/// </summary>
		public bool UsesCellProvider
		{
			get { return false; }
		}

		/// <summary>
		/// Add an item to the gallery.
		/// </summary>
		public void AddItem(object item)
		{
			// An index of -1 always appends.
			InsertItem(-1, item);
		}

		/// <summary>
		/// Insert an item to the gallery.
		/// </summary>
		public void InsertItem(int index, object item)
		{
			// create cell
			var cell = new GridRow(this, m_dataTable, item);

			// keep track of cells
			m_rows.Add(item, cell);
			cell.ReadLoadedMetaData(m_galleryView.GetMetaData(item));
			// Out-of-range indexes, including -1, fall back to appending.
			if (index >= 0 && index < m_dataTable.Rows.Count)
				m_dataTable.Rows.InsertAt(cell.DataRow, index);
			else
				m_dataTable.Rows.Add(cell.DataRow);
			// Missing metadata is requested after the row is in the table so the callback can
			// update a live row.
			cell.RequestUpdatePreview();
		}

		/// <summary>
		/// Removes an item from the gallery.
		/// </summary>
		public void RemoveItem(object item)
		{
			// Throws if the item has no row.
			var cell = m_rows[item];
			m_dataTable.Rows.Remove(cell.DataRow);
			m_rows.Remove(item);
		}

		/// <summary>
		/// Clears the complete gallery.
		/// </summary>
		public void Clear()
		{
			m_dataTable.Clear();
			m_rows.Clear();
		}

		#region Selection management

		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			// Set while this grid or its selection handlers update the selection, which stops the
			// two from echoing into each other.
			if (m_skipSelectionChangedEvent) return;

			using (new Jaltevio.System.PropertyRestore(this, "m_skipSelectionChangedEvent", true))
			{
				m_galleryView.Selection.Clear();
				foreach (DataGridViewRow row in SelectedRows)
				{
					// Rows are found by a linear search over all tracked rows, so each selection
					// change costs the number of selected rows times the item count.
					object item = FindItem(((global::System.Data.DataRowView)row.DataBoundItem).Row);
					if (item != null) m_galleryView.Selection.Add(item);
				}
			}
		}

		/// <summary>
		/// Finds an item by a <see cref="GridRow.DataRow"/> reference.
		/// </summary>
		/// <param name="dataRow">The data row.</param>
		/// <returns>Corresponding item.</returns>
		private object FindItem(global::System.Data.DataRow dataRow)
		{
			foreach (var item in m_rows.Values)
			{
				if (item.DataRow == dataRow) return item.Item;
			}
			return null;
		}

		/// <summary>
		/// Finds the grid row index showing a <see cref="GridRow.DataRow"/>, or -1.
		/// </summary>
		private int FindRowIndex(global::System.Data.DataRow dataRow)
		{
			foreach (DataGridViewRow row in Rows)
			{
				var view = row.DataBoundItem as global::System.Data.DataRowView;
				if (view != null && view.Row == dataRow) return row.Index;
			}
			return -1;
		}

		/// <summary>
		/// Called between <see cref="PropertyRestore"/>, thus does not invoke <see cref="OnSelectionChanged"/>.
		/// </summary>
		private void OnSelectionItemAdded(object sender, ICollectionEventArgs e)
		{
			if (m_skipSelectionChangedEvent) return;

			using (new Jaltevio.System.PropertyRestore(this, "m_skipSelectionChangedEvent", true))
			{
				if (m_rows.ContainsKey(e.Item))
				{
					GridRow cell = m_rows[e.Item];
					// The grid row is looked up by its bound data row, so sorting does not matter.
					int index = FindRowIndex(cell.DataRow);
					if (index >= 0) Rows[index].Selected = true;
				}
			}
		}

		/// <summary>
		/// Called between <see cref="PropertyRestore"/>, thus does not invoke <see cref="OnSelectionChanged"/>.
		/// </summary>
		private void OnSelectionItemRemoved(object sender, ICollectionEventArgs e)
		{
			if (m_skipSelectionChangedEvent) return;

			using (new Jaltevio.System.PropertyRestore(this, "m_skipSelectionChangedEvent", true))
			{
				if (m_rows.ContainsKey(e.Item))
				{
					GridRow cell = m_rows[e.Item];
					int index = FindRowIndex(cell.DataRow);
					if (index >= 0) Rows[index].Selected = false;
				}
			}
		}

		/// <summary>
		/// Called between <see cref="PropertyRestore"/>, thus does not invoke <see cref="OnSelectionChanged"/>.
		/// </summary>
		private void OnSelectionCleared(object sender, ICollectionEventArgs e)
		{
			if (m_skipSelectionChangedEvent) return;

			using (new Jaltevio.System.PropertyRestore(this, "m_skipSelectionChangedEvent", true))
			{
				ClearSelection();
			}
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// GridLayout
			// 
			this.Name = "GridLayout";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
