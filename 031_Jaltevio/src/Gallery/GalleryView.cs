using Jaltevio.Commands;
using Jaltevio.System.Collections;
using Jaltevio.Windows;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

namespace Jaltevio.Gallery
{
	/// <summary>
	/// Represents a gallery, which can be filled with items with a corresponding <see cref="ICellProvider">ICellProvider</see>.
	/// </summary>
	public partial class GalleryView : UserControl, Jaltevio.System.IPropertyChangeEvents, Jaltevio.Commands.ICommandContainer
	{
		#region Members

		/// <summary>
		/// Data source as assigned by the caller; may be null, in which case no cells are created
		/// and the count stays zero.
		/// </summary>
		private IEnumerable m_data;
		/// <summary>
		/// Kept in step with the data by SetData and the collection event handlers; read by the
		/// select-all command to decide whether it is enabled.
		/// </summary>
		private int m_itemCount = 0;
		private Jaltevio.System.ObjectCollection m_selection = new Jaltevio.System.ObjectCollection();
		private bool m_multiSelect = true;

		/// <summary>
		/// Metadata keyed by data item, shared by all layouts; cleared whenever the data or its
		/// contents are replaced so that stale entries never outlive their items.
		/// </summary>
		private Dictionary<object, ImageMetadata> m_metaData;

		private ICellProvider m_cellProvider;
		private IGalleryLayout m_layout;

		private MetadataRequestProcessor m_metadataRequestProcess;
		private MetadataLoader m_metadataLoader;
		#endregion

		#region Events

		/// <summary>
		/// This event is invoked when the mouse is pressed over a cell.
		/// </summary>
		/// <remarks>
		/// The <i>sender</i> parameter contains the cell data item.
		/// </remarks>
		public event MouseEventHandler ItemMouseDown
		{
			// Handlers are held through a weak multicast delegate, created on first subscription,
			// so unsubscribing before anyone subscribed is a no-op.
			add { if (m_itemMouseDown == null) m_itemMouseDown = new Jaltevio.System.WeakMulticastDelegate(); m_itemMouseDown.Add(value); }
			remove { if (m_itemMouseDown != null) m_itemMouseDown.Remove(value); }
		}
		private Jaltevio.System.WeakMulticastDelegate m_itemMouseDown;

		/// <summary>
		/// This event is invoked when a cell is clicked.
		/// </summary>
		/// <remarks>
		/// The <i>sender</i> parameter contains the cell data item.
		/// </remarks>
		public event EventHandler ItemClick
		{
			add { if (m_itemClick == null) m_itemClick = new Jaltevio.System.WeakMulticastDelegate(); m_itemClick.Add(value); }
			remove { if (m_itemClick != null) m_itemClick.Remove(value); }
		}
		private Jaltevio.System.WeakMulticastDelegate m_itemClick;

		/// <summary>
		/// This event is invoked when a cell is double clicked.
		/// </summary>
		/// <remarks>
		/// The <i>sender</i> parameter contains the cell data item.
		/// </remarks>
		public event EventHandler ItemDoubleClick
		{
			add { if (m_itemDoubleClick == null) m_itemDoubleClick = new Jaltevio.System.WeakMulticastDelegate(); m_itemDoubleClick.Add(value); }
			remove { if (m_itemDoubleClick != null) m_itemDoubleClick.Remove(value); }
		}
		private Jaltevio.System.WeakMulticastDelegate m_itemDoubleClick;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GalleryView">GalleryView</see> class.
		/// </summary>
		public GalleryView()
		{
			InitializeComponent();
			m_metaData = new Dictionary<object, ImageMetadata>();
			m_cellProvider = new Cell.DefaultCellProvider();
			// The thumbnail cell layout is the default; GalleryLayout can swap it for another
			// IGalleryLayout later.
			m_layout = new CellLayoutPanel(this);
			m_metadataRequestProcess = new BackgroundMetadataProcessor();
			m_metadataLoader = new MetadataLoader();

			Controls.Add(m_layout.Control);
			m_layout.Control.Dock = DockStyle.Fill;

			// Select-all is enabled only while focus is inside this control, so the focus watcher
			// must be observed from the start.
			FocusWatcher.FocusChanged += OnFocusWatcherFocusChanged;
			m_commands.SelectAll.Executing += OnSelectAllExecuting;
		}
		#endregion

