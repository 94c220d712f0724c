namespace Aphelion4.Activities
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.Windows.Forms;

	using Jaltevio;
	using Jaltevio.Windows;
	using Jaltevio.Commands;
	using Jaltevio.Images;
	using Jaltevio.Images.MultiImageView;
	using Jaltevio.Charts;
	using Jaltevio.ObjectSets;
	using Jaltevio.System;
	using Jaltevio.System.Collections;

	//--------------------------------------------------------------------------
	/**
	*	Represents one of the primary screens in Aphelion.
	**/
	//--------------------------------------------------------------------------
	public class Activity : IPropertyChangeEvents
	{
		//--------------------------------------------------------------------------
		/**
		*	Initializes a new instance of the Activity class.
		**/
		//--------------------------------------------------------------------------
		public Activity( LIString name, Image image, ActivityPrivilegeLevelEnum administratorOnly, bool enabled )
		{
			// Fields are assigned before any subscription below, so a handler raised during
			// construction already sees the name, privilege level and enabled state.
			m_name = name;
			m_image = image;
			m_privilegeLevel = administratorOnly;
			m_enabled = enabled;

			// Subscriptions to the main form, the project and its collections are made once here
			// and never removed in this class, so every activity keeps receiving these events for
			// as long as those sources live.
			Application.MainForm.PropertyChanged += OnMainFormPropertyChanged;
			Application.MainForm.ActiveContentChanged += OnDockPanelActiveContentChanged;

			Application.Project.PropertyChanged += OnProjectPropertyChanged;

			(Application.Project.Images as ICollectionEvents).ItemAdded += OnImagesChanged;
			(Application.Project.Images as ICollectionEvents).ItemRemoved += OnImagesChanged;
			(Application.Project.Images as ICollectionEvents).ItemChanged += OnImagesChanged;
			(Application.Project.Images as ICollectionEvents).Clearing += OnProjectImagesClearing_ed;
			(Application.Project.Images as ICollectionEvents).Cleared += OnProjectImagesClearing_ed;

			(Application.Project.ObjectSets as ICollectionEvents).ItemAdded += OnObjectSetsChanged;
			(Application.Project.ObjectSets as ICollectionEvents).ItemRemoved += OnObjectSetsChanged;
			(Application.Project.ObjectSets as ICollectionEvents).ItemChanged += OnObjectSetsChanged;
		}

#region IPropertyChangeEvents members

		#region Fields
		
		/**
		*	Indicates the property is about to change value.
		**/
		protected WeakMulticastDelegate			m_propertyChanging;

		/**
		*	Indicates the property has just changed value.
		**/
		protected WeakMulticastDelegate			m_propertyChanged;

		#endregion

		#region Events members

		/**
		*	Signals that a property is about to change value.
		**/
		public virtual event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// The weak delegate list is created lazily on the first subscriber; until then
				// firing helpers receive null for it.
				if ( m_propertyChanging == null )
					m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add( value );
			}
			remove
			{
				// Removing before anything was ever added is ignored rather than creating the
				// list.
				if ( m_propertyChanging != null )
					m_propertyChanging.Remove( value );
			}
		}
		
		/**
		*	Signals that a property has just changed value.
		**/
		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if ( m_propertyChanged == null )
					m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add( value );
			}
			remove
			{
				if ( m_propertyChanged != null )
					m_propertyChanged.Remove( value );
			}
		}

		#endregion
		
