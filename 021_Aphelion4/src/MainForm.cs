/*
 * Builds and runs the main window. The constructor reads and applies settings in stages, then
 * creates menus, toolbars, tools and the built-in activities, and wires project collection events.
 * OnLoad builds the docking layout, and OnShown loads the project and picks the first allowed
 * activity. The current multi-image-view item is the centre of shared state: setting it moves
 * command input, the context menu, the selection tool, the status bar and help to the new view,
 * and announces both the item and its window. Project image, object set and point cloud events go
 * through UIThread to TS-prefixed handlers that name, calibrate, display or detach objects, while
 * activity switches swap views, toolbars and commands in fixed dock panes.
 */
using Jaltevio;
using Jaltevio.Commands;
using Jaltevio.Drawing;
using Jaltevio.Drawing.ExtensionMethods;
using Jaltevio.Geometry;
using Jaltevio.IO;
using Jaltevio.Measurements;
using Jaltevio.Microscopy;
using Jaltevio.Microscopy.Servers;
using Jaltevio.ObjectSets;
using Jaltevio.QuickDialogs;
using Jaltevio.Services;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.Windows;
using Jaltevio.ZStacks;
using Aphelion4.Menus;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Aphelion4
{
	/// <summary>
	/// This is the application. You can use the global variable <see cref="Application"/> to access.
	/// all the components (images, views, commands, measurements, activities, etc.).
	/// </summary>
	public class MainForm : Form, Jaltevio.System.IPropertyChangeEvents, Jaltevio.System.ISuspendUpdate
	{
		/// <summary>
		/// Called once in the constructor with -1. The returned integer is tested as bit flags that
		/// decide which restriction text goes into the window title.
		/// </summary>
		[DllImport("Jaltevio.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _Dummy(int i);

		/// <summary>
		/// Fills the caller's StringBuilder with restriction text. The constructor gives it a
		/// capacity of 256 characters before the call.
		/// </summary>
		[DllImport("Jaltevio.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		private static extern void GetUsageRestrictionData1(StringBuilder str);

		/// <summary>
		/// Win32 SendMessage. It is used here only to send WM_SETREDRAW to the form's own handle
		/// from SuspendUpdate.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int SendMessage(IntPtr hwnd,Int32 wMsg, UInt32 wParam, UInt32 lParam);

		[DllImport("user32.dll")]
		private static extern IntPtr SetFocus(IntPtr hwnd);

		/// <summary>
		/// Win32 MessageBox, imported under another name so it doesn't clash with the WinForms
		/// MessageBox class. The constructor uses it for the imported-settings notice.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "MessageBox")]
		public static extern int RawMessageBox(IntPtr hWnd,  string text, string caption, int options);
		
		/// <summary>
		/// This event is raised before the property changes.
		/// </summary>
		public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			// The backing list is created on the first subscription, so m_propertyChanging stays
			// null until someone listens. The fire helpers receive the field as it is.
			add
			{
				if (m_propertyChanging == null)
					m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			// Removing a handler when nobody ever subscribed does nothing, because the list was
			// never created.
			remove
			{
				if (m_propertyChanging != null)
					m_propertyChanging.Remove(value);
			}
		}

		/// <summary>
		/// This event is raised after the property has changed.
		/// </summary>
		public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			// Uses the same lazy creation as PropertyChanging. Both CurrentMultiImageViewItem and
			// CurrentImageView notifications go through this list.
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

		/// <summary>
		/// Relayed from the DockPanel's own ActiveContentChanged by
		/// OnDockPanelActiveContentChanged. Subscribers to this event stay attached even when
		/// InitializeDockPanel replaces the DockPanel.
		/// </summary>
		internal event System.EventHandler ActiveContentChanged;

		/// <summary>
		/// Enables or disables the 'Suspend Update' mode.
		/// </summary>
		/// <remarks>
		/// With this property set to <b>true</b>, the redrawing of the component is disabled.
		/// This property is useful for applications changing the Windows.Form components at runtime.
		/// </remarks>
		public bool SuspendUpdate
		{
			get
			{
				return m_suspendUpdate;
			}
			// Setting the same value twice returns early, so WM_SETREDRAW is sent only on real
			// transitions and Refresh runs only once per resume.
			set
			{
				if (m_suspendUpdate == value)
					return;

				m_suspendUpdate = value;
				// WM_SETREDRAW with wParam 0 stops Windows repainting the form, and wParam 1 turns
				// painting back on. Refresh is needed after resuming because changes made while
				// painting was off were never drawn.
				if (m_suspendUpdate)
					SendMessage(Handle, WM_SETREDRAW, 0, 0);
				else
				{
					SendMessage(Handle, WM_SETREDRAW, 1, 0);
					this.Refresh();
				}
			}
		}

		/// <summary>
		/// InitializeDockPanel replaces this with a new instance each time it runs, so callers
		/// shouldn't keep a reference to it.
		/// </summary>
		public DockPanel DockPanel
		{
			get
			{
				return m_dockPanel;
			}
		}

		/// <summary>
		/// Gets/Sets the item of MultiImageView active.
		/// </summary>
		/// <example>
		/// <code>
		/// Application.MainForm.CurrentMultiImageViewItem = mImage;
		/// </code>
		/// </example>
		public Jaltevio.Images.MultiImageView.Item CurrentMultiImageViewItem
		{
			get
			{
				return m_currentMultiImageViewItem;
			}
			// The order of steps matters. The old item is detached, PropertyChanging is raised,
			// the field changes, the new item is attached, and only then are the PropertyChanged
			// events raised, so listeners see a fully wired new view.
			set
			{
				if (value == m_currentMultiImageViewItem)
					return;

				// Deactivating the outgoing item also unhooks its window-replacement listener and
				// takes the application command set out of its input map, so input commands reach
				// only the active view.
				if (m_currentMultiImageViewItem != null)
				{
					m_currentMultiImageViewItem.IsActive = false;
					m_currentMultiImageViewItem.PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnCurrentMultiImageViewItemPropertyChanged);
					if (m_currentMultiImageViewItem.ImageViewWindow is Jaltevio.Commands.IInputEventsSource)
						(m_currentMultiImageViewItem.ImageViewWindow as Jaltevio.Commands.IInputEventsSource).InputEventsMap.Remove(Application.Commands);
				}

				// Captured before the field is overwritten, because both old values are passed to
				// the PropertyChanged notifications at the end.
				Jaltevio.Images.MultiImageView.Item previousMultiImageViewItem = m_currentMultiImageViewItem;
				IWindow previousImageView = m_currentMultiImageViewItem == null ? null : m_currentMultiImageViewItem.ImageViewWindow;
				IWindow currentImageView = value == null ? null : value.ImageViewWindow;
				// Starts at 2 and becomes 3 only when the new window is a 3D image view. A null
				// value keeps 2, which selects the 2D help topic.
				int dimension = 2;

				// Only CurrentImageView gets a PropertyChanging notification.
				// CurrentMultiImageViewItem is announced only after the change.
				Jaltevio.System.PropertyChangeEventsHelper.FirePropertyChanging(m_propertyChanging, this, "CurrentImageView", previousImageView, currentImageView);
				m_currentMultiImageViewItem = value;
				if (m_currentMultiImageViewItem != null)
				{
					// If the item belongs to a page other than the one displayed, that page is
					// brought forward first, so the activated item is visible.
					if (m_currentMultiImageViewItem.MultiImageView != m_multiImageViewTab.CurrentMultiImageView)
						m_multiImageViewTab.CurrentMultiImageView = m_currentMultiImageViewItem.MultiImageView;
					m_currentMultiImageViewItem.IsActive = true;
					m_currentMultiImageViewItem.PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnCurrentMultiImageViewItemPropertyChanged);
					if (m_currentMultiImageViewItem.ImageViewWindow is Jaltevio.Images.ThreeD.IImageView)
						dimension = 3;
					if (m_currentMultiImageViewItem.ImageViewWindow is Jaltevio.Commands.IInputEventsSource)
						(m_currentMultiImageViewItem.ImageViewWindow as Jaltevio.Commands.IInputEventsSource).InputEventsMap.Add(Application.Commands);
                    // One shared context menu per dimension is handed to whichever item is
                    // current. A 3D view gets m_threeDImageViewContextMenu, and every other view
                    // gets the 2D one.
                    m_currentMultiImageViewItem.ContextMenu = dimension != 2 ? (IContextMenu)m_threeDImageViewContextMenu : m_twoDImageViewContextMenu;

                    // The selection tool follows a 3D view only when the object-set setting asks
                    // for synchronized 3D selection. 2D views never reassign it here.
                    if (dimension == 3 && Application.Settings.ObjectSets.SynchronizeThreeDSelection)
						Application.SelectionTool.Window = (m_currentMultiImageViewItem.ImageViewWindow as Jaltevio.Images.ThreeD.IImageView);

					// Focus failures are swallowed, so a control that can't take focus doesn't
					// abort the switch after the item is already marked active.
					try
					{
						this.ActiveControl = m_currentMultiImageViewItem.ImageViewControl;
					}
					catch
					{
					}
				}

				// The status bar shows the first data object of the new view. It is cleared when
				// there is no view or the view has no data.
				UpdateNameAndResolutionInStatusBar(CurrentImageView != null && CurrentImageView.Data.Count > 0 ? CurrentImageView.Data[0] : null);
				// 3D views add a "3D" suffix to the help topic key, which gives
				// "Documentation.VisualizationWindow3D".
				Helper.SetHelp(Application.HelpProvider, m_multiImageViewTab, "Documentation.VisualizationWindow" + (dimension == 3 ? "3D" : ""));
				Jaltevio.System.PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "CurrentMultiImageViewItem", previousMultiImageViewItem);
				Jaltevio.System.PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "CurrentImageView", previousImageView);
			}
		}

		/// <summary>
		/// Gets/Sets the image view active.
		/// </summary>
		/// <example>
		/// <code>
		/// application.MainForm.CurrentImageView = mFirstView;
		/// </code>
		/// </example>
		public Jaltevio.Windows.IWindow CurrentImageView
		{
			get
			{
				if (CurrentMultiImageViewItem == null)
					return null;

				return CurrentMultiImageViewItem.ImageViewWindow;
			}
			// Compares the value with the window shown now, then scans every item of the tab.
			// There is no break, so if several items show the same window, the last match becomes
			// current. A window that no item shows leaves the current item unchanged.
			set
			{
				if (value == CurrentImageView)
					return;

				foreach (Jaltevio.Images.MultiImageView.Item mivi in m_multiImageViewTab.Items)
				{
					if (mivi.ImageViewWindow == value)
						CurrentMultiImageViewItem = mivi;
				}
			}
		}

		/// <summary>
		/// Gets the active image.
		/// </summary>
		public Jaltevio.Images.IImage CurrentImage
		{
			get
			{
				if (CurrentImageView == null)
					return null;

				if (CurrentImageView.Data.Count == 0)
					return null;

				// Only the first data object counts. A view whose first object is not an image
				// yields null.
				return (CurrentImageView.Data[0] is Jaltevio.Images.IImage) ? (CurrentImageView.Data[0] as Jaltevio.Images.IImage) : null;
			}
		}

		/// <summary>
		/// Gets the multi image view window.
		/// </summary>
		public Jaltevio.Images.MultiImageViewTab MultiImageViewTab
		{
			get
			{
				return m_multiImageViewTab;
			}
		}

		/// <summary>
		/// Gets the image gallery.
		/// </summary>
		public Jaltevio.Gallery.GalleryView ImageGallery
		{
			get
			{
				return m_imageGallery;
			}
		}

		/// <summary>
		/// Gets the MultiZoomingTool object that allows operations on windows that support zooming.
		/// </summary>
		public Jaltevio.Windows.MultiZoomingTool MultiZoomingTool
		{
			get
			{
				return m_multiZoomingTool;
			}
		}

		/// <summary>
		/// Gets the Menu object that is displayed in the top left corner of the console screen.
		/// </summary>
		public Jaltevio.Windows.Menu Menu
		{
			get
			{
				return m_mainMenu;
			}
		}

		/// <summary>
		/// Gets the toolbar that is displayed under the Menu object.
		/// </summary>
		public Jaltevio.Windows.Toolbar MainToolbar
		{
			get
			{
				return m_mainToolbar;
			}
		}

		/// <summary>
		/// Gets the right tool strip panel.
		/// </summary>
		public ToolStripPanel RightToolStripPanel
		{
			// Activity toolbars are added to this panel when their activity becomes current, and
			// removed when it is left.
			get
			{
				return m_toolStripContainer.RightToolStripPanel;
			}
		}

		/// <summary>
		/// Gets the two dimension context menu activate for any IImageView view window individually.
		/// It is unique for the application and synchronized with the current active IImageView.
		/// </summary>
		public Menus.TwoDImageViewContextMenu TwoDImageViewContextMenu
		{
			get
			{
				return m_twoDImageViewContextMenu;
			}
		}

		/// <summary>
		/// Gets the three dimension context menu activate for any IImageView view window individually.
		/// It is unique for the application and synchronized with the current active IImageView.
		/// </summary>
		public Menus.ThreeDImageViewContextMenu ThreeDImageViewContextMenu
		{
			get
			{
				return m_threeDImageViewContextMenu;
			}
		}

		/// <summary>
		/// Gets image view properties window.
		/// </summary>
		public Controls.ImageViewPropertiesView ImageViewPropertiesView
		{
			get
			{
				return m_imageViewPropertiesView;
			}
		}

		/// <summary>
		/// Gets/Sets the UndoableActionStack.
		/// </summary>
		/// <remarks>
		/// Set this property to hook your own UndoableActionStack.
		/// </remarks>
		public IUndoableActionStack UndoableActionStack
		{
			get
			{
				return m_undoableActionStack;
			}
			// The old stack's commands are removed from the main menu, the main toolbar and the
			// Application registry before the new stack is installed, so two stacks' entries never
			// show together. Setting null removes the current stack without a replacement.
			set
			{
				if (m_undoableActionStack == value)
					return;

				if (m_undoableActionStack != null)
				{
                    Menu.Remove(m_undoableActionStack.Commands);
                    m_mainToolbar.Remove(m_undoableActionStack.Commands);
					Application.Remove(m_undoableActionStack);
				}
				m_undoableActionStack = value;
				if (m_undoableActionStack != null)
				{
                    Menu.Add(m_undoableActionStack.Commands);
                    m_mainToolbar.Add(m_undoableActionStack.Commands);
					Application.Add(new LIString("General"), m_undoableActionStack);
				}
			}
		}

		/// <summary>
		/// Allows floating and the four edge docks, but not the document area. A null pane creates
		/// the content without showing it.
		/// </summary>
		public DockContent DockControl(Control control, DockPane pane, string persistentName)
		{
			return DockControl(control, DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom, pane, persistentName);
		}

		public DockContent DockControl(Control control, DockPane pane)
		{
			return DockControl(control, pane, null);
		}

		/// <summary>
		/// Wraps control in a new DockContent and links the two both ways: the DockHandler keeps
		/// the persist name, and control.Tag points back to the content. ActivatePanel,
		/// SetPanelVisible and the activity switch find a control's content only through that Tag.
		/// A null control returns null.
		/// </summary>
		public DockContent DockControl(Control control, DockAreas? dockAreas, DockPane pane, string persistentName)
		{
			if (control == null)
				return null;

			DockContent dockContent = new DockContent();

			// The control's Name is overwritten with persistentName, which may be null.
			// DockHandler reads it right after this as the layout persist string.
			control.Name = persistentName;
			dockContent.DockHandler = new Aphelion4.MainForm.DockHandler(dockContent, control);
			dockContent.Name = control.Name + " (DockContent embedder)";

			dockContent.TabText = control.Text;
			dockContent.Controls.Add(control);
			control.Dock = DockStyle.Fill;
			control.Tag = dockContent;

			// A null dockAreas keeps the DockContent's default areas.
			if (dockAreas != null)
				dockContent.DockAreas = dockAreas.Value;
		
			if (pane != null)
				dockContent.Show(pane, null);

			return dockContent;
		}

		/// <summary>
		/// Wraps the control the same way as the pane overload, but always shows the content at
		/// once in the given state on m_dockPanel. m_dockPanel must therefore already exist.
		/// </summary>
		public DockContent DockControl(Control control, DockAreas? dockAreas, DockState dockState, string persistentName)
		{
			if (control == null)
				return null;

			DockContent dockContent = new DockContent();

			control.Name = persistentName;
			dockContent.DockHandler = new Aphelion4.MainForm.DockHandler(dockContent, control);
			dockContent.Name = control.Name + " (DockContent embedder)";

			dockContent.TabText = control.Text;
			dockContent.Controls.Add(control);
			control.Dock = DockStyle.Fill;
			control.Tag = dockContent;

			if (dockAreas != null)
				dockContent.DockAreas = dockAreas.Value;

			dockContent.Show(m_dockPanel, dockState);

			return dockContent;
		}

		private IDockContent GetContentFromPersistString(string persistString)
		{
			Control control = FindControl(persistString);
            return DockControl(control, null, null, persistString);
		}

		private Control FindControl(string persistString)
		{
            throw new Exception(string.Format(Jaltevio.Library.LocalizedString("Unknown window: {0}"), persistString));
		}

		/// <summary>
		/// Brings the control's content to the front of its pane. Controls never docked through
		/// DockControl have no DockContent in Tag and are ignored, and exceptions from the docking
		/// library are swallowed.
		/// </summary>
		public void ActivatePanel(Control control)
		{
			try
			{
				DockContent dockContent = control.Tag as DockContent;
				if (dockContent != null && dockContent.Pane != null)
					dockContent.Pane.ActiveContent = dockContent;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Works only on controls docked through DockControl. Show is called only when the content
		/// is hidden, so an already visible panel isn't moved or reactivated.
		/// </summary>
		public void SetPanelVisible(Control control, bool visible)
		{
			if (control == null)
				return;

			DockContent dockContent = control.Tag as DockContent;
			if (dockContent == null)
				return;

			if (visible)
			{
				if (dockContent.IsHidden)
					dockContent.Show();
			}
			else
			{
				dockContent.Hide();
			}
		}

		/// <summary>
		/// Holds the object shown in the status bar weakly, so the status bar never keeps a closed
		/// image or object set alive. Target becomes null once that object is collected.
		/// </summary>
		private WeakReference m_objectDisplayedInStatusBar = new WeakReference(null);

		/// <summary>
		/// Construction runs in a fixed sequence. It registers the form and a new project with
		/// Application, reads and pre-applies settings, and builds the controls and tools. It then
		/// creates the activities, attaches toolbars and commands, hooks events and applies
		/// initialization settings. Last, it closes the startup form and ends the initializing
		/// state.
		/// </summary>
		public MainForm() : base()
		{
            KeyPreview = true;
			// Stays true until the end of this constructor, where OnInitialized is raised.
			Application.IsInitializing = true;
			Application.m_mainForm = this;

			// Assigned before settings are read, so that Application.Project, used below for
			// commands, the gallery and event hooks, is never null here.
			Application.m_project = new Aphelion4.Projects.Project();

			// Failures while reading settings are reported but don't stop startup; the form goes
			// on with whatever settings were loaded.
			try
			{
				Program.m_startupForm.Status = Jaltevio.Library.LocalizedString("Loading configuration");
				Application.ReadDefaultSettings();
				Application.ReadSettings();
			}
			catch (Exception e)
			{
				Jaltevio.Library.ExceptionHandler.HandleException(e);
			}

			// This is the first of four settings stages: PreInitialization here, Initialization
			// after the options pages exist, PreOpeningOfProject in OnLoad, and
			// PostOpeningOfProject in OnShown.
			try
			{
				Program.m_startupForm.Status = Jaltevio.Library.LocalizedString("Applying configuration");
				Application.Settings.Apply((uint)SettingsType.PreInitialization);
			}
			catch (Exception e)
			{
				Jaltevio.Library.ExceptionHandler.HandleException(e);
			}

            Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("MainForm.Main Form"));

			// Creates the tool strip container, status strip and status labels that the rest of
			// the constructor uses.
			InitializeComponent();
            
            #region Title

			string appVersion = "";
			// The returned code is tested bit by bit. Bit value 1 adds a localized label, and bit
			// value 4 appends text fetched from the native library. With neither bit set, the
			// title has no part in parentheses.
			int usageCode = _Dummy(-1);
			string restriction = "";
			if ((usageCode & 1) != 0)
				restriction = Jaltevio.Library.LocalizedString("License.EVALUATION") + " ";
			if ((usageCode & 4) != 0)
			{
				StringBuilder str = new StringBuilder(256);
				GetUsageRestrictionData1(str);
				string restrictionString = str.ToString();
				// Text that holds both a {0} placeholder and a ';' is split into a format key and
				// an argument. For example, "Key {0};30" becomes the localized form of "Key {0}"
				// filled with "30". Parts after the second are ignored, and any other text is
				// appended as it is.
				if (restrictionString.Contains("{0}") && restrictionString.Contains(";"))
				{
					string[] parts = restrictionString.Split(new char[] { ';' });
					// A newline separates this text from a label already added for bit 1.
					restriction += (string.IsNullOrEmpty(restriction) ? "" : "\n") + string.Format(Jaltevio.Library.LocalizedString(parts[0]), parts[1]);
				}
				else
					restriction += (string.IsNullOrEmpty(restriction) ? "" : "\n") + restrictionString;
			}
			// The title is the product name, then appVersion (empty here), then the restriction in
			// parentheses when there is one.
			Text = string.Format("{0}{1}{2}",
									Application.AssemblyProduct,
									appVersion,
									(string.IsNullOrEmpty(restriction) ? "" : " (" + restriction + ")")
								);
			this.Icon = Aphelion4.Properties.Resources.Aphelion4Logo1_64_32_16;
			#endregion


			m_mainMenu = new Aphelion4.Menus.MainMenu();
			m_mainToolbar = new Aphelion4.Toolbars.MainToolbar();
			m_activityToolboxView = new Aphelion4.Activities.ActivityToolboxView();
			m_imageGallery = new Jaltevio.Gallery.GalleryView();

			// Zoom commands act on registered image view windows. SynchronizedWindows, filled from
			// the view selection, holds the windows that zoom together.
			m_multiZoomingTool = new Jaltevio.Windows.MultiZoomingTool();
			m_multiZoomingTool.ZoomingTool.AutoPanEnabled = true;
			m_multiZoomingTool.ZoomingTool.SmartFactors = false;
			m_zoomingToolbar = new Jaltevio.Windows.ZoomingToolbar();

			m_multiImageViewTab = new Jaltevio.Images.MultiImageViewTab();
			m_multiImageViewTab.ItemBackColor = Color.Gray;
			m_multiImageViewTab.MultipleSelectionEnabled = true;

			// The 2x2 layout command is dropped before the tab's commands are given to the menu
			// and toolbar below, so it never appears there.
			m_multiImageViewTab.Commands.Remove(m_multiImageViewTab.Commands.TwoxTwo);
			m_multiImageViewToolbar = new Jaltevio.Images.MultiImageViewToolbar();
			// Also used by OnProjectFileOpened, TSOnImagePropertyChanged and the gallery
			// double-click to show items in the tab.
			m_multiImageViewTabDragDropHandler = new Jaltevio.Images.MultiImageViewTabDragDropHandler(m_multiImageViewTab);
			
			m_imageViewPropertiesView = new Aphelion4.Controls.ImageViewPropertiesView();
			m_imageViewPropertiesView.Icon = Aphelion4.Properties.Resources.Aphelion4Logo1_32;

			m_twoDImageViewContextMenu = new Menus.TwoDImageViewContextMenu();
			m_threeDImageViewContextMenu = new Menus.ThreeDImageViewContextMenu();

			// OnValuePickingToolValuePicked writes picked pixel values into the third status
			// label.
			m_valuePickingTool = new Jaltevio.Windows.ValuePickingTool();
			m_valuePickingTool.ValuePicked += OnValuePickingToolValuePicked;

			m_progressDialog = new Jaltevio.System.ProgressDialog();
			m_progressDialog.Owner = this;
			
			// A placeholder chart: a 10-point X/Y profile titled "No data to display", with its
			// first three series titles blanked.
			m_defaultChartData = new Jaltevio.Measurements.Profile(10, AxisEnum.X | AxisEnum.Y);
			Jaltevio.Charts.ChartStyle styleD = new Jaltevio.Charts.ChartStyle((Jaltevio.Charts.ChartTypeEnum)2);
			styleD.ChartTitle = Jaltevio.Library.LocalizedString("No data to display");
			styleD.SeriesTitle[0] = "";
			styleD.SeriesTitle[1] = "";
			styleD.SeriesTitle[2] = "";
			m_defaultChartData.ChartStyle = styleD;


			// The startup form shows each activity's name before that activity is constructed.
			Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("Activity.Settings.Camera Settings"));
            m_settingsAcquisitionActivity = new Aphelion4.Activities.Settings.Acquisition();
			Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("Activity.Settings.Calibration Settings"));
            m_settingsCalibrationActivity = new Aphelion4.Activities.Settings.Calibration();
			Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("Activity.Image Acquisition"));
            m_acquisitionActivity = new Aphelion4.Activities.Acquisition();
			Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("Activity.Object Extraction"));
            m_filteringSegmentationActivity = new Aphelion4.Activities.ObjectExtraction();
			Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("Activity.Object Editing"));
            m_binaryEditingActivity = new Aphelion4.Activities.Editing();
			Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("Activity.Measurements"));
            m_measurementsActivity = new Aphelion4.Activities.Measurements();
			Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("Activity.Report Generation"));
            m_reportActivity = new Aphelion4.Activities.Report();

            // OnShown scans the activities in this order when none is current, so the first
            // allowed entry here becomes the starting activity.
            Application.Activities.Add(m_settingsAcquisitionActivity);
            Application.Activities.Add(m_settingsCalibrationActivity);
            Application.Activities.Add(m_acquisitionActivity);
            Application.Activities.Add(m_filteringSegmentationActivity);
            Application.Activities.Add(m_binaryEditingActivity);
            Application.Activities.Add(m_measurementsActivity);
            Application.Activities.Add(m_reportActivity);

            // Activities from providers are inserted after the built-in ones. A provider that
            // throws is reported and skipped, and the remaining providers still run.
            foreach (Activities.IActivityProvider provider in Application.m_activityProviders)
			{
				try
				{
					provider.InsertActivities();
				}
				catch (Exception e)
				{
					Jaltevio.Library.ExceptionHandler.HandleException(e);
				}
			}

            // Layout stays suspended while toolbars, the menu and commands are attached, and
            // resumes near the end of the constructor.
            SuspendLayout();

            #region Toolbars
			
			Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("MainForm.Toolbars"));
			// Each toolbar joins to the right of those already in the top panel; see Add(Toolbar,
			// ToolStripPanel).
			Add(m_mainToolbar, m_toolStripContainer.TopToolStripPanel);
            Add(m_zoomingToolbar, m_toolStripContainer.TopToolStripPanel);
            Add(m_multiImageViewToolbar, m_toolStripContainer.TopToolStripPanel);

			Controls.Add(m_mainMenu.MenuObject);

			#endregion Toolbars

			#region Assign Commands
			Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("MainForm.Commands"));
			// The menu and the main toolbar receive the same application and project command
			// containers, so those commands appear in both. The multi-image-view commands go only
			// to the menu here, and to their own toolbar further down.
			Menu.Add(Application.Commands);
            Menu.Add(Application.Project.Commands);
            Menu.Add(m_multiImageViewTab.Commands);
			
			m_mainToolbar.Add(Application.Commands);
            m_mainToolbar.Add(Application.Project.Commands);

			Menu.Add(Application.AdministrationTool.Commands);

            Menu.Add(m_settingsCalibrationActivity.Commands);
            m_mainToolbar.Add(m_settingsCalibrationActivity.Commands);

            // Both shared context menus carry the application command set, so right-clicking any
            // view offers the same application commands.
            m_twoDImageViewContextMenu.Add(Application.Commands);
            m_threeDImageViewContextMenu.Add(Application.Commands);

            #endregion Assign Commands

            #region Events Handling

            HandleEvents();

            #endregion Events Handling

            #region Images Gallery View Initialization

            // The gallery is bound to the project's own image collection object, not to a copy.
            m_imageGallery.Data = Application.Project.Images;

            #endregion Images Gallery View Initialization

            #region Zooming Tool Initialization

            m_zoomingToolbar.Add(m_multiZoomingTool.ZoomingTool.Commands);
            // Each zoom command also gets the named input event of its Image menu entry.
            m_multiZoomingTool.ZoomingTool.Commands.IncreaseFactor.InputEvents.Add(new InputEvent("Menu.Application.Image.Zoom +"));
			m_multiZoomingTool.ZoomingTool.Commands.DecreaseFactor.InputEvents.Add(new InputEvent("Menu.Application.Image.Zoom -"));
			m_multiZoomingTool.ZoomingTool.Commands.ActualSize.InputEvents.Add(new InputEvent("Menu.Application.Image.Actual Size"));
			m_multiZoomingTool.ZoomingTool.Commands.FitToWindow.InputEvents.Add(new InputEvent("Menu.Application.Image.Fit To Window"));
			Menu.Add(m_multiZoomingTool.ZoomingTool.Commands);

			#endregion Zooming Tool Initialization

			#region Multi Image View Initialization
			m_multiImageViewToolbar.Add(m_multiImageViewTab.Commands);

			// Windows that exist now are registered directly. OnMultiImageViewItemAdded registers
			// the windows of items added later.
			foreach (IWindow window in m_multiImageViewTab.ImageViews)
			{
				m_multiZoomingTool.Windows.Add(window);
				m_valuePickingTool.Windows.Add(window);
			}


            // A fixed 30-pixel width with AutoSize off keeps the right panel the same width as
            // activity toolbars are added and removed.
            m_toolStripContainer.RightToolStripPanel.Width = 30;
            m_toolStripContainer.RightToolStripPanel.AutoSize = false;
            #endregion Multi Image View Initialization

            #region Adding options pages
            Application.AdministrationTool.OptionsDialog.Pages.Add(new Settings.FilesOptionsPage());
			Application.AdministrationTool.OptionsDialog.Pages.Add(new Settings.AcquisitionOptionsPage());
			Application.AdministrationTool.OptionsDialog.Pages.Add(new Settings.MeasurementsOptionsPage());
			Application.AdministrationTool.OptionsDialog.Pages.Add(new Settings.ExtensionsOptionsPage());
			Application.AdministrationTool.OptionsDialog.Pages.Add(new Settings.PluginsOptionsPage());
			Application.AdministrationTool.OptionsDialog.Pages.Add(new Settings.ShortcutsOptionsPage());
			Application.AdministrationTool.OptionsDialog.Pages.Add(new Settings.AdvancedOptionsPage());
			// The first page added, the files page, is the one the options dialog opens on.
			Application.AdministrationTool.OptionsDialog.CurrentPage = Application.AdministrationTool.OptionsDialog.Pages[0];

			// With no administrator password and auto-enter enabled, the application starts in
			// administrator mode without a prompt.
			if (string.IsNullOrEmpty(Application.Settings.Identification.AdministratorPassword) && Application.Settings.Identification.AutoEnterAdministratorMode)
				Application.AdministrationTool.Logged = true;
			#endregion Adding options pages
			
			#region Initial settings application
			Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("MainForm.Applying settings"));
			// Applied after the options pages and commands exist, unlike the PreInitialization
			// stage above.
			Application.Settings.Apply((uint)SettingsType.Initialization);

			// Imported settings are written back as defaults at once, and the user is told once
			// through the raw Win32 message box owned by this form.
			if (Aphelion4.Settings.Helper.m_settingsImported)
			{
				Application.WriteDefaultSettings();
				RawMessageBox(this.Handle, Jaltevio.Library.LocalizedString("Imported administrator settings from the previous version"), Application.AssemblyProduct, 262208);
			}
			#endregion Initial settings application

			#region Finalize initialization
			// Spring lets the pixel-value label take whatever width is left in the status strip.
			m_statusStrip.Renderer = new StatusStripCustomRenderer();
			m_pixelValueToolStripStatusLabel.Spring = true;
			m_pixelValueToolStripStatusLabel.TextAlign = ContentAlignment.MiddleLeft;

			ResumeLayout();

			// this dialog must be closed at the end of this constructor
			Program.m_startupForm.Close();

			// Cleared only after the startup form has closed. OnInitialized then tells Application
			// that startup is complete.
			Application.IsInitializing = false;
			Application.OnInitialized();
			#endregion Finalize initialization
        }
		
		/// <summary>
		/// Runs after the constructor, once the form handle exists. The dock layout is built here
		/// rather than in the constructor.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// From here on, every focus change updates the window-copy commands and the status
			// bar; see OnControlFocusChanged.
			Jaltevio.Windows.FocusWatcher.FocusChanged += OnControlFocusChanged;

			Application.Settings.Apply((uint)SettingsType.PreOpeningOfProject);
			
			InitializeDockPanel();
			
			// Must follow InitializeDockPanel, which sets the m_bottomContextualViewPane that the
			// gallery help is bound to.
			HelpInitialize();
		}

		/// <summary>
		/// Loads the project only once the form is on screen, then chooses what to display and
		/// which activity to start.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{			
			Application.Project.Load();
			
			// Shows the last image of the project; with three images, for example, that is the
			// view of Images[2]. An empty project selects the top-left item of the first view page
			// instead.
			if (Application.Project.Images.Count > 0)
				CurrentImageView = Application.ImageView(Application.Project.Images[Application.Project.Images.Count - 1]);
			else
				CurrentMultiImageViewItem = m_multiImageViewTab[0][0, 0];


			// An activity set during project loading is kept. Otherwise the first activity allowed
			// for the current administrator state is started.
			if (Application.CurrentActivity == null)
			{
				foreach (Aphelion4.Activities.Activity activity in Application.Activities)
				{
					if (activity.IsAllowed(Application.AdministrationTool.Logged))
					{
						Application.CurrentActivity = activity;
						break;
					}
				}
			}
			ActivatePanel(m_imageGallery);

			Application.Settings.Apply((uint)SettingsType.PostOpeningOfProject);

			// base.OnShown comes last, so Shown subscribers see the loaded project and the chosen
			// activity.
			base.OnShown(e);
		}

		/// <summary>
		/// A path counts as an image when its lower-cased extension, without the dot, matches any
		/// bitmap reader extension. For example, "C:\a\cells.TIF" is checked as "tif" and loaded as
		/// an image named "cells". Any other file must read as a script engine, which is then run.
		/// A file that doesn't read as one throws, and the remaining paths are not processed.
		/// </summary>
		private void RunScripts(IEnumerable scripts)
		{
			foreach (string path in scripts)
			{
				if (
						Jaltevio.Images.IO.Globals.BitmapReaders.SelectMany(
							reader => reader.Extensions).ToList().IndexOf(
								Path.GetExtension(path).ToLower().Substring(1)) >= 0)
				{
					Jaltevio.Images.Image image = new Jaltevio.Images.Image(path);
					image.Name = new Jaltevio.System.LIString(Path.GetFileNameWithoutExtension(path));
					Application.Images.Add(image);
				}
				else
				{
					Jaltevio.Scripting.IScriptEngine engine = Jaltevio.IO.Globals.Readers.Read(path, ConversionOptionsEnum.Targeted) as Jaltevio.Scripting.IScriptEngine;
					if (engine == null)
						throw new Exception(string.Format(Jaltevio.Library.LocalizedString("Aphelion4.'{0}' is not a valid script file"), path));
					engine.Run();
				}
			}
		}

		/// <summary>
		/// Layout and move events both record the window geometry into settings.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			UpdateGeometry();
		}

		protected override void OnMove(EventArgs e)
		{
			base.OnMove(e);
			UpdateGeometry();
		}

		/// <summary>
		/// Closing runs in two phases. First the project is saved and settings are persisted, which
		/// can cancel the close. Then teardown runs, and its errors are ignored.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);

			try
			{
				// The current activity is deactivated before the save prompt and reactivated on
				// every cancel path, so cancelling leaves it as it was.
				Application.CurrentActivity.Active = false;
				// Choosing Cancel in the save dialog aborts closing and clears Program.m_restart,
				// so a pending restart is dropped too.
				if (Application.Project.Save(true, true, true) == SaveDialogResultEnum.Cancel)
				{
					e.Cancel = true;
					Program.m_restart = false;
					Application.CurrentActivity.Active = true;
					return;
				}
				// Settings are written only after the project save has been accepted.
				Application.WriteSettings();
				Application.AdministrationTool.SaveDefaultSettings(true, MessageBoxButtons.YesNo);
			}
			catch (ActionCanceledException)
			{
				// Cancelling during the saving steps is handled the same way as choosing Cancel in
				// the save dialog.
				e.Cancel = true;
				Program.m_restart = false;
				Application.CurrentActivity.Active = true;
				return;
			}
			catch (Exception ex)
			{
				// Other save or settings errors are reported, but closing goes on.
				Jaltevio.Library.ExceptionHandler.HandleException(ex);
			}

            try
            {
                // Clearing the images triggers the collection handlers that take them out of the
                // views. The capture device is released before Program.Terminate.
                Application.Project.Images.Clear();
                Application.CaptureTool.CurrentDevice = null;
                Program.Terminate();
            }
            catch
            {
            }
		}

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

		/// <summary>
		/// Can run more than once. An existing DockPanel is emptied and discarded, and a fresh one
		/// is built with a fixed layout: tasks on the left, contextual panes on the right, the
		/// image view tab as the document and the gallery at the bottom.
		/// </summary>
		internal void InitializeDockPanel()
		{
			if (m_dockPanel != null)
			{
				// Clearing each docked control's Tag breaks its link to the old content. The
				// activity switch then treats the control as undocked and wraps it again in the
				// new panel.
				foreach (DockContent content in m_dockPanel.Contents)
				{
					if (content.DockHandler.Form.Controls.Count > 0)
						content.DockHandler.Form.Controls[0].Tag = null;
					content.Hide();
				}
				// Unsubscribed before m_dockPanel is replaced, so the discarded panel no longer
				// forwards ActiveContentChanged.
				Application.MainForm.DockPanel.ActiveContentChanged -= OnDockPanelActiveContentChanged;
				m_toolStripContainer.ContentPanel.Controls.Remove(m_dockPanel);
			}
			m_dockPanel = new DockPanel();
			Application.MainForm.DockPanel.ActiveContentChanged += OnDockPanelActiveContentChanged;

			// Painting of the form stays off for the whole rebuild and is restored when the
			// restorer is disposed.
			using (new SuspendUpdateRestorer(this))
			{
				m_dockPanel.SuspendLayout(true);

				m_toolStripContainer.ContentPanel.Controls.Add(m_dockPanel);
				m_dockPanel.Dock = DockStyle.Fill;
				m_dockPanel.DocumentStyle = DocumentStyle.DockingSdi;
				// In the DockPanel library, portions greater than 1 are sizes in pixels. The top
				// area is therefore 75 px high, the left 55 px wide, the right 360 px wide and the
				// bottom 157 px high.
				m_dockPanel.DockTopPortion = 75;
				m_dockPanel.DockLeftPortion = 55;
				m_dockPanel.DockRightPortion = 360;
				m_dockPanel.DockBottomPortion = 157;
				m_dockPanel.ShowToolWindowIcon = false;

				// The Tasks panel has no close button, so the user can't dismiss it.
				DockContent dockContent = DockControl(m_activityToolboxView, null, "ActivityToolboxView");
				dockContent.TabText = Jaltevio.Library.LocalizedString("Tasks");
				dockContent.CloseButton = false;
				dockContent.AutoHidePortion = 61;
				dockContent.Show(m_dockPanel, DockState.DockLeft);

				// Placeholder contents create the right-side panes before any activity view
				// exists. The activity switch docks views into these panes and hides the
				// placeholders while views are present.
				m_dummyTopRightContextualContent = new DockContent();
				m_dummyTopRightContextualContent.TabText = Jaltevio.Library.LocalizedString("Contextual properties");
				m_dummyTopRightContextualContent.CloseButton = false;
				m_dummyTopRightContextualContent.Show(m_dockPanel, DockState.DockRight);
				m_topRightContextualViewPane = m_dummyTopRightContextualContent.Pane;

				m_dummyBottomRightContextualContent = new DockContent();
				m_dummyBottomRightContextualContent.TabText = Jaltevio.Library.LocalizedString("Chart");
				m_dummyBottomRightContextualContent.CloseButton = false;
				// The Chart placeholder splits the contextual pane and takes the lower 40% of it.
				m_dummyBottomRightContextualContent.Show(m_topRightContextualViewPane, DockAlignment.Bottom, 0.4);
				m_bottomRightContextualViewPane = m_dummyBottomRightContextualContent.Pane;

				Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("MainForm.Multiple Image View"));
				// The image view tab fills the upper panel, and the status strip, taken out of the
				// bottom tool strip panel, fills the lower one. The splitter is fixed so the
				// status area can't be resized.
				SplitContainer splitContainer = new SplitContainer() { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
				splitContainer.Size = new Size(200, 800);
				splitContainer.SplitterDistance = 780;
				splitContainer.IsSplitterFixed = true;

				m_multiImageViewTab.Dock = DockStyle.Fill;
				m_statusStrip.Dock = DockStyle.Fill;
				m_statusStrip.SizingGrip = false;
				splitContainer.Panel1.Controls.Add(m_multiImageViewTab);
				m_toolStripContainer.BottomToolStripPanel.Controls.Remove(m_statusStrip);
				splitContainer.Panel2.Controls.Add(m_statusStrip);
				// Docked as a document only, so the image views can't be dragged to a side dock.
				DockControl(splitContainer, DockAreas.Document, null, "MultiImageViewTab").Show(m_dockPanel, DockState.Document);

				Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("MainForm.Images and ObjectSets Galleries"));
				DockContent imageGalleryDockContent = DockControl(m_imageGallery, null, "ImageGallery");
				imageGalleryDockContent.TabText = Jaltevio.Library.LocalizedString("Image Gallery");
				imageGalleryDockContent.Text = Jaltevio.Library.LocalizedString("Image Gallery");
				imageGalleryDockContent.CloseButton = false;
				imageGalleryDockContent.Show(m_dockPanel, DockState.DockBottom);
				// The gallery's pane also serves as the pane for the activities' bottom contextual
				// views.
				m_bottomContextualViewPane = imageGalleryDockContent.Pane;

				m_imageGallery.MetadataLoader = new Jaltevio.Gallery.MetadataLoader();
				m_imageGallery.CellProvider = new Jaltevio.Gallery.CellWithTitle.CellProvider(DockStyle.Bottom, true, true);
				m_imageGallery.MultiSelect = true;

                // The second argument becomes PreviousValue. The handler therefore first treats
                // the current activity as the one being left, then docks its views, whose Tags
                // were cleared above, into the new panes again.
                if (Application.CurrentActivity != null)
                    OnApplicationPropertyChanged(null, new Jaltevio.System.PropertyChangedEventArgs("CurrentActivity", Application.CurrentActivity));

				m_dockPanel.ResumeLayout(true, true);
			}
		}

		/// <summary>
		/// Passes the current panel's event on through ActiveContentChanged.
		/// </summary>
		private void OnDockPanelActiveContentChanged(object sender, System.EventArgs e)
		{
			ActiveContentChanged(sender, e);
		}
		
		/// <summary>
		/// Size and location are stored only in the Normal state, so a maximized or minimized
		/// window never overwrites the restored bounds.
		/// </summary>
		private void UpdateGeometry()
		{
			Application.Settings.Geometry.WindowState = this.WindowState;
			if (WindowState == FormWindowState.Normal)
			{
				Application.Settings.Geometry.Size = this.Size;
				Application.Settings.Geometry.Location = this.Location;
			}
		}
        
		/// <summary>
		/// Called once, from the constructor, to subscribe to the project collections, the gallery,
		/// the view tab and the capture tool.
		/// </summary>
		private void HandleEvents()
		{
			Application.PropertyChanged += OnApplicationPropertyChanged;
			Application.Project.FileOpened += OnProjectFileOpened;

			((Jaltevio.System.Collections.ICollectionEvents)Application.Project.Images).ItemAdded += OnImagesChanged;
			((Jaltevio.System.Collections.ICollectionEvents)Application.Project.Images).ItemRemoved += OnImagesChanged;
			((Jaltevio.System.Collections.ICollectionEvents)Application.Project.Images).Clearing += OnImagesChanged;

			((Jaltevio.System.Collections.ICollectionEvents)Application.Project.ObjectSets).ItemAdded += OnObjectSetsChanged;
			((Jaltevio.System.Collections.ICollectionEvents)Application.Project.ObjectSets).ItemRemoved += OnObjectSetsChanged;
			((Jaltevio.System.Collections.ICollectionEvents)Application.Project.ObjectSets).Clearing += OnObjectSetsChanged;

			((Jaltevio.System.Collections.ICollectionEvents)Application.Project.PointClouds).ItemAdded += OnPointCloudsChanged;
			((Jaltevio.System.Collections.ICollectionEvents)Application.Project.PointClouds).ItemRemoved += OnPointCloudsChanged;
			((Jaltevio.System.Collections.ICollectionEvents)Application.Project.PointClouds).Clearing += OnPointCloudsChanged;

            m_imageGallery.ItemDoubleClick += OnImageGalleryItemDoubleClick;

            m_multiImageViewTab.SelectionChanged += OnMultiImageViewTabSelectionChanged;
            ((Jaltevio.System.Collections.ICollectionEvents)m_multiImageViewTab.Items).ItemAdded += OnMultiImageViewItemAdded;
            ((Jaltevio.System.Collections.ICollectionEvents)m_multiImageViewTab.Items).ItemRemoved += OnMultiImageViewItemRemoved;

            // The top-left item of the first page is hooked here directly. Items added later are
            // hooked in OnMultiImageViewItemAdded.
            HandleEvents(m_multiImageViewTab.Selection, true);
            HandleEvents(m_multiImageViewTab[0][0, 0], true);

			Application.CaptureTool.PropertyChanged += OnCaptureToolPropertyChanged;
			Application.CaptureTool.RequestNewWindow += OnCaptureToolRequestNewWindow;
		}

        /// <summary>
        /// A newly opened image whose size has X, Y and Z axes is shown in a 3D view when the user
        /// allows it. Other objects are left to the collection handlers.
        /// </summary>
        private void OnProjectFileOpened(object sender, IFileOpenEventArgs e)
		{
			ISaveable newSaveable = e.Object;

			if (newSaveable is Jaltevio.Images.IImage && ((newSaveable as Jaltevio.Images.IImage).Size.Axes & (AxisEnum.X | AxisEnum.Y | AxisEnum.Z)) == (AxisEnum.X | AxisEnum.Y | AxisEnum.Z) && DisplayThreeDImagesOnOpenValue)
				m_multiImageViewTabDragDropHandler.Add(newSaveable);
		}

        /// <summary>
        /// Attaches or detaches the three selection handlers together. A null selection is ignored.
        /// </summary>
        private void HandleEvents(Jaltevio.Images.MultiImageView.ItemCollection selection, bool handle)
        {
            if (selection != null)
            {
                if (handle)
                {
                    selection.ItemAdded += OnMultiImageViewSelectionAdded;
                    selection.ItemRemoved += OnMultiImageViewSelectionRemoved;
                    selection.Cleared += OnMultiImageViewSelectionCleared;
                }
                else
                {
                    selection.ItemAdded -= OnMultiImageViewSelectionAdded;
                    selection.ItemRemoved -= OnMultiImageViewSelectionRemoved;
                    selection.Cleared -= OnMultiImageViewSelectionCleared;
                }
            }

		}

		/// <summary>
		/// MouseDown makes the item current and opens its context menu, Closing can veto the close
		/// through the save prompt, and AfterClosing removes project objects tied to the window.
		/// </summary>
		private void HandleEvents(Jaltevio.Images.MultiImageView.Item multiImageViewItem, bool handle)
		{
			if (handle)
			{
				multiImageViewItem.MouseDown += OnMultiImageViewItemMouseDown;
				multiImageViewItem.Closing += OnMultiImageViewItemClosing;
				multiImageViewItem.AfterClosing += OnMultiImageViewItemAfterClosing;
			}
			else
			{
				multiImageViewItem.MouseDown -= OnMultiImageViewItemMouseDown;
				multiImageViewItem.Closing -= OnMultiImageViewItemClosing;
				multiImageViewItem.AfterClosing -= OnMultiImageViewItemAfterClosing;
			}
		}

		/// <summary>
		/// The image is reached through the property-change interface, so the same handler serves
		/// any image implementation.
		/// </summary>
		private void HandleEvents(Jaltevio.Images.IImage image, bool handle)
		{
			if (handle)
				((Jaltevio.System.IPropertyChangeEvents)image).PropertyChanged += OnImagePropertyChanged;
			else
				((Jaltevio.System.IPropertyChangeEvents)image).PropertyChanged -= OnImagePropertyChanged;
		}

		private void HandleEvents(Jaltevio.ObjectSets.ObjectSet objectSet, bool handle)
		{
			if (handle)
				objectSet.PropertyChanged += OnObjectSetPropertyChanged;
			else
				objectSet.PropertyChanged -= OnObjectSetPropertyChanged;
		}

		private void HandleEvents(Jaltevio.PointClouds.PointCloud pointCloud, bool handle)
		{
			if (handle)
				pointCloud.PropertyChanged += OnPointCloudPropertyChanged;
			else
				pointCloud.PropertyChanged -= OnPointCloudPropertyChanged;
		}

		/// <summary>
		/// The setting is nullable. The first time it is null, the user is asked with No as the
		/// default button, and the answer is stored so later calls don't ask again.
		/// </summary>
		private bool DisplayThreeDImagesOnOpenValue
		{
			get
			{
				if (Application.Settings.Images.DisplayThreeDImagesOnOpen == null)
					Application.Settings.Images.DisplayThreeDImagesOnOpen =
						MessageBox.Show(
							Aphelion4.Properties.Resources.DisplayThreeDImagesOnOpenRequest,
							Application.AssemblyProduct,
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Question,
							MessageBoxDefaultButton.Button2) == DialogResult.Yes;
				return (bool)Application.Settings.Images.DisplayThreeDImagesOnOpen;
			}
		}

		/// <summary>
		/// The handling is passed as a delegate to the form's UIThread helper and done in
		/// TSOnImagePropertyChanged. The other On/TSOn pairs below follow the same pattern.
		/// </summary>
		private void OnImagePropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
            this.UIThread((Action)(() => TSOnImagePropertyChanged(sender, e)));
        }

        private void TSOnImagePropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            Jaltevio.Images.IImage image = sender as Jaltevio.Images.IImage;

            // A name change arrives as a forwarded change of the Property.Object.Name extended
            // property. The image is then renamed so its name stays unique in the project.
            if (e.PropertyName == "ExtendedProperties")
			{
				object forwardedArgs = e.ForwardedArgs;
				object forwardedArgsSender = e.ForwardedArgsSender;
				if (forwardedArgs is Jaltevio.System.IPropertyChangedEventArgs && (forwardedArgsSender as Jaltevio.System.IExtendedProperty).Name == m_namePropertyName)
					AssignUniqueName(image, true);
			}
			else if (e.PropertyName == "Bitmap")
			{
				// When a new bitmap changes the image's dimension, for example from 2D to a 3D
				// stack, the views showing it no longer fit. The image is taken out of them and
				// shown again in a view of the right kind.
				Jaltevio.Images.IImage image2 = sender as Jaltevio.Images.IImage;
                int dim = Jaltevio.Geometry.Helper.SpatialDimension(image2.Size);
                // These are the items showing this image, not the tab's selection. The first one
                // decides the reference dimension.
                Jaltevio.Images.MultiImageView.ItemCollection selection = m_multiImageViewTab.Find(sender);
                if (selection.Count != 0)
                {
					int refDim = selection[0].ImageViewControl is Jaltevio.Images.ThreeD.IImageView ? 3 : 2;
                    if (dim != refDim)
                    {
                        // Repainting of the tab is held off while the image is removed and
                        // re-added, so the intermediate state isn't drawn.
                        using (new Jaltevio.System.SuspendUpdateRestorer(Application.MainForm.MultiImageViewTab))
                        {
                            // A 3D image is shown again only when the user allows 3D display on
                            // open.
                            m_multiImageViewTab.Remove(sender, true);
                            if (dim == 2)
                                m_multiImageViewTab.Add(sender);
                            else if (DisplayThreeDImagesOnOpenValue)
                                m_multiImageViewTabDragDropHandler.Add(sender);
                        }
                    }
                }
                // Fitting needs a non-empty image. The product of the size is 0 when any axis has
                // length 0.
                if (Application.Settings.Images.FitToWindow && selection.Count != 0 && Jaltevio.Geometry.Coordinates.Product(image2.Size) != 0)
                {
					Jaltevio.Images.IImageView view = selection[0].ImageViewWindow as Jaltevio.Images.IImageView;
					// Fits when the image carries the fit flag set at add time for an empty image,
					// or when its previous bitmap was empty. For example, an image added at 0 x 0
					// gets the flag and is fitted when its first 640 x 480 bitmap arrives. The
					// flag is then removed, so later bitmaps keep the user's zoom.
					if (true.Equals(ExtendedPropertiesHelper.Value[image, m_applyFitToWindowPropertyName]) || (e.PreviousValue != null && Jaltevio.Geometry.Coordinates.Product((e.PreviousValue as Jaltevio.Images.IBitmap).Size) == 0))
					{
						view.ZoomRectangle = view.DataBounds;
						ExtendedPropertiesHelper.Remove(image, m_applyFitToWindowPropertyName);
					}
                }
			}
			else if (e.PropertyName == "Resolution")
			{
				// Calibration commands are refreshed only for the image in the current view.
				if (Application.ImageView(image) == CurrentImageView)
					m_settingsCalibrationActivity.UpdateCommands();
			}
        }

		private void OnObjectSetPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
            this.UIThread((Action)(() => TSOnObjectSetPropertyChanged(sender, e)));
        }

        /// <summary>
        /// Only name changes matter here; a renamed object set is given a unique name.
        /// </summary>
        private void TSOnObjectSetPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            Jaltevio.ObjectSets.IObjectSet objectSet = sender as Jaltevio.ObjectSets.IObjectSet;

            if (e.PropertyName == "ExtendedProperties")
			{
				if (e.ForwardedArgs is Jaltevio.System.IPropertyChangedEventArgs && (e.ForwardedArgsSender as Jaltevio.System.IExtendedProperty).Name == m_namePropertyName)
					AssignUniqueName(objectSet, true);
			}
		}

		private void OnPointCloudPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
            this.UIThread((Action)(() => TSOnPointCloudPropertyChanged(sender, e)));
        }

        /// <summary>
        /// Applies the same renaming to point clouds as to object sets.
        /// </summary>
        private void TSOnPointCloudPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            Jaltevio.PointClouds.IPointCloud pointCloud = sender as Jaltevio.PointClouds.IPointCloud;
            
            if (e.PropertyName == "ExtendedProperties")
			{
				if (e.ForwardedArgs is Jaltevio.System.IPropertyChangedEventArgs && (e.ForwardedArgsSender as Jaltevio.System.IExtendedProperty).Name == m_namePropertyName)
					AssignUniqueName(pointCloud, true);
			}
		}

		/// <summary>
		/// Reacts only to CurrentActivity changes. The previous activity's views, toolbars and
		/// commands are removed first, then the new activity's are installed. Views stay docked
		/// between switches and are hidden and shown again rather than recreated.
		/// </summary>
		private void OnApplicationPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentActivity")
			{
                var activity = e.PreviousValue as Activities.Activity;
                if (activity != null)
				{
					// The pane that holds the previous activity's first view becomes the target
					// for the next activity. The placeholder is shown there first, so the pane
					// still has visible content once the old views are hidden.
					if (activity.TopRightContextualViews != null)
					{
						if (activity.TopRightContextualViews.Count > 0)
						{
							DockContent content = activity.TopRightContextualViews[0].Tag as DockContent;
							if (content != null)
							{
								m_topRightContextualViewPane = content.Pane;
								m_dummyTopRightContextualContent.Show(m_topRightContextualViewPane, null);
							}
						}
						else
						{
							// When the activity's list is empty, the placeholder is shown again
							// wherever it is docked.
							m_dummyTopRightContextualContent.Show();
						}

						foreach (Control control in activity.TopRightContextualViews)
						{
							DockContent dockContent = control.Tag as DockContent;
							if (dockContent != null)
							{
								dockContent.Hide();
							}
						}
					}
					else
						m_topRightContextualViewPane = m_dummyTopRightContextualContent.Pane;

					// Bottom-right views follow the same steps with the Chart placeholder.
					if (activity.BottomRightContextualViews != null)
					{
						if (activity.BottomRightContextualViews.Count > 0)
						{
							DockContent content = activity.BottomRightContextualViews[0].Tag as DockContent;
							if (content != null)
							{
								m_bottomRightContextualViewPane = content.Pane;
								m_dummyBottomRightContextualContent.Show(m_bottomRightContextualViewPane, null);
							}
						}
						else
						{
							m_dummyBottomRightContextualContent.Show();
						}

						foreach (Control control in activity.BottomRightContextualViews)
						{
							DockContent dockContent = control.Tag as DockContent;
							if (dockContent != null)
							{
								dockContent.Hide();
							}
						}
					}
					else
						m_bottomRightContextualViewPane = m_dummyBottomRightContextualContent.Pane;

					// Bottom contextual views always return to the gallery's pane.
					m_bottomContextualViewPane = (m_imageGallery.Tag as DockContent).Pane;

					if (activity.BottomContextualViews != null)
					{
						foreach (Control control in activity.BottomContextualViews)
						{
							DockContent dockContent = control.Tag as DockContent;
							if (dockContent != null)
							{
								dockContent.Hide();
							}
						}
					}

					// The previous activity's toolbars and command containers are withdrawn from
					// the right panel, the main toolbar and the menu.
					foreach (Jaltevio.Windows.Toolbar toolbar in activity.Toolbars)
						m_toolStripContainer.RightToolStripPanel.Controls.Remove(toolbar);

					foreach (Jaltevio.Commands.ICommandContainer commandContainer in activity.CommandContainers)
					{
						m_mainToolbar.Remove(commandContainer.Commands);
						Menu.Remove(commandContainer.Commands);
					}

				}
                if (Application.CurrentActivity != null)
				{
                    Activities.Activity active = Application.CurrentActivity;

                    // Switching to any activity other than the two settings activities and
                    // acquisition stops all captures when AutoStop is on.
                    if (active != m_settingsAcquisitionActivity && active != m_settingsCalibrationActivity && active != m_acquisitionActivity)
                    {
                        if (Application.Settings.Acquisition.AutoStop)
                            Application.CaptureTool.StopAll();
                    }
					if (active.TopRightContextualViews != null)
					{
						foreach (Control control in active.TopRightContextualViews)
						{
							DockContent dockContent = control.Tag as DockContent;
							// A view with no DockContent in Tag hasn't been docked yet, or lost
							// its link in InitializeDockPanel. It is wrapped now in the remembered
							// pane, without a close button.
							if (dockContent == null)
							{
								dockContent = DockControl(control, m_topRightContextualViewPane, null);
								dockContent.CloseButton = false;
							}
							dockContent.Show(m_topRightContextualViewPane, null);
						}
						// The placeholder is hidden even when the list is empty.
						m_dummyTopRightContextualContent.Hide();

						// The activity's first view becomes the pane's active tab.
						if (active.TopRightContextualViews.Count > 0)
							m_topRightContextualViewPane.ActiveContent = active.TopRightContextualViews[0].Tag as DockContent;
					}

					if (active.BottomRightContextualViews != null)
					{
						foreach (Control control in active.BottomRightContextualViews)
						{
							DockContent dockContent = control.Tag as DockContent;
							if (dockContent == null)
							{
								dockContent = DockControl(control, m_bottomRightContextualViewPane, null);
								dockContent.CloseButton = false;
							}
							dockContent.Show(m_bottomRightContextualViewPane, null);
						}
						m_dummyBottomRightContextualContent.Hide();

						if (active.BottomRightContextualViews.Count > 0)
							m_bottomRightContextualViewPane.ActiveContent = active.BottomRightContextualViews[0].Tag as DockContent;
					}

					// Bottom views join the gallery's pane as further tabs; the gallery itself
					// stays there.
					if (active.BottomContextualViews != null)
					{
						foreach (Control control in active.BottomContextualViews)
						{
							DockContent dockContent = control.Tag as DockContent;
							if (dockContent == null)
							{
								dockContent = DockControl(control, m_bottomContextualViewPane, null);
								dockContent.CloseButton = false;
							}
							dockContent.Show(m_bottomContextualViewPane, null);
						}

						if (active.BottomContextualViews.Count > 0)
							m_bottomContextualViewPane.ActiveContent = active.BottomContextualViews[0].Tag as DockContent;
					}

					// Toolbars are joined one after another along the vertical right panel.
					foreach (Jaltevio.Windows.Toolbar toolbar in active.Toolbars)
						this.Add(toolbar, m_toolStripContainer.RightToolStripPanel);

					foreach (Jaltevio.Commands.ICommandContainer commandContainer in active.CommandContainers)
					{
						m_mainToolbar.Add(commandContainer.Commands);
						Menu.Add(commandContainer.Commands);
					}
				}
			}
		}

		/// <summary>
		/// The three window-copy commands are enabled together, and only when the focused control
		/// is an image view with something to show.
		/// </summary>
		private void OnControlFocusChanged(object sender, System.EventArgs e)
		{
			Control focusControl = Jaltevio.Windows.FocusWatcher.FocusControl;
			Application.Commands.SaveWindowAsActualSizeImage.Enabled =
				focusControl is Jaltevio.Images.IImageView && (focusControl as Jaltevio.Images.IImageView).Viewables().Length != 0;
			Application.Commands.CopyWindowToNewImage.Enabled =
				Application.Commands.CopyWindowToNewActualSizeImage.Enabled =
				Application.Commands.SaveWindowAsActualSizeImage.Enabled;

			// Walks up from the focused control to the nearest multi image view or object set
			// view. Focus anywhere else leaves the status bar unchanged.
			while (focusControl != null && !(focusControl is Jaltevio.Images.MultiImageView) && !(focusControl is Jaltevio.ObjectSets.ObjectSetView))
				focusControl = focusControl.Parent;

			if (focusControl is Jaltevio.Images.MultiImageView)
			{
                if (CurrentImageView != null && CurrentImageView.Data.Count > 0)
					UpdateNameAndResolutionInStatusBar(CurrentImageView.Data[0]);
				else
					UpdateNameAndResolutionInStatusBar(null);
			}
			else if (focusControl is Jaltevio.ObjectSets.ObjectSetView)
			{
				UpdateNameAndResolutionInStatusBar((focusControl as Jaltevio.ObjectSets.ObjectSetView).Data);
			}
		}

		/// <summary>
		/// Shows the object's type, name and color space in the name label and its resolution in
		/// the resolution label, and keeps both current by listening to the object's changes. Null
		/// clears the resolution label and leaves a single space in the name label.
		/// </summary>
		internal void UpdateNameAndResolutionInStatusBar(object selectedObject)
		{
			LIString segmentationMode = new LIString("BITMAP");
			LIString measurementMode = new LIString("SHAPE");

			{
				// Only the displayed object is subscribed. When it changes, the old object's
				// handler is removed before the new one is attached, so changes to other objects
				// don't refresh the status bar.
				object oldSelectedObject = m_objectDisplayedInStatusBar.Target;
				if (oldSelectedObject != selectedObject)
				{
					if (oldSelectedObject is Jaltevio.System.IPropertyChangeEvents)
						(oldSelectedObject as Jaltevio.System.IPropertyChangeEvents).PropertyChanged -= OnStatusBarObjectPropertyChanged;

					m_objectDisplayedInStatusBar.Target = selectedObject;

					if (selectedObject is Jaltevio.System.IPropertyChangeEvents)
						(selectedObject as Jaltevio.System.IPropertyChangeEvents).PropertyChanged += OnStatusBarObjectPropertyChanged;
				}

				Jaltevio.Measurements.IResolution resolution = null;
				LIString name = new LIString("");
				string type = "";
				string color = "";
				// Matches only the concrete Image class. Other image types show no type or name,
				// only "No resolution defined".
				if (selectedObject is Jaltevio.Images.Image)
				{
					resolution = (selectedObject as Jaltevio.Images.Image).Resolution;
					name = ExtendedPropertiesHelper.Name[selectedObject];
					type = Jaltevio.Library.LocalizedString("Aphelion4.MainForm.Image: ");
					if ((selectedObject as Jaltevio.Images.Image).Format is Jaltevio.Images.Color.IColorFormat)
						color = ((selectedObject as Jaltevio.Images.Image).Format as Jaltevio.Images.Color.IColorFormat).ColorSpace.Symbol;
				}
				else if (selectedObject is Jaltevio.ObjectSets.IObjectSet)
				{
					name = ExtendedPropertiesHelper.Name[selectedObject];
					// Uses the BITMAP attribute's resolution when present, otherwise the SHAPE
					// attribute's. With neither, the object set shows "No resolution defined".
					if ((selectedObject as Jaltevio.ObjectSets.IObjectSet).Attributes.ContainsKey(segmentationMode))
						resolution = (((selectedObject as Jaltevio.ObjectSets.IObjectSet).Attributes[segmentationMode] as Jaltevio.Geometry.IShapeSet)).Resolution;
					else if ((selectedObject as Jaltevio.ObjectSets.IObjectSet).Attributes.ContainsKey(measurementMode))
						resolution = (((selectedObject as Jaltevio.ObjectSets.IObjectSet).Attributes[measurementMode] as Jaltevio.Geometry.IShapeSet)).Resolution;
					type = Jaltevio.Library.LocalizedString("Aphelion4.MainForm.Object set: ");
				}
				string strRes = "";
				if (resolution != null)
				{
					// A resolution with no name is labelled as imported.
					if (ExtendedPropertiesHelper.Name[resolution] == null)
						strRes = Jaltevio.Library.LocalizedString("(imported resolution)");
					else
						strRes = ExtendedPropertiesHelper.Name[resolution].LocalizedString;
					strRes += " - ";
                    var resX = resolution.Value[AxisEnum.X];
                    var resY = resolution.Value[AxisEnum.Y];

                    // The value is pixels per unit and is shown inverted, as the size of one
                    // pixel. An X resolution of 4 per µm gives "1 px = 0.25 µm"; when X and Y
                    // differ, both sizes are shown. Zero prints "?". G4 keeps four significant
                    // digits, so 3 per unit prints 0.3333.
                    if (resX == resY)
						strRes += string.Format(Jaltevio.Library.LocalizedString("ds.1 px = {0} {1}"),
						resX != 0 ? (1.0 / resX).ToString("G4") : "?", resolution.Unit[AxisEnum.X].Symbol);
					else
						strRes += string.Format(Jaltevio.Library.LocalizedString("ds.1 px = {0} {1} x {2} {3}"),
						resX != 0 ? (1.0 / resX).ToString("G4") : "?", resolution.Unit[AxisEnum.X].Symbol,
						resY != 0 ? (1.0 / resY).ToString("G4") : "?", resolution.Unit[AxisEnum.Y].Symbol);
				}
				else if (selectedObject != null)
					strRes = Jaltevio.Library.LocalizedString("No resolution defined");

				string strName = name == null ? "" : name.LocalizedString;
				// An empty name becomes a single space. For color images, the color space symbol
				// is appended in parentheses.
				m_nameToolStripStatusLabel.Text = type + (string.IsNullOrEmpty(strName) ? " " : strName)
					+ (string.IsNullOrEmpty(color) ? "" : string.Format(" ({0})", color));
				m_resolutionToolStripStatusLabel.Text = strRes;
			}
		}

		/// <summary>
		/// Any property change of the displayed object rebuilds both labels, as long as the weak
		/// reference still holds the object.
		/// </summary>
		private void OnStatusBarObjectPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			UpdateNameAndResolutionInStatusBar(m_objectDisplayedInStatusBar.Target);
		}

		/// <summary>
		/// When the current item swaps its window, listeners are told CurrentImageView changed,
		/// with the old window as the previous value, even though the current item stays the same.
		/// </summary>
		private void OnCurrentMultiImageViewItemPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ImageViewWindow")
				Jaltevio.System.PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "CurrentImageView", e.PreviousValue);
		}

		/// <summary>
		/// Every new item gets its mouse and closing handlers. Only windows that are 2D image views
		/// join the zooming and value-picking tools.
		/// </summary>
		private void OnMultiImageViewItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			Jaltevio.Images.MultiImageView.Item multiImageViewItem = e.Item as Jaltevio.Images.MultiImageView.Item;
			HandleEvents(multiImageViewItem, true);
			IWindow window = (e.Item as Jaltevio.Images.MultiImageView.Item).ImageViewWindow;
			if (window is Jaltevio.Images.IImageView)
			{
				m_multiZoomingTool.Windows.Add(window);
				m_valuePickingTool.Windows.Add(window);
			}
		}

		/// <summary>
		/// Undoes what OnMultiImageViewItemAdded set up for the item.
		/// </summary>
		private void OnMultiImageViewItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			Jaltevio.Images.MultiImageView.Item multiImageViewItem = e.Item as Jaltevio.Images.MultiImageView.Item;
			HandleEvents(multiImageViewItem, false);
			IWindow window = (e.Item as Jaltevio.Images.MultiImageView.Item).ImageViewWindow;
			if (window is Jaltevio.Images.IImageView)
			{
				m_multiZoomingTool.Windows.Remove(window);
				m_valuePickingTool.Windows.Remove(window);
			}
		}

		private void OnImagesChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
            this.UIThread((Action)(() => TSOnImagesChanged(sender, e)));
        }

        /// <summary>
        /// Added images are marked as needing saving. They are handled either as ordinary images
        /// or, when they carry a source device property, as captured images. Removal and clearing
        /// take images out of the views and unhook them.
        /// </summary>
        private void TSOnImagesChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            LIString source = null;
			switch (e.EventType)
			{
				case Jaltevio.System.Collections.CollectionEventTypeEnum.ItemAdded:
					(e.Item as ISaveable).MustBeSaved = true;
					// The source device property marks an image as captured by a device. Its value
					// is the device name used below.
					source = ExtendedPropertiesHelper.Value[e.Item, new Jaltevio.System.LIString("Property.Internal.Image.SourceDevice")] as Jaltevio.System.LIString;

					if (source == null)
					{
						// Ordinary images get a unique name, a matching calibration resolution and
						// the configured ROI graphics.
						AssignUniqueName(e.Item as Jaltevio.Images.IImage, false);
						SearchMatchingResolution(e.Item as Jaltevio.Images.IImage);
						if (((e.Item as Jaltevio.Images.IImage).ROI()) != null)
							((e.Item as Jaltevio.Images.IImage).ROI() as Jaltevio.Drawing.IDrawable).GraphicPropertiesCollection = Application.Settings.Images.ROIGraphicProperties;
						// Only images without all three of X, Y and Z are displayed here, and only
						// when AutoDisplayTwoDImages is on. For opened files, OnProjectFileOpened
						// offers 3D display.
						if ((((e.Item as Jaltevio.Images.IImage).Size).Axes & (AxisEnum.X | AxisEnum.Y | AxisEnum.Z)) != (AxisEnum.X | AxisEnum.Y | AxisEnum.Z)
							&& Application.Settings.Images.AutoDisplayTwoDImages)
						{
							m_multiImageViewTab.Add(e.Item, Application.Settings.Images.FitToWindow);
							// An empty image can't be fitted yet. It is flagged instead, and
							// TSOnImagePropertyChanged fits it when its bitmap arrives.
							if (Application.Settings.Images.FitToWindow && Jaltevio.Geometry.Coordinates.Product((e.Item as Jaltevio.Images.IImage).Size) == 0)
								Jaltevio.System.ExtendedPropertiesHelper.Value[e.Item, m_applyFitToWindowPropertyName] = true;
						}
					}
					else
					{
                        (e.Item as Jaltevio.Images.IImage).SetPalette(null);
                        // A captured image is named after its device plus a localized suffix, then
                        // made unique.
                        Jaltevio.System.ExtendedPropertiesHelper.Name[e.Item] = new Jaltevio.System.LIString((source as Jaltevio.System.LIString) + Jaltevio.Library.LocalizedString("MainForm.OnImagesChanged. snap"), false);
						AssignUniqueName(e.Item as Jaltevio.Images.IImage, false);

						// A captured image without a resolution gets the current calibration
						// resolution. If the device's current configuration names a resolution,
						// that name is looked up in the calibration list and the lookup result is
						// assigned instead.
						if ((e.Item as Jaltevio.Images.IImage).Resolution == null)
						{
							IResolution resolution = (IResolution)Application.Settings.Calibration.CurrentResolution;
							DeviceConfiguration configuration = ExtendedPropertiesHelper.Value[Jaltevio.System.Globals.Devices[source], m_currentConfigurationPropertyName] as DeviceConfiguration;
							if (configuration != null && configuration.ResolutionName != null)
								resolution = ExtendedPropertiesHelper.Find<IResolution>(Application.Settings.Calibration.Resolutions, configuration.ResolutionName, true);
							(e.Item as Jaltevio.Images.IImage).Resolution = resolution;
						}

						// SelectOnAdd follows the SelectCapturedImage setting only for this Add
						// and is restored afterwards.
						using (new PropertyRestore(m_multiImageViewTab, "SelectOnAdd", (bool)Application.Settings.Acquisition.SelectCapturedImage))
							m_multiImageViewTab.Add(e.Item, Application.Settings.Images.FitToWindow);
					}
					// Images from both branches are subscribed to, so later name, bitmap and
					// resolution changes reach TSOnImagePropertyChanged.
					HandleEvents(e.Item as Jaltevio.Images.IImage, true);
					break;
				case Jaltevio.System.Collections.CollectionEventTypeEnum.ItemRemoved:
					{
						Jaltevio.Images.IImage image = (Jaltevio.Images.IImage)e.Item;
						// The second argument is true for 2D images and false otherwise.
						m_multiImageViewTab.Remove(e.Item, Jaltevio.Geometry.Helper.SpatialDimension(image.Size) == 2);
						UpdateMaxIndex(e.Item as Jaltevio.Images.IImage);
						HandleEvents(e.Item as Jaltevio.Images.IImage, false);
						break;
					}
				// This case is wired to the collection's Clearing event. The loop reads
				// Project.Images, so it relies on the images still being listed when it runs.
				case Jaltevio.System.Collections.CollectionEventTypeEnum.Cleared:
					using (new SuspendUpdateRestorer(Application.MainForm.MultiImageViewTab))
						foreach (Jaltevio.Images.IImage image in Application.Project.Images)
						{
							m_multiImageViewTab.Remove(image, Jaltevio.Geometry.Helper.SpatialDimension(image.Size) == 2);
							HandleEvents(image, false);
						}
					// The project's maximum index for the Image type is reset once all images are
					// gone.
					Application.Project.ResetMaximumIndex(typeof(Jaltevio.Images.Image));
					break;
			}
		}

		private void OnObjectSetsChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
            this.UIThread((Action)(() => TSOnObjectSetsChanged(sender, e)));
        }

        /// <summary>
        /// Object sets are marked as needing saving and named on add. On removal or clearing, their
        /// attributes are taken out of every view before the sets are unhooked.
        /// </summary>
        private void TSOnObjectSetsChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            switch (e.EventType)
			{
				case Jaltevio.System.Collections.CollectionEventTypeEnum.ItemAdded:
					{
						Jaltevio.ObjectSets.ObjectSet objectSet = e.Item as Jaltevio.ObjectSets.ObjectSet;
						objectSet.MustBeSaved = true;
						AssignUniqueName(objectSet, false);
						HandleEvents(objectSet, true);
						break;
					}
				case Jaltevio.System.Collections.CollectionEventTypeEnum.ItemRemoved:
					{
						Jaltevio.ObjectSets.ObjectSet objectSet = e.Item as Jaltevio.ObjectSets.ObjectSet;
						// Runs before UpdateMaxIndex and removes the set's attributes from both 2D
						// and 3D views.
						EraseAllAttributes(objectSet);
						HandleEvents(objectSet, false);
						UpdateMaxIndex(objectSet);
						break;
					}
				case Jaltevio.System.Collections.CollectionEventTypeEnum.Cleared:
					foreach (Jaltevio.ObjectSets.ObjectSet objectSet in Application.Project.ObjectSets)
					{
						EraseAllAttributes(objectSet);
						HandleEvents(objectSet, false);
					}
					Application.Project.ResetMaximumIndex(typeof(Jaltevio.ObjectSets.ObjectSet));
					break;
			}
		}

		private void OnPointCloudsChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
            this.UIThread((Action)(() => TSOnPointCloudsChanged(sender, e)));
        }

        /// <summary>
        /// Point clouds follow the object-set pattern, except that removal takes the cloud out of
        /// the views directly.
        /// </summary>
        private void TSOnPointCloudsChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            switch (e.EventType)
			{
				case Jaltevio.System.Collections.CollectionEventTypeEnum.ItemAdded:
					{
						Jaltevio.PointClouds.PointCloud pointCloud = e.Item as Jaltevio.PointClouds.PointCloud;
						pointCloud.MustBeSaved = true;
						AssignUniqueName(pointCloud, false);
						HandleEvents(pointCloud, true);
						break;
					}
				case Jaltevio.System.Collections.CollectionEventTypeEnum.ItemRemoved:
					{
						Jaltevio.PointClouds.PointCloud pointCloud = e.Item as Jaltevio.PointClouds.PointCloud;
						m_multiImageViewTab.Remove(e.Item, false);
						HandleEvents(pointCloud, false);
						UpdateMaxIndex(pointCloud);
						break;
					}

				// Clearing only unhooks the clouds and resets their index; nothing is removed from
				// the views here.
				case Jaltevio.System.Collections.CollectionEventTypeEnum.Cleared:
					foreach (Jaltevio.PointClouds.IPointCloud pointCloud in Application.Project.PointClouds)
					{
						Jaltevio.PointClouds.PointCloud pc = (Jaltevio.PointClouds.PointCloud)pointCloud;
						HandleEvents(pc, false);
					}
					Application.Project.ResetMaximumIndex(typeof(Jaltevio.PointClouds.PointCloud));
					break;
			}
		}

		private void OnMiscObjectsChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
            this.UIThread((Action)(() => TSOnMiscObjectsChanged(sender, e)));
        }

        private void TSOnMiscObjectsChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
        }

		/// <summary>
		/// Runs when another page of the tab is shown. The current item is kept if it is on the new
		/// page. Otherwise the most recently selected item on that page is chosen, by scanning the
		/// selection from its end, with the page's top-left item as the fallback.
		/// </summary>
		private void OnMultiImageViewTabSelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
		{
			if (CurrentMultiImageViewItem != null && m_multiImageViewTab.CurrentMultiImageView.Contains(CurrentMultiImageViewItem))
				return;

			for (int i = m_multiImageViewTab.Selection.Count - 1; i >= 0; i--)
			{
				if (m_multiImageViewTab.CurrentMultiImageView.Contains(m_multiImageViewTab.Selection[i]))
				{
					CurrentMultiImageViewItem = m_multiImageViewTab.Selection[i];
					return;
				}
			}

			// AutoSelect is off only for this assignment; PropertyRestore puts the old value back
			// when it is disposed.
			using (new PropertyRestore(m_multiImageViewTab, "AutoSelect", false))
				CurrentMultiImageViewItem = m_multiImageViewTab.CurrentMultiImageView[0, 0];
		}

        /// <summary>
        /// The double-clicked gallery item arrives as sender and is shown in the tab, and the last
        /// item of the selection becomes current.
        /// </summary>
        private void OnImageGalleryItemDoubleClick(object sender, System.EventArgs e)
        {

            m_multiImageViewTabDragDropHandler.Add(sender);
			CurrentMultiImageViewItem = m_multiImageViewTab.Selection[m_multiImageViewTab.Selection.Count - 1];
        }

		/// <summary>
		/// A selected 2D image view joins the windows that zoom together, and every newly selected
		/// item becomes current.
		/// </summary>
		private void OnMultiImageViewSelectionAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			Jaltevio.Images.MultiImageView.Item multiImageViewItem = e.Item as Jaltevio.Images.MultiImageView.Item;
			if (multiImageViewItem.ImageViewWindow is Jaltevio.Images.IImageView)
				m_multiZoomingTool.SynchronizedWindows.Add(multiImageViewItem.ImageViewWindow);
			CurrentMultiImageViewItem = multiImageViewItem;
		}

		private void OnMultiImageViewSelectionRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			Jaltevio.Images.MultiImageView.Item multiImageViewItem = e.Item as Jaltevio.Images.MultiImageView.Item;
			if (multiImageViewItem.ImageViewWindow is Jaltevio.Images.IImageView)
				m_multiZoomingTool.SynchronizedWindows.Remove(multiImageViewItem.ImageViewWindow);
		}

		/// <summary>
		/// Clearing the selection drops every window from synchronized zooming.
		/// </summary>
		private void OnMultiImageViewSelectionCleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			m_multiZoomingTool.SynchronizedWindows.Clear();
		}

		/// <summary>
		/// A press with any button activates the item. A right press also opens the shared 3D or 2D
		/// context menu at the pointer, converted to screen coordinates.
		/// </summary>
		private void OnMultiImageViewItemMouseDown(object sender, MouseEventArgs e)
		{
			Jaltevio.Images.MultiImageView.Item multiImageViewItem = sender as Jaltevio.Images.MultiImageView.Item;
			CurrentMultiImageViewItem = multiImageViewItem;
			if (e.Button == MouseButtons.Right)
			{
				if (multiImageViewItem.Dimension == 3)
					m_threeDImageViewContextMenu.Show(multiImageViewItem.PointToScreen(new Point(e.X, e.Y)));
				else
					m_twoDImageViewContextMenu.Show(multiImageViewItem.PointToScreen(new Point(e.X, e.Y)));
			}
		}

		/// <summary>
		/// A close already cancelled by an earlier handler isn't prompted again. Otherwise the
		/// window's objects that need saving are offered for saving, and choosing Cancel keeps the
		/// item open.
		/// </summary>
		private void OnMultiImageViewItemClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (e.Cancel)
				return;

            Jaltevio.Images.MultiImageView.Item item = sender as Jaltevio.Images.MultiImageView.Item;
            ISaveableCollection saveables = SaveablesWatcher.GetSaveables(item.ImageViewWindow as Control, true, true);

			if (Application.Project.Save(ref saveables, true, true, true) == SaveDialogResultEnum.Cancel)
				e.Cancel = true;
		}

		/// <summary>
		/// After the item closes, project objects tied to its window go with it: its interactive
		/// and automatic object sets, and, when AutoDisplayTwoDImages is on, the images it
		/// displayed.
		/// </summary>
		private void OnMultiImageViewItemAfterClosing(object sender, System.EventArgs e)
		{
			Jaltevio.Images.MultiImageView.Item multiImageViewItem = sender as Jaltevio.Images.MultiImageView.Item;

			IObjectSet interactiveObjectSet = Application.Project.GetInteractiveObjectSet(multiImageViewItem.ImageViewWindow);
            if (interactiveObjectSet != null && Application.Project.ObjectSets.Contains(interactiveObjectSet))
                Application.Project.ObjectSets.Remove(interactiveObjectSet);

			IObjectSet automaticObjectSet = Application.Project.GetAutomaticObjectSet(multiImageViewItem.ImageViewWindow);
            if (automaticObjectSet != null && Application.Project.ObjectSets.Contains(automaticObjectSet))
                Application.Project.ObjectSets.Remove(automaticObjectSet);

			// Runs from the end, so indices stay valid if Data shrinks while images are removed.
			for (int i = multiImageViewItem.ImageViewWindow.Data.Count - 1; i >= 0; i--)
			{
				object dataObject = multiImageViewItem.ImageViewWindow.Data[i];
				if (dataObject is Jaltevio.Images.IImage &&
						Application.Settings.Images.AutoDisplayTwoDImages)
					Application.Project.Images.Remove(dataObject as Jaltevio.Images.IImage);
			}

			if (CurrentImageView != null)
				if (CurrentImageView.Data.Count > 0)
					UpdateNameAndResolutionInStatusBar(CurrentImageView.Data[0]);
				else
					UpdateNameAndResolutionInStatusBar(null);
			// Forces a garbage collection, so memory held by the closed window's data can be
			// reclaimed now instead of at the next automatic collection.
			System.GC.Collect();
		}

		/// <summary>
		/// Moves the flat-field or dark-current button: it is hidden on the item showing the
		/// previous image and shown on the first item showing the new one. An image with no item,
		/// or a null image, is skipped.
		/// </summary>
		private void OnCaptureToolPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "FlatField":
					{
						Jaltevio.Images.IImage previousFlatField = e.PreviousValue as Jaltevio.Images.IImage;
						Jaltevio.Images.IImage currentFlatField = Application.CaptureTool.FlatField;
						if (previousFlatField != null)
						{
							Jaltevio.Images.MultiImageView.Item multiImageViewItem = m_multiImageViewTab.FindFirst(previousFlatField);
							if (multiImageViewItem != null) multiImageViewItem.FlatFieldButtonVisible = false;
						}
						if (currentFlatField != null)
						{
							Jaltevio.Images.MultiImageView.Item multiImageViewItem = m_multiImageViewTab.FindFirst(currentFlatField);
							if (multiImageViewItem != null) multiImageViewItem.FlatFieldButtonVisible = true;
						}
						break;
					}
				case "DarkCurrent":
					{
						Jaltevio.Images.IImage previousDarkCurrent = e.PreviousValue as Jaltevio.Images.IImage;
						Jaltevio.Images.IImage currentDarkCurrent = Application.CaptureTool.DarkCurrent;
						if (previousDarkCurrent != null)
						{
							Jaltevio.Images.MultiImageView.Item multiImageViewItem = m_multiImageViewTab.FindFirst(previousDarkCurrent);
							if (multiImageViewItem != null) multiImageViewItem.DarkCurrentButtonVisible = false;
						}
						if (currentDarkCurrent != null)
						{
							Jaltevio.Images.MultiImageView.Item multiImageViewItem = m_multiImageViewTab.FindFirst(currentDarkCurrent);
							if (multiImageViewItem != null) multiImageViewItem.DarkCurrentButtonVisible = true;
						}
						break;
					}
			}
		}

		/// <summary>
		/// The capture tool asks for a window. The new item is added to the tab, its window is
		/// returned through e.Window, and the item becomes current.
		/// </summary>
		private void OnCaptureToolRequestNewWindow(object sender, Jaltevio.Images.RequestNewWindowEventArgs e)
		{
			Jaltevio.Images.MultiImageView.Item multiImageViewItem = this.m_multiImageViewTab.Add(e.Item);
			e.Window = multiImageViewItem.ImageViewWindow;
			CurrentMultiImageViewItem = multiImageViewItem;
		}

		/// <summary>
		/// Writes "(x, y) = value" into the pixel-value label with invariant formatting.
		/// Coordinates use up to two decimals in a width of 4, so x 3.5 and y 120 give "( 3.5,
		/// 120)". A null value leaves out " = ".
		/// </summary>
		private void OnValuePickingToolValuePicked(object sender, Jaltevio.Windows.ValuePickedEventArgs e)
		{
			System.Globalization.NumberFormatInfo ni = System.Globalization.NumberFormatInfo.InvariantInfo;
			// Primitives print as they are. Array elements are each formatted as "{0,3:0.###}, "
			// and the trailing ", " is cut off, so {1.5, 2, 3.14159} gives "1.5,   2, 3.142".
			// Objects whose ToString returns only their type name print as empty text.
			string value = e.Value == null
							? null
							: e.Value.GetType().IsPrimitive
								? e.Value.ToString()
								: e.Value.GetType().IsArray
									? ((IEnumerable)e.Value).Cast<object>().Aggregate("", (current, o) => current + string.Format(ni, "{0,3:0.###}, ", o)).Substring(0,
										((IEnumerable)e.Value).Cast<object>().Aggregate("", (current, o) => current + string.Format(ni, "{0,3:0.###}, ", o)).Length -
										2
									)
									:
										e.Value.ToString() == e.Value.GetType().FullName
											? ""
                                            : e.Value.ToString();
			m_pixelValueToolStripStatusLabel.Text = string.Format(ni, "({0,4:0.##}, {1,4:0.##}){2}{3}", e.DataCoordinates.X.Value, e.DataCoordinates.Y.Value, value != null ? " = " : "", value);
		}

		/// <summary>
		/// Joins the toolbar after the existing ones. On a horizontal panel it goes at the right
		/// edge of the furthest control, on the first row's top; toolbars ending at 200 and 350 put
		/// it at x 350. On a vertical panel it goes below the lowest control, at the first row's
		/// left.
		/// </summary>
		private void Add(Jaltevio.Windows.Toolbar toolbar, ToolStripPanel panel)
		{
			int x = 0, y = 0;
			foreach (Control control in panel.Controls)
				if (panel.Orientation == Orientation.Horizontal)
					x = Math.Max(x, control.Location.X + control.Size.Width);
				else
					y = Math.Max(y, control.Location.Y + control.Size.Height);

			if (panel.Rows.Length != 0)
			{
				if (panel.Orientation == Orientation.Horizontal)
					y = panel.Rows[0].Bounds.Top;
				else if (panel.Orientation == Orientation.Vertical)
					x = panel.Rows[0].Bounds.Left;
			}
			panel.Join(toolbar, new Point(x, y));
		}

		/// <summary>
		/// Passes through to the project, which owns the naming. isRenaming is true only when
		/// reacting to a name change.
		/// </summary>
		private void AssignUniqueName(object obj, bool isRenaming)
		{
			Application.Project.AssignUniqueName(obj, isRenaming);
		}

		/// <summary>
		/// Hands the removed object to the project's maximum-index update.
		/// </summary>
		private void UpdateMaxIndex(object objRemoved)
		{
			Application.Project.UpdateMaximumIndexAfterRemoval(objRemoved);
		}

		/// <summary>
		/// Removes everything that displays os from all views. 2D image views hold its attributes
		/// directly in Data, while 3D views hold viewers whose Data is the attribute.
		/// </summary>
		private void EraseAllAttributes(Jaltevio.ObjectSets.ObjectSet os)
		{
			// Works on a snapshot array of the views. Each Data list is walked from the end, so
			// removals don't shift entries still to be visited.
			IWindow[] imageViews = new IWindow[m_multiImageViewTab.ImageViews.Count];
			m_multiImageViewTab.ImageViews.CopyTo(imageViews, 0);
			foreach (IWindow imageView in imageViews)
			{
				if (imageView is Jaltevio.Images.IImageView)
				{
					for (int i = imageView.Data.Count - 1; i >= 0; i--)
					{
						Jaltevio.ObjectSets.IAttribute at = imageView.Data[i] as Jaltevio.ObjectSets.IAttribute;
						if (at != null && at.ObjectSet == os)
							imageView.Data.Remove(at);
					}
				}
				else if (imageView is Jaltevio.Images.ThreeD.IImageView)
				{
					for (int i = imageView.Data.Count - 1; i >= 0; i--)
					{
						Jaltevio.Images.ThreeD.IViewer vvt = imageView.Data[i] as Jaltevio.Images.ThreeD.IViewer;
						if (vvt != null && (vvt as Jaltevio.Windows.IViewer).Data is Jaltevio.ObjectSets.IAttribute)
						{
							Jaltevio.ObjectSets.IAttribute at = (vvt as Jaltevio.Windows.IViewer).Data as Jaltevio.ObjectSets.IAttribute;
							if (at.ObjectSet == os)
								imageView.Data.Remove(vvt);
						}
					}
				}
			}
		}

		/// <summary>
		/// Replaces the image's resolution with an equivalent object from the calibration list.
		/// Nothing happens when the image carries the skip flag, has no resolution, or already uses
		/// an object from the list.
		/// </summary>
		private void SearchMatchingResolution(Jaltevio.Images.IImage image)
		{
			if (ExtendedPropertiesHelper.Value[image, m_skipResolutionMatchingPropertyName] != null)
				return;

			Jaltevio.Measurements.IResolution resolution = image.Resolution;
			if (resolution == null)
				return;

			// This is a reference comparison: only the same object counts, not an equal one.
			foreach (IResolution res in Application.Settings.Calibration.Resolutions)
				if (resolution == res)
					return;

            Jaltevio.Measurements.IResolution resToUse = null;
            // The first compatible entry in list order wins, and a candidate's axes must match
            // exactly.
            foreach (Jaltevio.Measurements.IResolution res in Application.Settings.Calibration.Resolutions)
            {
                if (res.Axes == resolution.Axes)
                {
                    bool compatible = true;
                    // Visits the axis bit values 1, 2, 4, 8 and 16, and checks only those present
                    // in the candidate's axes.
                    for (int bit = 1; bit <= 16; bit *= 2)
                    {
                        AxisEnum axis = (AxisEnum)bit;
                        if ((axis & res.Axes) == axis)
                        {
                            if (!res.Unit[axis].IsCompatible(resolution.Unit[axis]))
                            {
                                compatible = false;
                                break;
                            }

                            double v1 = res.Value[axis];
                            // The value is pixels per unit, so 1/value is the size of one pixel.
                            // That size goes through the image unit's Convert with the candidate's
                            // unit and is inverted back. For example, an image at 2 per µm against
                            // a candidate at 2000 per mm: 0.5 µm becomes 0.0005 mm, which inverts
                            // to 2000, a ratio of 1.
                            double v2 = 1 / resolution.Unit[axis].Convert(1 / resolution.Value[axis], res.Unit[axis]);
                            // Values must agree within 0.1% relative: 2000 against 2001 differs by
                            // 0.05% and matches. A zero candidate matches only zero.
                            if (v1 == 0)
                                compatible = (v2 == 0);
                            else
                                compatible = Math.Abs(v2 / v1 - 1) < 1e-3;

                            if (!compatible)
                                break;
                        }
                    }
                    if (compatible)
                    {
                        resToUse = res;
                        break;
                    }
                }
            }

            // Assigned inside a PropertyRestore on Saved, so the Saved property is put back after
            // the assignment.
            if (resToUse != null) using (new PropertyRestore(image, "Saved"))
                    image.Resolution = resToUse;
		}
		/// <summary>
		/// Keys of the extended properties that the handlers above read or write.
		/// </summary>
		private static Jaltevio.System.LIString m_namePropertyName = new Jaltevio.System.LIString("Property.Object.Name");
		private static Jaltevio.System.LIString m_currentConfigurationPropertyName = new Jaltevio.System.LIString("Property.Device.CurrentConfiguration");
		private static Jaltevio.System.LIString m_skipResolutionMatchingPropertyName = new Jaltevio.System.LIString("Property.Internal.Image.SkipResolutionMatching");
        private static Jaltevio.System.LIString m_applyFitToWindowPropertyName = new Jaltevio.System.LIString("Property.Internal.Image.ApplyFitToWindow");

		#region Docking
		/// <summary>
		/// Gives each docked content the persist string taken from the control's Name at docking
		/// time, which identifies the panel in a saved layout.
		/// </summary>
		internal class DockHandler : DockContentHandler
		{
			private string m_persistentName;

			public DockHandler(DockContent dockContent, Control control) : base(dockContent)
			{
				m_persistentName = control.Name;
				GetPersistStringCallback = new GetPersistStringCallback(GetPersistString);
			}

			protected virtual string GetPersistString()
			{
				return m_persistentName;
			}
		}
		#endregion

		#region Help
		/// <summary>
		/// Registers help topics for the form and its main panels. The gallery topic is attached to
		/// the bottom pane rather than to the gallery control itself.
		/// </summary>
		private void HelpInitialize()
		{
			GeneralHelpEnabled = true;

			// Multi Image View
			Helper.SetHelp(Application.HelpProvider, m_multiImageViewTab, "Documentation.VisualizationWindow");

			// Image View Properties
			Helper.SetHelp(Application.HelpProvider, m_imageViewPropertiesView, "Documentation.VisualizationWindow");

			// Image Gallery
			Helper.SetHelp(Application.HelpProvider, m_bottomContextualViewPane, "Documentation.ImageGallery");

			// Activity Toolbox View
			Helper.SetHelp(Application.HelpProvider, m_activityToolboxView, "Documentation.Tasks");
		}

		/// <summary>
		/// True binds the Introduction topic to the whole form; false removes the form's help.
		/// </summary>
		internal bool GeneralHelpEnabled
		{
			set
			{
				if (value)
					Helper.SetHelp(Application.HelpProvider, this, "Documentation.Introduction");
				else
					Application.HelpProvider.ResetShowHelp(this);
			}
		}
		#endregion Help

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: a full-window tool strip container whose bottom panel holds the status
		/// strip with the name, resolution and pixel-value labels. InitializeDockPanel later moves
		/// the status strip under the image view tab.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.m_statusStrip = new System.Windows.Forms.StatusStrip();
            this.m_nameToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_resolutionToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_pixelValueToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_toolStripContainer.BottomToolStripPanel.SuspendLayout();
            this.m_toolStripContainer.SuspendLayout();
            this.m_statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_toolStripContainer
            // 
            // 
            // m_toolStripContainer.BottomToolStripPanel
            // 
            this.m_toolStripContainer.BottomToolStripPanel.Controls.Add(this.m_statusStrip);
            // 
            // m_toolStripContainer.ContentPanel
            // 
            this.m_toolStripContainer.ContentPanel.Size = new System.Drawing.Size(821, 502);
            this.m_toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_toolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.m_toolStripContainer.Name = "m_toolStripContainer";
            this.m_toolStripContainer.Size = new System.Drawing.Size(821, 549);
            this.m_toolStripContainer.TabIndex = 0;
            this.m_toolStripContainer.Text = "toolStripContainer1";
            // 
            // m_statusStrip
            // 
            this.m_statusStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.m_statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_nameToolStripStatusLabel,
            this.m_resolutionToolStripStatusLabel,
            this.m_pixelValueToolStripStatusLabel});
            this.m_statusStrip.Location = new System.Drawing.Point(0, 0);
            this.m_statusStrip.Name = "m_statusStrip";
            this.m_statusStrip.Size = new System.Drawing.Size(821, 22);
            this.m_statusStrip.TabIndex = 0;
            this.m_statusStrip.Text = "m_statusStrip";
            // 
            // m_nameToolStripStatusLabel
            // 
            this.m_nameToolStripStatusLabel.AutoSize = true;
            this.m_nameToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.m_nameToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.m_nameToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_nameToolStripStatusLabel.Name = "nameToolStripStatusLabel";
            this.m_nameToolStripStatusLabel.Size = new System.Drawing.Size(200, 17);
            this.m_nameToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_resolutionToolStripStatusLabel
            // 
            this.m_resolutionToolStripStatusLabel.AutoSize = true;
            this.m_resolutionToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.m_resolutionToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.m_resolutionToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_resolutionToolStripStatusLabel.Name = "resolutionToolStripStatusLabel";
            this.m_resolutionToolStripStatusLabel.Size = new System.Drawing.Size(300, 17);
            this.m_resolutionToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pixelValueToolStripStatusLabel
            // 
            this.m_pixelValueToolStripStatusLabel.AutoSize = true;
            this.m_pixelValueToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.m_pixelValueToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.m_pixelValueToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_pixelValueToolStripStatusLabel.Name = "pixelValueToolStripStatusLabel";
            this.m_pixelValueToolStripStatusLabel.Size = new System.Drawing.Size(300, 17);
            this.m_pixelValueToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.m_toolStripContainer);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Aphelion 4 Lab";
            this.m_toolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this.m_toolStripContainer.BottomToolStripPanel.PerformLayout();
            this.m_toolStripContainer.ResumeLayout(false);
            this.m_toolStripContainer.PerformLayout();
            this.m_statusStrip.ResumeLayout(false);
            this.m_statusStrip.PerformLayout();
            this.ResumeLayout(false);

		}

        private Aphelion4.Menus.MainMenu m_mainMenu;
        private Aphelion4.Toolbars.MainToolbar m_mainToolbar;
        private DockPanel m_dockPanel;
        private Aphelion4.Activities.ActivityToolboxView m_activityToolboxView;
        private Jaltevio.Gallery.GalleryView m_imageGallery;
        /// <summary>
        /// Placeholder content that keeps the top-right pane present while no activity view is
        /// shown there.
        /// </summary>
        private DockContent m_dummyTopRightContextualContent;
        /// <summary>
        /// Pane that receives the current activity's top-right views. It is reassigned on activity
        /// switches.
        /// </summary>
        private DockPane m_topRightContextualViewPane;
        private DockContent m_dummyBottomRightContextualContent;
        private DockPane m_bottomRightContextualViewPane;
        /// <summary>
        /// The gallery's pane, shared with the activities' bottom contextual views.
        /// </summary>
        private DockPane m_bottomContextualViewPane;
        private Jaltevio.Images.MultiImageViewTab m_multiImageViewTab;
        internal Jaltevio.Images.MultiImageViewTabDragDropHandler m_multiImageViewTabDragDropHandler;
        private Aphelion4.Controls.ImageViewPropertiesView m_imageViewPropertiesView;
        private Aphelion4.Menus.TwoDImageViewContextMenu m_twoDImageViewContextMenu;
        private Aphelion4.Menus.ThreeDImageViewContextMenu m_threeDImageViewContextMenu;
        private Jaltevio.Windows.ValuePickingTool m_valuePickingTool;
        private Jaltevio.Windows.MultiZoomingTool m_multiZoomingTool;
        private Jaltevio.Windows.ZoomingToolbar m_zoomingToolbar;
        private Jaltevio.Images.MultiImageViewToolbar m_multiImageViewToolbar;
        internal Jaltevio.System.ProgressDialog m_progressDialog;
        /// <summary>
        /// Backing field of CurrentMultiImageViewItem. Assign it only through that setter, so the
        /// item's events, input map and IsActive flag stay consistent.
        /// </summary>
        private Jaltevio.Images.MultiImageView.Item m_currentMultiImageViewItem;
        private Aphelion4.Activities.Settings.Acquisition m_settingsAcquisitionActivity;
        private Aphelion4.Activities.Settings.Calibration m_settingsCalibrationActivity;
        private Aphelion4.Activities.Acquisition m_acquisitionActivity;
        private Aphelion4.Activities.ObjectExtraction m_filteringSegmentationActivity;
        private Aphelion4.Activities.Editing m_binaryEditingActivity;
        private Aphelion4.Activities.Measurements m_measurementsActivity;
        private Aphelion4.Activities.Report m_reportActivity;
        private IUndoableActionStack m_undoableActionStack;
        private Jaltevio.Measurements.Profile m_defaultChartData;
        /// <summary>
        /// Created on the first subscription; see the event accessors.
        /// </summary>
        private WeakMulticastDelegate m_propertyChanging;
        private WeakMulticastDelegate m_propertyChanged;
        /// <summary>
        /// Records whether WM_SETREDRAW has turned painting off.
        /// </summary>
        private bool m_suspendUpdate;

        /// <summary>
        /// Win32 message that turns a window's repainting off or on.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;

        private System.ComponentModel.IContainer components;
        private ToolStripContainer m_toolStripContainer;
        private StatusStrip m_statusStrip;
        private ToolStripStatusLabel m_nameToolStripStatusLabel;
        private ToolStripStatusLabel m_resolutionToolStripStatusLabel;
        private ToolStripStatusLabel m_pixelValueToolStripStatusLabel;
    }
}