		#region IPropertyChangeEvents Members

		public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add { if (m_propertyChanging == null) m_propertyChanging = new Jaltevio.System.WeakMulticastDelegate(); m_propertyChanging.Add(value); }
			remove { if (m_propertyChanging != null) m_propertyChanging.Remove(value); }
		}
		private Jaltevio.System.WeakMulticastDelegate m_propertyChanging;

		public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add { if (m_propertyChanged == null) m_propertyChanged = new Jaltevio.System.WeakMulticastDelegate(); m_propertyChanged.Add(value); }
			remove { if (m_propertyChanged != null) m_propertyChanged.Remove(value); }
		}
		private Jaltevio.System.WeakMulticastDelegate m_propertyChanged;
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the data that is used to initialize the gallery.
		/// </summary>
		/// <remarks>
		/// This property must be assigned for the gallery to work.
		/// The cells are instantiated from the <see cref="ICellProvider"/> specified in <see cref="CellProvider">CellProvider</see>.
		/// This process should not exceed more than a few seconds.
		/// For additional data loading and processing use the <see cref="CellProvider">CellProvider</see> or <see cref="ICell"/> interfaces.
		/// </remarks>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public IEnumerable Data
		{
			get { return m_data; }
			set
			{
				if (m_data == value) return;

				// The helper raises PropertyChanging and PropertyChanged around the call to
				// SetData, looked up by name, so renaming SetData breaks this assignment.
				Jaltevio.System.PropertyChangeEventsHelper.Assign<IEnumerable>(this, "Data", "SetData", value, m_propertyChanging, m_propertyChanged);
			}
		}

		private void SetData(IEnumerable value)
		{
			// Both this control and the layout control are suspended so that adding many rows or
			// cells does not trigger one layout pass per item.
			this.SuspendLayout();
			m_layout.Control.SuspendLayout();

			// remove events and background jobs from old data
			if (m_data is ICollectionEvents)
			{
				((ICollectionEvents)m_data).ItemAdded -= OnItemAdded;
				((ICollectionEvents)m_data).ItemRemoved -= OnItemRemoved;
				((ICollectionEvents)m_data).Cleared -= OnItemsCleared;
			}
			// Old state is torn down before the new value is stored, so pending background jobs
			// for old items cannot land in the new data.
			m_metadataRequestProcess.ClearPendingJobs();
			m_selection.Clear();
			m_layout.Clear();
			m_metaData.Clear();

			m_data = value;
			// Counted by enumeration because IEnumerable offers no count; the ItemCount setter
			// also updates the select-all command.
			ItemCount = 0;
			if (value != null)
				foreach (var item in value) ItemCount++;

			// prepare cells + events
			if (m_data is ICollectionEvents)
			{
				((ICollectionEvents)m_data).ItemAdded += OnItemAdded;
				((ICollectionEvents)m_data).ItemRemoved += OnItemRemoved;
				((ICollectionEvents)m_data).Cleared += OnItemsCleared;
			}

			// create cells
			if (m_data != null)
			{
				// Enumerated a second time to create cells; the source must therefore be
				// re-enumerable and yield the same items both times.
				foreach (var item in m_data)
					m_layout.AddItem(item);
			}

			m_layout.Control.ResumeLayout(true);
			this.ResumeLayout(true);
		}

		/// <summary>
		/// Gets or sets a <see cref="MetadataRequestProcessor">MetadataRequestProcessor</see> that is used to request metadata asynchronously.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public MetadataRequestProcessor MetadataRequestProcessor
		{
			get { return m_metadataRequestProcess; }
			set { m_metadataRequestProcess = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="MetadataLoader">MetadataLoader</see> that is used to request metadata asynchronously.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public MetadataLoader MetadataLoader
		{
			get { return m_metadataLoader; }
			set { m_metadataLoader = value; }
		}

		/// <summary>
		/// Gets or sets the current <see cref="ICellProvider">ICellProvider</see>.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public ICellProvider CellProvider
		{
			get { return m_cellProvider; }
			set
			{
				// Ignored unless the current layout builds its cells from a provider; a null
				// provider is never stored.
				if (value != m_cellProvider && value != null && m_layout.UsesCellProvider)
				{
					SuspendLayout();

					// clear old cells
					m_metadataRequestProcess.ClearPendingJobs();
					m_selection.Clear();
					m_layout.Clear();

					// set new cell provider
					m_cellProvider = value;
					// Cells for every existing item are rebuilt so each is created by the new
					// provider.
					if (m_data != null)
					{
						foreach (var item in m_data)
							m_layout.AddItem(item);
					}

					// The metadata dictionary is kept here, so loaded metadata is reused by the
					// new cells.
					ResumeLayout(false);
				}
			}
		}

		/// <summary>
		/// Gets or sets the current <see cref="IGalleryLayout">IGalleryLayout</see>.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public IGalleryLayout GalleryLayout
		{
			get { return m_layout; }
			set
			{
				if (m_layout == value) return;

				Jaltevio.System.PropertyChangeEventsHelper.Assign<IGalleryLayout>(this, "GalleryLayout", "SetGalleryLayout", value, m_propertyChanging, m_propertyChanged);
			}
		}

		/// <summary>
		/// This method allows the <see cref="IGalleryLayout"/> to route keyboard handling to the gallery view.
		/// </summary>
		internal void FireKeyDown(KeyEventArgs e)
		{
			OnKeyDown(e);
		}

		private void SetGalleryLayout(IGalleryLayout value)
		{
			// The old layout is detached and emptied first; its selection subscriptions stay in
			// place.
			if (m_layout != null)
			{
				Controls.Remove(m_layout.Control);
				m_layout.Clear();
			}

			// Jobs queued by the old layout's cells are dropped so their callbacks do not write
			// into the replaced layout.
			m_metadataRequestProcess.ClearPendingJobs();
			m_layout = value;
			this.SuspendLayout();
			Controls.Add(m_layout.Control);
			m_layout.Control.Dock = DockStyle.Fill;

			if (m_data != null)
			{
				foreach (var item in m_data)
					m_layout.AddItem(item);
			}
			this.ResumeLayout();
		}
		#endregion

		#region Metadata management

		/// <summary>
		/// Gets metadata for an item.
		/// </summary>
		public ImageMetadata GetMetaData(object item)
		{
			// Returns null for items without loaded metadata; callers treat null as nothing loaded
			// yet.
			if (m_metaData.ContainsKey(item))
				return m_metaData[item];
			else
				return null;
		}

		/// <summary>
		/// Merges metadata with existing metadata.
		/// </summary>
		public void MergeMetaData(object item, ImageMetadata metadata)
		{
			// Existing entries are merged in place so properties loaded by earlier requests are
			// kept.
			if (m_metaData.ContainsKey(item))
				m_metaData[item].Merge(metadata);
			else 
				m_metaData.Add(item, metadata);
		}
		#endregion

		/// <summary>
		/// Forwards events from cells to stakeholders on the gallery.
		/// </summary>
		public void OnItemMouseDown(object item, MouseEventArgs e)
		{
			if (m_itemMouseDown != null) m_itemMouseDown.Invoke(item, e);
		}

		/// <summary>
		/// Forwards events from cells to stakeholders on the gallery.
		/// </summary>
		public void OnItemClick(object item, EventArgs e)
		{
			if (m_itemClick != null) m_itemClick.Invoke(item, e);
		}

		/// <summary>
		/// Forwards events from cells to stakeholders on the gallery.
		/// </summary>
		public void OnItemDoubleClick(object item, EventArgs e)
		{
			if (m_itemDoubleClick != null) m_itemDoubleClick.Invoke(item, e);
		}

		/// <summary>
		/// Gets or sets the value that controls whether multiple items can be selected in the gallery.
		/// </summary>
		public bool MultiSelect
		{
			get { return m_multiSelect; }
			set {
				Jaltevio.System.PropertyChangeEventsHelper.Assign<bool>(this, "MultiSelect", "m_multiSelect", value, m_propertyChanging, m_propertyChanged);
			}
		}

		/// <summary>
		/// Gets the gallery items that are currently selected.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public Jaltevio.System.ObjectCollection Selection
		{
			get { return m_selection; }
		}

		/// <summary>
		/// Called when a key is pressed.
		/// Required for correct operation of keyboard shortcuts.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			// Ctrl+A only selects everything when multiple selection is allowed.
			if (m_multiSelect && e.KeyData == (Keys.A | Keys.Control))
			{
				m_commands.SelectAll.Execute();
			}
		}

		/// <summary>
		/// Removes an item from the pending jobs, the selection, the layout and the metadata.
		/// </summary>
		private void RemoveItem(object item)
		{
			// Pending jobs are removed first so no load callback can re-add metadata for the
			// removed item.
			m_metadataRequestProcess.RemovePendingJobs(item);
			if (m_selection.Contains(item)) m_selection.Remove(item);
			m_layout.RemoveItem(item);
			if (m_metaData.ContainsKey(item)) m_metaData.Remove(item);
		}

		#region Event handlers for collection events

		private void OnItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			// Collection events may arrive on any thread; the work is marshalled to the UI thread
			// before touching controls.
			this.UIThread(delegate { TSOnItemAdded(sender, e); });
		}

		private void TSOnItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			// The index is cast from the event args; negative or out-of-range values are appended
			// by the layouts shown.
			m_layout.InsertItem((int)e.Index, e.Item);
			ItemCount++;
		}

		private void OnItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			this.UIThread(delegate { TSOnItemRemoved(sender, e); });
		}

		private void TSOnItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			RemoveItem(e.Item);
			// Decremented after removal so select-all is disabled once the last item is gone.
			ItemCount--;
		}

		private void OnItemsCleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			this.UIThread(delegate { TSOnItemsCleared(sender, e); });
		}

		private void TSOnItemsCleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			m_metadataRequestProcess.ClearPendingJobs();
			m_selection.Clear();
			m_layout.Clear();
			m_metaData.Clear();
			ItemCount = 0;
		}
		#endregion

		#region Optional commands

		public class CommandCollection : Commands.CommandCollection
		{
			public Command SelectAll
			{
				get { return m_selectAll; }
			}
			private Command m_selectAll = new Command(
				new System.LIString("Command.GalleryView.SelectAll"),
				new InputEvent("Menu.Application.Edit.Select All"));

			public CommandCollection()
			{
				Add(m_selectAll);
			}
		}

		private CommandCollection m_commands = new CommandCollection();
		public CommandCollection Commands
		{
			get { return m_commands; }
		}

		Jaltevio.Commands.ICommandCollection Jaltevio.Commands.ICommandContainer.Commands
		{
			get { return m_commands; }
		}

		private void OnSelectAllExecuting(object sender, IExecutionEventArgs e)
		{
			// Assumes Data is set; each item is added to the selection, which the layout mirrors
			// through its selection events.
			foreach (var cl in m_data)
			{
				m_selection.Add(cl);
			}
		}

		private void OnFocusWatcherFocusChanged(object sender, EventArgs e)
		{
			// Enabled only when focus lies inside this control and there is at least one item.
			m_commands.SelectAll.Enabled = HasFocus && ItemCount > 0;
		}

		private bool HasFocus
		{
			get
			{
				// Walks from the focused control up through its parents, so focus on any child of
				// the gallery counts.
				for (var c = FocusWatcher.FocusControl; c != null; c = c.Parent)
				{
					if (c == this) return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Every count change re-evaluates select-all, from the count together with the focus
		/// check.
		/// </summary>
		private int ItemCount { get { return m_itemCount; } set { m_itemCount = value; m_commands.SelectAll.Enabled = HasFocus && m_itemCount > 0; } }
		#endregion
	}
}