#endregion
		
		#region Name
		
		private LIString	m_name;

		/**
		*	Gets the name of the activity.
		**/
		public virtual LIString Name
		{
			get { return m_name; }
			set
			{
				m_name = value;
			}
		}
		
		#endregion
		
		#region Image
		
		private Image	m_image;

		public Image Image
		{
			get { return m_image; }
		}
		
		#endregion
		
		#region PrivilegeLevel

		private ActivityPrivilegeLevelEnum	m_privilegeLevel;
		
		public ActivityPrivilegeLevelEnum PrivilegeLevel
		{
			get { return m_privilegeLevel; }
			set
			{
				PropertyChangeEventsHelper.Assign( this, @"PrivilegeLevel", @"m_privilegeLevel", value, m_propertyChanging, m_propertyChanged );
			}
		}
		
		#endregion

		#region Active
		
		protected bool m_active = false;
		private Item m_currentMultiImageViewItem = null;
		private ICollectionEvents m_currentMultiImageViewItemData = null;

		public virtual bool Active
		{
			get { return m_active; }
			set
			{
				// never change
				if ( value == m_active )
					return;

				// construct
				bool previousValue = m_active;

				// firing previous
				PropertyChangeEventsHelper.FirePropertyChanging( m_propertyChanging, this, @"Active", previousValue, value );

				// changing
				m_active = value;
				// Activation picks up whatever image view item the main form currently shows;
				// deactivation drops it, which unhooks its events and notifies subclasses with a
				// null new item.
				if ( m_active )
					CurrentMultiImageViewItem = Application.MainForm.CurrentMultiImageViewItem;
				else
					CurrentMultiImageViewItem = null;

				// changed
				PropertyChangeEventsHelper.FirePropertyChanged( m_propertyChanged, this, @"Active", previousValue );
			}
		}

		#endregion
		
		#region Enabled
		
		private bool	m_enabled = true;

		public bool Enabled
		{
			get { return m_enabled; }
			set
			{
				PropertyChangeEventsHelper.Assign( this, @"Enabled", @"m_enabled", value, m_propertyChanging, m_propertyChanged );
			}
		}
		
		#endregion

		#region Visible
		
		private bool	m_visible = true;

		public bool Visible
		{
			get { return m_visible; }
			set
			{
				PropertyChangeEventsHelper.Assign( this, typeof( Activity ), @"Visible", @"m_visible", value, m_propertyChanging, m_propertyChanged );
			}
		}

		#endregion

		#region Contextual views stuff
		
		/**
		*	Gets a container for locating the top-right views associated with this Activity.
		*	The view that is displayed and their order is the same as the the order controls are added.
		**/
		public virtual ControlCollection TopRightContextualViews
		{
			get
			{
				return null;
			}
		}
		
		/**
		*	Gets a container for locating the bottom-right views associated with this Activity.
		*	The view that is displayed and their order is the same as the the order controls are added.
		**/
		public virtual ControlCollection BottomRightContextualViews
		{
			get
			{
				return null;
			}
		}
		
		/**
		*	Gets a container for locating the views associated with this Activity.
		*	The view that is displayed and their order is the same as the the order controls are added.
		**/
		public virtual ControlCollection BottomContextualViews
		{
			get
			{
				return null;
			}
		}
		
		/**
		*	Gets the default view to show when the bottom panel is collapsed.
		**/
		public virtual ChartView DefaultChartView
		{
			get { return null; }
		}
		
		#endregion
		
		#region Toolbars
		
		private ToolbarCollection m_toolbars = new ToolbarCollection();

		/**
		*	Gets the collection of toolbars associated with this activity.
		**/
		public ToolbarCollection Toolbars{ get { return m_toolbars; } }
		
		#endregion
		
		#region Command containers

		private CommandContainerCollection m_commandContainers = new CommandContainerCollection();

		/**
		*	Gets the collection of command containers for this activity.
		**/
		public CommandContainerCollection CommandContainers{ get { return m_commandContainers; } }
		
		#endregion
		
		#region IsAllowed(..)

		/**
		*	Indicates if the current privilege level is allowed for this activity.
		**/
		public bool IsAllowed( bool administratorMode )
		{
			// The privilege level is a bit set, so one activity can be allowed for both
			// administrators and users; a level with neither bit is never allowed.
			if ( administratorMode && ( ( m_privilegeLevel & ActivityPrivilegeLevelEnum.aplAdministrator) != 0 ) )
				return true;
			if ( !administratorMode && ( ( m_privilegeLevel & ActivityPrivilegeLevelEnum.aplUser) != 0 ) )
				return true;
			return false;
		}

		#endregion

		#region Event handlers

		/**
		*	Project images are being cleared or have been cleared.
		**/
		private void OnProjectImagesClearing_ed( object sender, ICollectionEventArgs e )
		{
			// event must be active
			if ( !m_active )
				return;

			// be sure the multi image is cleared or not
			if ( e.EventType == CollectionEventTypeEnum.Clearing )
				CurrentMultiImageViewItem = null;
			else if ( e.EventType == CollectionEventTypeEnum.Cleared )
				CurrentMultiImageViewItem = Application.MainForm.CurrentMultiImageViewItem;
		}

		/**
		*	Application active content is changing.
		**/
		private void OnDockPanelActiveContentChanged( object sender, EventArgs e )
		{
			// only when active
			if ( !Active )
				return;

			// dig the first control only
			if ( Application.MainForm.DockPanel.ActiveContent is Control )
			{
				// Only the first child of the active dock content is forwarded, and content with
				// no children or that is not a Control produces no notification.
				Control control = (Control)Application.MainForm.DockPanel.ActiveContent;
				if ( control.Controls.Count > 0 )
					OnMainFormActiveContentChanged( control.Controls[0] );
			}
		}

		/**
		*	Notify the class by passing the active control.
		**/
		protected virtual void OnMainFormActiveContentChanged( Control control )
		{
		}

		public virtual Icon Icon
		{
			get { return null; }
		}

		/**
		*	Application notifies by sending property changed.
		**/
		protected virtual void OnMainFormPropertyChanged( object sender, IPropertyChangedEventArgs e )
		{
			// only when active
			if ( !Active )
				return;

			// process based on property
			if ( e.PropertyName == @"CurrentMultiImageViewItem" )
				this.CurrentMultiImageViewItem = Application.MainForm.CurrentMultiImageViewItem;
		}

		/// <summary>
		/// Every assignment, even of the same item, unhooks the old item, hooks the new one and
		/// raises OnCurrentMultiImageViewItemChanged, so subclasses must tolerate repeated calls
		/// with equal items.
		/// </summary>
		private Item CurrentMultiImageViewItem
		{
			get { return m_currentMultiImageViewItem; }
			set
			{
				// event -> changing
				Item previousItem = m_currentMultiImageViewItem;

				// cleanup
				if ( m_currentMultiImageViewItem != null )
				{
					// Handlers are removed from the old item before the field changes, so no event
					// from a replaced item reaches this activity.
					m_currentMultiImageViewItem.PropertyChanged -= OnCurrentMultiImageViewItemPropertyChanged;
					m_currentMultiImageViewItem.Closed -= OnCurrentMultiImageViewClosed;

					// preconditions
					this.HandleEvents( previousItem, false );
				}

				// assign
				m_currentMultiImageViewItem = value;

				// setup
				if ( m_currentMultiImageViewItem != null )
				{
					m_currentMultiImageViewItem.PropertyChanged += OnCurrentMultiImageViewItemPropertyChanged;
					m_currentMultiImageViewItem.Closed += OnCurrentMultiImageViewClosed;

					// postcondictions
					this.HandleEvents( m_currentMultiImageViewItem, true );
				}

				// event -> changed
				this.OnCurrentMultiImageViewItemChanged( previousItem, m_currentMultiImageViewItem );
			}
		}

		private void OnCurrentMultiImageViewClosed( object sender, EventArgs e )
		{
			// Closing the view only notifies subclasses; the field and the event subscriptions on
			// the closed item stay until the next assignment.
			OnCurrentMultiImageViewItemChanged( m_currentMultiImageViewItem, null );
		}

		protected virtual void OnCurrentMultiImageViewItemChanged( Item previousItem, Item newItem )
		{
		}

		protected virtual void OnCurrentMultiImageViewItemDataChange( object sender, ICollectionEventArgs e )
		{
			// All eight data collection events are routed here, but only an added item is acted
			// on.
			if ( e.EventType != CollectionEventTypeEnum.ItemAdded )
				return;

			// When the newly added item is the first entry of the view data, subclasses get a
			// detach (new item null) followed by an attach of the same item, so they rebuild as if
			// the view had just been selected.
			if ( ( m_currentMultiImageViewItem != null )
				&& ( m_currentMultiImageViewItem.ImageViewWindow.Data.Count > 0 )
				&& ( m_currentMultiImageViewItem.ImageViewWindow.Data[0] == e.Item ) )
			{
				this.OnCurrentMultiImageViewItemChanged( m_currentMultiImageViewItem, null );
				this.OnCurrentMultiImageViewItemChanged( null, m_currentMultiImageViewItem );
			}
		}

		/**
		*	Application notifies by sending property changed.
		**/
		protected virtual void OnProjectPropertyChanged( object sender, IPropertyChangedEventArgs e )
		{
			// only when active
			if ( !Active )
				return;

			// process based on property
			switch ( e.PropertyName )
			{
			case @"CurrentAutomaticObjectSet":
				// The automatic set passes the event data as the new value, while the other cases
				// read the current value from the project.
				this.OnCurrentAutomaticObjectSetChanged( e.PreviousValue as IObjectSet, e.Data as IObjectSet );
				break;

			case @"CurrentInteractiveObjectSet":
				this.OnCurrentInteractiveObjectSetChanged( e.PreviousValue as IObjectSet, Application.Project.CurrentInteractiveObjectSet );
				break;

			case @"ObjectsGlobalObjectSet":
				this.OnObjectsGlobalObjectSetChanged( e.PreviousValue as IObjectSet, Application.Project.ObjectsGlobalObjectSet );
				break;

			case @"InteractiveGlobalObjectSet":
				this.OnInteractiveGlobalObjectSetChanged( e.PreviousValue as IObjectSet, Application.Project.InteractiveGlobalObjectSet );
				break;
			}
		}

		/**
		*	Image collection changed.
		**/
		protected virtual void OnImagesChanged( object sender, ICollectionEventArgs e )
		{
		}

		/**
		*	Object sets changed.
		**/
		protected virtual void OnObjectSetsChanged( object sender, ICollectionEventArgs e )
		{
		}

		/**
		*	Automatic object set changed.
		**/
		protected virtual void OnCurrentAutomaticObjectSetChanged( IObjectSet previousObjectSet, IObjectSet newObjectSet )
		{
		}

		/**
		*	Interactive object set changed.
		**/
		protected virtual void OnCurrentInteractiveObjectSetChanged( IObjectSet previousObjectSet, IObjectSet newObjectSet )
		{
		}

		/**
		*	Objects global object set changed.
		**/
		protected virtual void OnObjectsGlobalObjectSetChanged( IObjectSet previousObjectSet, IObjectSet newObjectSet )
		{
		}

		/**
		*	Interactive global object set changed.
		**/
		protected virtual void OnInteractiveGlobalObjectSetChanged( IObjectSet previousObjectSet, IObjectSet newObjectSet )
		{
		}
		
		/// <summary>
		/// A replaced image view window is reported with the same item as previous and new.
		/// </summary>
		private void OnCurrentMultiImageViewItemPropertyChanged( object sender, IPropertyChangedEventArgs e )
		{
			// process based upon value
			if ( e.PropertyName == @"ImageViewWindow" )
			{
				this.HandleEvents( m_currentMultiImageViewItem, false );
				this.HandleEvents( m_currentMultiImageViewItem, true );
				this.OnCurrentMultiImageViewItemChanged( m_currentMultiImageViewItem, m_currentMultiImageViewItem );
			}
		}

		/// <summary>
		/// Nothing is done for a null item; hooking touches item.ImageViewWindow.Data, and
		/// unhooking uses the data collection recorded when it was hooked.
		/// </summary>
		private void HandleEvents( Item item, bool handle )
		{
			// preconditions
			if ( item == null )
				return;

			// event management
			if ( !handle )
			{
				m_currentMultiImageViewItemData.ItemAdding			-= OnCurrentMultiImageViewItemDataChange;	
				m_currentMultiImageViewItemData.ItemRemoving			-= OnCurrentMultiImageViewItemDataChange;	
				m_currentMultiImageViewItemData.ItemChanging			-= OnCurrentMultiImageViewItemDataChange;	
				m_currentMultiImageViewItemData.Clearing				-= OnCurrentMultiImageViewItemDataChange;	

				m_currentMultiImageViewItemData.ItemAdded				-= OnCurrentMultiImageViewItemDataChange;	
				m_currentMultiImageViewItemData.ItemRemoved			-= OnCurrentMultiImageViewItemDataChange;	
				m_currentMultiImageViewItemData.ItemChanged			-= OnCurrentMultiImageViewItemDataChange;	
				m_currentMultiImageViewItemData.Cleared				-= OnCurrentMultiImageViewItemDataChange;	
				m_currentMultiImageViewItemData = null;
				// Unhooking returns here so the subscribing code below runs only when handle is
				// true.
				return;
			}

			m_currentMultiImageViewItemData = item.ImageViewWindow.Data as ICollectionEvents;
			(item.ImageViewWindow.Data as ICollectionEvents).ItemAdding			+= OnCurrentMultiImageViewItemDataChange;	
			(item.ImageViewWindow.Data as ICollectionEvents).ItemRemoving			+= OnCurrentMultiImageViewItemDataChange;	
			(item.ImageViewWindow.Data as ICollectionEvents).ItemChanging			+= OnCurrentMultiImageViewItemDataChange;	
			(item.ImageViewWindow.Data as ICollectionEvents).Clearing				+= OnCurrentMultiImageViewItemDataChange;	

			(item.ImageViewWindow.Data as ICollectionEvents).ItemAdded				+= OnCurrentMultiImageViewItemDataChange;	
			(item.ImageViewWindow.Data as ICollectionEvents).ItemRemoved			+= OnCurrentMultiImageViewItemDataChange;	
			(item.ImageViewWindow.Data as ICollectionEvents).ItemChanged			+= OnCurrentMultiImageViewItemDataChange;	
			(item.ImageViewWindow.Data as ICollectionEvents).Cleared				+= OnCurrentMultiImageViewItemDataChange;	
		}

		#endregion
	}
}
