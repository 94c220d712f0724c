/*
 * Base type for an activity: it holds a name, image, privilege flags, toolbars and command
 * containers, and raises property-change events through weak multicast delegates. The constructor
 * subscribes to events from the main form, its dock panel, the project and the project's image and
 * object-set collections. The main-form, dock-panel, project and image-clearing handlers do
 * nothing unless the activity is active. Setting Active to true attaches the activity to the main
 * form's current multi-image-view pane, and setting it to false detaches it. While a pane is
 * attached, changes to it, to its window or to its window's data reach subclasses through the
 * virtual OnCurrentMultiImageViewItemChanged hook.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Commands;
using Jaltevio.Images;
using static Jaltevio.Images.MultiImageView;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Windows;
using Image = System.Drawing.Image;

namespace Aphelion4.Activities
{
	public class Activity : IPropertyChangeEvents
	{
		private bool m_active = false;
		private bool m_enabled = true;
		private bool m_visible = true;
		private LIString m_name;
		private Image m_image;
		/// <summary>
		/// Treated as a bit set by IsAllowed, so one value can allow user mode, administrator mode
		/// or both.
		/// </summary>
		private ActivityPrivilegeLevelEnum m_privilegeLevel;
		private ToolbarCollection m_toolbars = new ToolbarCollection();
		private CommandContainerCollection m_commandContainers = new CommandContainerCollection();
		/// <summary>
		/// The pane whose events are subscribed; it is set to null when the activity is
		/// deactivated.
		/// </summary>
		private Item m_currentMultiImageViewItem = null;
		/// <summary>
		/// The data collection that HandleEvents last subscribed to, so unsubscribing reaches that
		/// same collection even after the pane's ImageViewWindow has been replaced.
		/// </summary>
		private ICollectionEvents m_handledData = null;

		/// <summary>
		/// Despite its name, administratorOnly is stored as the full privilege level and may hold
		/// user and administrator flags.
		/// </summary>
		public Activity(LIString name, Image image, ActivityPrivilegeLevelEnum administratorOnly, bool enabled)
		{
			m_name = name;
			m_image = image;
			m_privilegeLevel = administratorOnly;
			m_enabled = enabled;

			// These subscriptions are made for every instance, active or not, so
			// Application.MainForm and Application.Project must already exist when an activity is
			// constructed.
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

		#region IPropertyChangeEvents

		/// <summary>
		/// Both delegates stay null until a handler is first added, and the Assign and Fire helpers
		/// receive them as they are.
		/// </summary>
		protected WeakMulticastDelegate m_propertyChanging;
		protected WeakMulticastDelegate m_propertyChanged;

		/// <summary>
		/// Event raised when a property is about to change.
		/// </summary>
		public virtual event PropertyChangingEventHandler PropertyChanging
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

		/// <summary>
		/// Event raised when a property has changed its value.
		/// </summary>
		public virtual event PropertyChangedEventHandler PropertyChanged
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

		#endregion

		#region Properties

		public virtual LIString Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public Image Image
		{
			get { return m_image; }
		}

		/// <summary>
		/// The nominal privilege level of this activity, i.e. whether standard user or administrator of that user detaills are allowed to access this level.
		/// </summary>
		public ActivityPrivilegeLevelEnum PrivilegeLevel
		{
			get { return m_privilegeLevel; }
			set { PropertyChangeEventsHelper.Assign(this, "PrivilegeLevel", "m_privilegeLevel", value, m_propertyChanging, m_propertyChanged); }
		}

		public virtual bool Active
		{
			get { return m_active; }
			set
			{
				// Returns when the value is unchanged, so no events are raised and the pane is not
				// subscribed a second time.
				if (value == m_active) return;
				Boolean oldValue = m_active;
				PropertyChangeEventsHelper.FirePropertyChanging(m_propertyChanging, this, "Active", oldValue, value);
				m_active = value;
				// m_active is already updated here, so subclass hooks run by the pane setter see
				// the new state, and they run after PropertyChanging and before PropertyChanged.
				if (m_active) CurrentMultiImageViewItem = Application.MainForm.CurrentMultiImageViewItem; else CurrentMultiImageViewItem = null;
				PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "Active", oldValue);
			}
		}

		public bool Enabled
		{
			get { return m_enabled; }
			set { PropertyChangeEventsHelper.Assign(this, "Enabled", "m_enabled", value, m_propertyChanging, m_propertyChanged); }
		}

		public bool Visible
		{
			get { return m_visible; }
			set { PropertyChangeEventsHelper.Assign(this, typeof(Activity), "Visible", "m_visible", value, m_propertyChanging, m_propertyChanged); }
		}

		/// <summary>
		/// A null result means the activity adds no views to this area; subclasses override it to
		/// supply their own.
		/// </summary>
		public virtual ControlCollection TopRightContextualViews
		{
			get { return null; }
		}

		public virtual ControlCollection BottomRightContextualViews
		{
			get { return null; }
		}

		public virtual ControlCollection BottomContextualViews
		{
			get { return null; }
		}

		public virtual Jaltevio.Charts.ChartView DefaultChartView
		{
			get { return null; }
		}

		public ToolbarCollection Toolbars
		{
			get { return m_toolbars; }
		}

		public CommandContainerCollection CommandContainers
		{
			get { return m_commandContainers; }
		}

		/// <summary>
		/// Example: with only aplAdministrator set, IsAllowed(true) returns true and
		/// IsAllowed(false) returns false; with both flags set, either mode is allowed.
		/// </summary>
		public bool IsAllowed(bool administratorMode)
		{
			if (administratorMode && (m_privilegeLevel & ActivityPrivilegeLevelEnum.aplAdministrator) != 0)
				return true;
			else if (!administratorMode && (m_privilegeLevel & ActivityPrivilegeLevelEnum.aplUser) != 0)
				return true;
			else
				return false;
		}
		
		
		#endregion

        /// <summary>
        /// Method called when the main window's content changes.
        /// </summary>
        protected virtual void OnMainFormActiveContentChanged(Control control)
		{
		}

		private void OnDockPanelActiveContentChanged(object sender, EventArgs e)
		{
			if (!this.Active)
				return;

			// Content that is not a Control, or that has no child controls, is ignored; otherwise
			// only its first child is passed on.
			if(Application.MainForm.DockPanel.ActiveContent is Control)
			{
				Control c = (Control)Application.MainForm.DockPanel.ActiveContent;

				if (c.Controls.Count > 0)
					OnMainFormActiveContentChanged(c.Controls[0]);
			}
		}        

        /// <summary>
        /// Gets the icon of the activity to show in the Home Page.
        /// </summary>
        public virtual Icon Icon
        {
            get
            {
                return null;
            }
        }

		protected virtual void OnMainFormPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (!Active)
				return;
			
			switch (e.PropertyName)
			{
				case "CurrentMultiImageViewItem":
					{
						// Following the main form's current pane through this setter moves all
						// subscriptions to the new pane.
						this.CurrentMultiImageViewItem = Application.MainForm.CurrentMultiImageViewItem;
						break;
					}
			}
		}

        /// <summary>
        /// When there is a currentMultiImageViewItem pane selected then we listen to the item's property changes and for some cases we notify the activity to have the
        /// chance to update itself.
        /// </summary>
        private Item CurrentMultiImageViewItem
        {
            get
            {
                return m_currentMultiImageViewItem;
            }
            // The steps run in order: detach from the old pane and its data, store the new pane,
            // attach to it, then call the hook with old and new. Passing the same pane again
            // resubscribes and still calls the hook, and null on either side is skipped.
            set
            {
                Item oldItem = m_currentMultiImageViewItem;
                if (m_currentMultiImageViewItem != null)
                {
                    m_currentMultiImageViewItem.PropertyChanged -= OnCurrentMultiImageViewItemPropertyChanged;
                    m_currentMultiImageViewItem.Closed -= OnCurrentMultiImageViewClosed;
                    HandleEvents(oldItem, false);
                }

                m_currentMultiImageViewItem = value;


                if (m_currentMultiImageViewItem != null)
                {
                    m_currentMultiImageViewItem.PropertyChanged += OnCurrentMultiImageViewItemPropertyChanged;
                    m_currentMultiImageViewItem.Closed += OnCurrentMultiImageViewClosed;
                    HandleEvents(m_currentMultiImageViewItem, true);
                }

                OnCurrentMultiImageViewItemChanged(oldItem, m_currentMultiImageViewItem);
            }
        }

        /// <summary>
        /// Only the hook is told that the pane is gone; the field and its subscriptions stay until
        /// the setter runs again.
        /// </summary>
        private void OnCurrentMultiImageViewClosed(object sender, EventArgs e)
        {
            OnCurrentMultiImageViewItemChanged(m_currentMultiImageViewItem, null);
        }

        /// <summary>
        /// Method called when the current MultiImageViewItem (the current pane) is changed.
        /// </summary>
        /// <param name="previousItem">The previous pane.</param>
        /// <param name="newItem">The new pane.</param>
        protected virtual void OnCurrentMultiImageViewItemChanged(Item previousItem, Item newItem)
        {
        }

        protected virtual void OnCurrentMultiImageViewItemDataChange(object sender, ICollectionEventArgs e)
        {
            // Every data event arrives here, but only an ItemChanging event on the window's first
            // data element acts. It calls the hook with (pane, null) and then (null, pane), so a
            // subclass tears down and rebuilds as it would for a pane switch.
            if(e.EventType == CollectionEventTypeEnum.cetItemChanging && m_currentMultiImageViewItem != null && m_currentMultiImageViewItem.ImageViewWindow.Data.Count > 0 && m_currentMultiImageViewItem.ImageViewWindow.Data[0] == e.Item)
            {
                this.OnCurrentMultiImageViewItemChanged(m_currentMultiImageViewItem, null);
                this.OnCurrentMultiImageViewItemChanged(null, m_currentMultiImageViewItem);
            }
        }

		protected virtual void OnProjectPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (!Active)
				return;

			switch (e.PropertyName)
			{
				case "CurrentAutomaticObjectSet":
                    {
						// The new automatic set is taken from the event data, while the other
						// cases read the current value from the project.
						OnCurrentAutomaticObjectSetChanged(e.PreviousValue as IObjectSet, e.Data as IObjectSet);
						break;
					}
				case "CurrentInteractiveObjectSet":
                    {
						OnCurrentInteractiveObjectSetChanged(e.PreviousValue as IObjectSet, Application.Project.CurrentInteractiveObjectSet);
						break;
					}
				case "ObjectsGlobalObjectSet":
                    {
						OnObjectsGlobalObjectSetChanged(e.PreviousValue as IObjectSet, Application.Project.ObjectsGlobalObjectSet);
						break;
					}
				case "InteractiveGlobalObjectSet":
                    {
						OnInteractiveGlobalObjectSetChanged(e.PreviousValue as IObjectSet, Application.Project.InteractiveGlobalObjectSet);
						break;
					}
			}
		}

		protected virtual void OnImagesChanged(object sender, ICollectionEventArgs e)
		{
		}

		protected virtual void OnObjectSetsChanged(object sender, ICollectionEventArgs e)
		{
		}

		protected virtual void OnCurrentAutomaticObjectSetChanged(IObjectSet previousObjectSet, IObjectSet newObjectSet)
		{
		}

		protected virtual void OnCurrentInteractiveObjectSetChanged(IObjectSet previousObjectSet, IObjectSet newObjectSet)
		{
		}

		protected virtual void OnObjectsGlobalObjectSetChanged(IObjectSet previousObjectSet, IObjectSet newObjectSet)
		{
		}

		protected virtual void OnInteractiveGlobalObjectSetChanged(IObjectSet previousObjectSet, IObjectSet newObjectSet)
		{
		}

		/// <summary>
		/// Runs only while a pane is attached, which the Active setter ties to the activity being
		/// active.
		/// </summary>
		private void OnCurrentMultiImageViewItemPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "ImageViewWindow":
					{
						// The unsubscribe goes through m_handledData, which still points at the
						// old window's data, and the subscribe then binds to the new window's
						// data.
						HandleEvents(m_currentMultiImageViewItem, false);
						HandleEvents(m_currentMultiImageViewItem, true);
						//To ensure to update theimage pane controls and make them to use the new window we reuse the notification of changing the pane
						OnCurrentMultiImageViewItemChanged(m_currentMultiImageViewItem, m_currentMultiImageViewItem);
						break;
					}
			}
		}

        /// <summary>
        /// With handle false it unsubscribes from m_handledData, or from the item's current data
        /// when nothing is stored, and clears the field. With handle true it records the data and
        /// subscribes all eight collection events to one handler. A null item does nothing.
        /// </summary>
        private void HandleEvents(Jaltevio.Images.MultiImageView.Item item, bool handle)
        {
            if (item == null)
                return;

            if (!handle)
            {
                ICollectionEvents data = m_handledData ?? (item.ImageViewWindow.Data as ICollectionEvents);
                m_handledData = null;
                data.ItemAdding -= OnCurrentMultiImageViewItemDataChange;
                data.ItemRemoving -= OnCurrentMultiImageViewItemDataChange;
                data.ItemChanging -= OnCurrentMultiImageViewItemDataChange;
                data.Clearing -= OnCurrentMultiImageViewItemDataChange;
                data.ItemAdded -= OnCurrentMultiImageViewItemDataChange;
                data.ItemRemoved -= OnCurrentMultiImageViewItemDataChange;
                data.ItemChanged -= OnCurrentMultiImageViewItemDataChange;
                data.Cleared -= OnCurrentMultiImageViewItemDataChange;
            }
            else
            {
                m_handledData = item.ImageViewWindow.Data as ICollectionEvents;
                (item.ImageViewWindow.Data as ICollectionEvents).ItemAdding += OnCurrentMultiImageViewItemDataChange;
                (item.ImageViewWindow.Data as ICollectionEvents).ItemRemoving += OnCurrentMultiImageViewItemDataChange;
                (item.ImageViewWindow.Data as ICollectionEvents).ItemChanging += OnCurrentMultiImageViewItemDataChange;
                (item.ImageViewWindow.Data as ICollectionEvents).Clearing += OnCurrentMultiImageViewItemDataChange;
                (item.ImageViewWindow.Data as ICollectionEvents).ItemAdded += OnCurrentMultiImageViewItemDataChange;
                (item.ImageViewWindow.Data as ICollectionEvents).ItemRemoved += OnCurrentMultiImageViewItemDataChange;
                (item.ImageViewWindow.Data as ICollectionEvents).ItemChanged += OnCurrentMultiImageViewItemDataChange;
                (item.ImageViewWindow.Data as ICollectionEvents).Cleared += OnCurrentMultiImageViewItemDataChange;
            }
        }

        /// <summary>
        /// Bound to both Clearing and Cleared: the pane is dropped before the images are cleared
        /// and picked up again from the main form afterwards.
        /// </summary>
        private void OnProjectImagesClearing_ed(object sender, ICollectionEventArgs e)
		{
            if (m_active)
			{
				if(e.EventType == CollectionEventTypeEnum.cetClearing)
				{
                    CurrentMultiImageViewItem = null;
				}
				else if(e.EventType == CollectionEventTypeEnum.cetCleared)
				{
                    CurrentMultiImageViewItem = Application.MainForm.CurrentMultiImageViewItem;
				}
			}
		}
	}
}
