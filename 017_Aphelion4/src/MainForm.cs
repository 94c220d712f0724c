/*
 * Builds and runs the application's main window. The constructor reads settings, creates the
 * menus, toolbars, galleries, multi-image-view tab and activities, and wires command containers
 * and collection events. OnLoad then builds the dock layout, and OnShown loads the project, picks
 * the current view and activity, and runs startup scripts. Settings.Apply is called with phases 1
 * and 2 in the constructor, 3 in OnLoad and 4 in OnShown, so the order of these stages matters.
 * Project collection events are marshalled to the UI thread and keep unique names, displayed
 * views, galleries and event subscriptions in step with the project. Activity switches swap
 * contextual dock views, right-side toolbars and command containers, while closing saves the
 * project and settings before tearing down images, the capture device and the program.
 */
using System.Linq;
using Jaltevio;

namespace Aphelion4
{
	public partial class MainForm : System.Windows.Forms.Form, Jaltevio.System.IPropertyChangeEvents, Jaltevio.System.ISuspendUpdate
	{
        /// <summary>
        /// Names of extended properties read through ExtendedPropertiesHelper: the object name, a
        /// device's current configuration, and two internal image markers that control resolution
        /// matching and deferred fit-to-window.
        /// </summary>
        static private Jaltevio.System.LIString m_namePropertyName = new Jaltevio.System.LIString("Property.Object.Name");
        static private Jaltevio.System.LIString m_currentConfigurationPropertyName = new Jaltevio.System.LIString("Property.Device.CurrentConfiguration");
        static private Jaltevio.System.LIString m_skipResolutionMatchingPropertyName = new Jaltevio.System.LIString("Property.Internal.Image.SkipResolutionMatching");
        static private Jaltevio.System.LIString m_applyFitToWindowPropertyName = new Jaltevio.System.LIString("Property.Internal.Image.ApplyFitToWindow");

        private Aphelion4.Menus.MainMenu m_mainMenu;
        private Aphelion4.Toolbars.MainToolbar m_mainToolbar;
        private WeifenLuo.WinFormsUI.Docking.DockPanel m_dockPanel;
        private Aphelion4.Activities.ActivityToolboxView m_activityToolboxView;
        private Jaltevio.Gallery.GalleryView m_imageGallery;
        private Jaltevio.Gallery.GalleryView m_objectSetGallery;
        private Jaltevio.Gallery.GalleryView m_pointCloudGallery;
        private Jaltevio.Gallery.GalleryView m_miscObjectsGallery;
        /// <summary>
        /// The two dummy contents keep the right-hand panes occupied while no activity contributes
        /// views there. Each pane field records where the next activity's contextual views are
        /// docked.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DockContent m_dummyTopRightContextualContent;
        private WeifenLuo.WinFormsUI.Docking.DockPane m_topRightContextualViewPane;
        private WeifenLuo.WinFormsUI.Docking.DockContent m_dummyBottomRightContextualContent;
        private WeifenLuo.WinFormsUI.Docking.DockPane m_bottomRightContextualViewPane;
        private WeifenLuo.WinFormsUI.Docking.DockPane m_bottomContextualViewPane;
        private Jaltevio.Images.MultiImageViewTab m_multiImageViewTab;
        /// <summary>
        /// Internal, and used here to display 3D images, items double-clicked in the image gallery,
        /// and images re-added after a dimension change.
        /// </summary>
        internal Jaltevio.Images.MultiImageViewTabDragDropHandler m_multiImageViewTabDragDropHandler;
        private Aphelion4.Controls.ImageViewPropertiesView m_imageViewPropertiesView;
        private Aphelion4.Menus.TwoDImageViewContextMenu m_twoDImageViewContextMenu;
        private Aphelion4.Menus.ThreeDImageViewContextMenu m_threeDImageViewContextMenu;
        private Jaltevio.Windows.ValuePickingTool m_valuePickingTool;
        private Jaltevio.Windows.MultiZoomingTool m_multiZoomingTool;
        private Jaltevio.Windows.ZoomingToolbar m_zoomingToolbar;
        private Jaltevio.Images.MultiImageViewToolbar m_multiImageViewToolbar;
        private Aphelion4.Toolbars.InteractiveShapesToolbar m_interactiveShapesToolbar;
        internal Jaltevio.System.ProgressDialog m_progressDialog;
        private Aphelion4.Activities.Settings.Acquisition m_settingsAcquisitionActivity;
        private Aphelion4.Activities.Settings.Calibration m_settingsCalibrationActivity;
        private Aphelion4.Activities.Acquisition m_acquisitionActivity;
        private Aphelion4.Activities.ObjectExtraction m_filteringSegmentationActivity;
        private Aphelion4.Activities.Editing m_binaryEditingActivity;
        private Aphelion4.Activities.Measurements m_measurementsActivity;
        private Aphelion4.Activities.Report m_reportActivity;
        private Aphelion4.Activities.Kriging m_krigingActivity;
        private Aphelion4.Activities.Developer m_developerActivity;
        private Jaltevio.System.IUndoableActionStack m_undoableActionStack;
        private Jaltevio.Measurements.Profile m_defaultChartData;
        /// <summary>
        /// Null until the first subscription through the event accessors in MainForm.Public.cs.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_propertyChanging;
        private Jaltevio.System.WeakMulticastDelegate m_propertyChanged;

		public MainForm()
		{
            this.KeyPreview = true;

            // The main form and a fresh project are registered on Application before any settings
            // are read, so both can be reached through Application while settings load.
            // IsInitializing is cleared only at the very end of this constructor.
            Application.IsInitializing = true;
            Application.m_mainForm = this;
            Application.m_project = new Aphelion4.Projects.Project();

            try
            {
                // Default settings are read before user settings. A failure is reported and
                // startup continues with whatever was read.
                Program.m_startupForm.Status = Jaltevio.Library.LocalizedString("Loading configuration");
                Application.ReadDefaultSettings();
                Application.ReadSettings();
            }
            catch (System.Exception e)
            {
                Jaltevio.Library.ExceptionHandler.HandleException(e);
            }

            #region Applying settings
            try
            {
                Program.m_startupForm.Status = Jaltevio.Library.LocalizedString("Applying configuration");
                // The first of four application phases. This one runs before any control exists;
                // phase 2 runs after the form is built, phase 3 in OnLoad and phase 4 in OnShown.
                Application.Settings.Apply(1);
            }
            catch (System.Exception e)
            {
                Jaltevio.Library.ExceptionHandler.HandleException(e);
            }
            #endregion

            #region Start of component initialization

            Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("MainForm.Main Form"));
            InitializeComponent();
            //
            // End of form designer support.
            //

            string betaText = "";

            // Bits 1 and 4 of the result are tested independently. For example, a value of 5 sets
            // both, giving the evaluation text followed by a newline and the restriction text.
            int licenseType = _Dummy(-1);
            string extra = "";
            
            if ((licenseType & 1) != 0) // evaluation license
                extra = Jaltevio.Library.LocalizedString("License.EVALUATION") + " ";

            if ((licenseType & 4) != 0) // usage restricted license
            {
                System.Text.StringBuilder data1 = new System.Text.StringBuilder(256);
                GetUsageRestrictionData1(data1);
                string str = data1.ToString();
                // A string holding both "{0}" and ";" is split at the semicolons: the first part
                // is localized and used as the format, and the second part fills {0}. For example,
                // "A {0};B" becomes the localized "A {0}" formatted with "B". Any other string is
                // appended unchanged.
                if (str.Contains("{0}") && str.Contains(";"))
                {
                    string[] datas = str.Split(';');
                    extra += (string.IsNullOrEmpty(extra) ? "" : "\n") + string.Format(Jaltevio.Library.LocalizedString(datas[0]), datas[1]);
                }
                else
                {
                    extra += (string.IsNullOrEmpty(extra) ? "" : "\n") + str;
                }
            }

            // The parenthesised suffix is added only when at least one license text was collected.
            this.Text = string.Format("{0}{1}{2}", Application.AssemblyProduct, betaText,
                string.IsNullOrEmpty(extra) ? "" : " (" + extra + ")");

            this.Icon = Properties.Resources.Aphelion4Logo1_64_32_16;
            m_mainMenu = new Menus.MainMenu();
            m_mainToolbar = new Toolbars.MainToolbar();
            m_activityToolboxView = new Aphelion4.Activities.ActivityToolboxView();
            m_imageGallery = new Jaltevio.Gallery.GalleryView();
            m_objectSetGallery = new Jaltevio.Gallery.GalleryView();
            m_pointCloudGallery = new Jaltevio.Gallery.GalleryView();
            m_miscObjectsGallery = new Jaltevio.Gallery.GalleryView();
            m_multiZoomingTool = new Jaltevio.Windows.MultiZoomingTool();

            m_multiZoomingTool.ZoomingTool.AutoPanEnabled = true;
            m_multiZoomingTool.ZoomingTool.SmartFactors = false;

            m_zoomingToolbar = new Jaltevio.Windows.ZoomingToolbar();

            m_multiImageViewTab = new Jaltevio.Images.MultiImageViewTab();
            m_multiImageViewTab.ItemBackColor = System.Drawing.Color.Gray;
            m_multiImageViewTab.MultipleSelectionEnabled = true;
            // The TwoxTwo command is removed from the tab's container before that container is
            // added to the main menu and the view toolbar, so it appears in neither.
            m_multiImageViewTab.Commands.Remove(m_multiImageViewTab.Commands.TwoxTwo);
            m_multiImageViewToolbar = new Jaltevio.Images.MultiImageViewToolbar();
            m_multiImageViewTabDragDropHandler = new Jaltevio.Images.MultiImageViewTabDragDropHandler(m_multiImageViewTab);
            m_imageViewPropertiesView = new Aphelion4.Controls.ImageViewPropertiesView();
            m_imageViewPropertiesView.Icon = Aphelion4.Properties.Resources.Aphelion4Logo1_32;
            m_twoDImageViewContextMenu = new Menus.TwoDImageViewContextMenu();
            m_threeDImageViewContextMenu = new Menus.ThreeDImageViewContextMenu();
            m_valuePickingTool = new Jaltevio.Windows.ValuePickingTool();
            // Every picked value is written to the pixel-value status label.
            m_valuePickingTool.ValuePicked += OnValuePickingToolValuePicked;
            m_interactiveShapesToolbar = new Toolbars.InteractiveShapesToolbar();

            m_progressDialog = new Jaltevio.System.ProgressDialog();
            m_progressDialog.Owner = this;

            // default chart data
            m_defaultChartData = new Jaltevio.Measurements.Profile(10, Jaltevio.Geometry.AxisEnum.X | Jaltevio.Geometry.AxisEnum.Y);
            // Only the first three series titles are cleared, and this style goes into
            // m_defaultChartData.
            Jaltevio.Charts.ChartStyle chartStyle = new Jaltevio.Charts.ChartStyle(Jaltevio.Charts.ChartTypeEnum.ctLine);
            chartStyle.ChartTitle = Jaltevio.Library.LocalizedString("No data to display");
            chartStyle.SeriesTitle[0] = "";
            chartStyle.SeriesTitle[1] = "";
            chartStyle.SeriesTitle[2] = "";
            m_defaultChartData.ChartStyle = chartStyle;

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

            // When kriging is unavailable, m_krigingActivity stays null and is skipped during
            // registration below.
            if (Application.m_krigingAvailable)
            {
                Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("Activity.Kriging Model Generation"));
                m_krigingActivity = new Aphelion4.Activities.Kriging();
            }


            Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("Activity.Developer"));
            m_developerActivity = new Aphelion4.Activities.Developer();

            // Registration order is the order of Application.Activities. OnShown picks the first
            // allowed activity from it when none is current.
            Application.Activities.Add(m_settingsAcquisitionActivity);
            Application.Activities.Add(m_settingsCalibrationActivity);
            Application.Activities.Add(m_acquisitionActivity);

            if (m_krigingActivity != null)
                Application.Activities.Add(m_krigingActivity);

            Application.Activities.Add(m_filteringSegmentationActivity);
            Application.Activities.Add(m_binaryEditingActivity);
            Application.Activities.Add(m_measurementsActivity);
            Application.Activities.Add(m_reportActivity);
            Application.Activities.Add(m_developerActivity);

            // Each provider is wrapped separately, so a failure is reported and the remaining
            // providers still insert their activities.
            foreach (Aphelion4.Activities.IActivityProvider activityProvider in Application.m_activityProviders)
            {
                try
                {
                    activityProvider.InsertActivities();
                }
                catch (System.Exception e)
                {
                    Jaltevio.Library.ExceptionHandler.HandleException(e);
                }
            }

            // Paired with ResumeLayout at the end of the constructor, so the toolbars, menu and
            // status strip are laid out once.
            this.SuspendLayout();

            Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("MainForm.Toolbars"));

            #region Toolbars
            // The Add helper places each toolbar after the rightmost one already in the panel, so
            // the call order sets the left-to-right order.
            Add(m_mainToolbar, m_toolStripContainer.TopToolStripPanel);
            Add(m_zoomingToolbar, m_toolStripContainer.TopToolStripPanel);
            Add(m_multiImageViewToolbar, m_toolStripContainer.TopToolStripPanel);
            Add(m_interactiveShapesToolbar, m_toolStripContainer.TopToolStripPanel);
            m_interactiveShapesToolbar.Visible = false;

            Controls.Add(m_mainMenu.MenuObject);
	        #endregion

            Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("MainForm.Commands"));

            #region Command containers
            // Menu and toolbar receive different container sets: the menu also gets the tab,
            // gallery and developer commands, while both get the application and project commands.
            m_mainMenu.Add(Application.Commands);
            m_mainMenu.Add(Application.Project.Commands);
            m_mainMenu.Add(MultiImageViewTab.Commands);
            m_mainMenu.Add(ImageGallery.Commands);
            m_mainMenu.Add(ObjectSetGallery.Commands);
            m_mainMenu.Add(m_developerActivity.Commands);

            m_mainToolbar.Add(Application.Commands);
            m_mainToolbar.Add(Application.Project.Commands);

            m_mainMenu.Add(Application.AdministrationTool.Commands);
            m_mainMenu.Add(m_settingsCalibrationActivity.Commands);
            m_mainToolbar.Add(m_settingsCalibrationActivity.Commands);

            m_twoDImageViewContextMenu.Add(Application.Commands);
            m_threeDImageViewContextMenu.Add(Application.Commands);
            #endregion

            // Subscriptions are made before the galleries get their collections and before OnShown
            // loads the project, so items loaded later raise the handlers in this file.
            HandleEvents();

            m_imageGallery.Data = Application.Project.Images;
            m_objectSetGallery.Data = Application.Project.ObjectSets;
            m_pointCloudGallery.Data = Application.Project.PointClouds;
            m_miscObjectsGallery.Data = Application.Project.MiscObjects;

            m_zoomingToolbar.Add(m_multiZoomingTool.ZoomingTool.Commands);
            // Each zoom command is bound to the named input event given here, in addition to its
            // own.
            m_multiZoomingTool.ZoomingTool.Commands.IncreaseFactor.InputEvents.Add(
                new Jaltevio.Windows.InputEvent("Menu.Application.Image.Zoom +"));
            m_multiZoomingTool.ZoomingTool.Commands.DecreaseFactor.InputEvents.Add(
                new Jaltevio.Windows.InputEvent("Menu.Application.Image.Zoom -"));
            m_multiZoomingTool.ZoomingTool.Commands.ActualSize.InputEvents.Add(
                new Jaltevio.Windows.InputEvent("Menu.Application.Image.Actual Size"));
            m_multiZoomingTool.ZoomingTool.Commands.FitToWindow.InputEvents.Add(
                new Jaltevio.Windows.InputEvent("Menu.Application.Image.Fit To Window"));
            m_mainMenu.Add(m_multiZoomingTool.ZoomingTool.Commands);

            m_multiImageViewToolbar.Add(m_multiImageViewTab.Commands);

            // Image views that already exist are registered here; views created later are added by
            // OnMultiImageViewItemAdded.
            foreach (Jaltevio.Images.IImageView imageView in m_multiImageViewTab.ImageViews)
            {
                m_multiZoomingTool.Windows.Add(imageView);
                m_valuePickingTool.Windows.Add(imageView);
            }

            // Auto-sizing is turned off so the right panel, where activity toolbars are joined,
            // keeps a fixed 30-pixel width.
            m_toolStripContainer.RightToolStripPanel.Width = 30;
            m_toolStripContainer.RightToolStripPanel.AutoSize = false;

            #region Administration Tool
            Application.AdministrationTool.OptionsDialog.Pages.Add(new Aphelion4.Settings.FilesOptionsPage());
            Application.AdministrationTool.OptionsDialog.Pages.Add(new Aphelion4.Settings.AcquisitionOptionsPage());
            Application.AdministrationTool.OptionsDialog.Pages.Add(new Aphelion4.Settings.MeasurementsOptionsPage());
            Application.AdministrationTool.OptionsDialog.Pages.Add(new Aphelion4.Settings.ExtensionsOptionsPage());
            Application.AdministrationTool.OptionsDialog.Pages.Add(new Aphelion4.Settings.PluginsOptionsPage());
            Application.AdministrationTool.OptionsDialog.Pages.Add(new Aphelion4.Settings.StartupOptionsPage());
            Application.AdministrationTool.OptionsDialog.Pages.Add(new Aphelion4.Settings.ShortcutsOptionsPage());
            Application.AdministrationTool.OptionsDialog.Pages.Add(new Aphelion4.Settings.AdvancedOptionsPage());
            Application.AdministrationTool.OptionsDialog.CurrentPage = Application.AdministrationTool.OptionsDialog.Pages[0];
            // Administrator mode is entered automatically only when no administrator password is
            // set and the auto-enter setting is on.
            if (string.IsNullOrEmpty(Application.Settings.Identification.AdministratorPassword) &&
                Application.Settings.Identification.AutoEnterAdministratorMode)
            {
                Application.AdministrationTool.Logged = true;
            }
            #endregion

            Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("MainForm.Applying settings"));

            #region Applying settings
            Application.Settings.Apply(2);

            // When settings were imported, the defaults are written back at once and a top-most
            // information box is shown.
            if (Aphelion4.Settings.Helper.m_settingsImported)
            {
                Application.WriteDefaultSettings();
                RawMessageBox(this.Handle, Jaltevio.Library.LocalizedString("Imported administrator settings from the previous version"),
                    Application.AssemblyProduct, 0x00040040); // MB_ICONINFORMATION | MB_TOPMOST
            }
            #endregion

            m_statusStrip.Renderer = new StatusStripCustomRenderer();
            // Spring lets the pixel-value label take the status strip width left over by the other
            // two labels.
            m_pixelValueToolStripStatusLabel.Spring = true;
            m_pixelValueToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            #endregion
            // End of component initialization

            this.ResumeLayout();

            // The splash form is closed before the initialization flag is cleared and
            // Application.OnInitialized runs.
            Program.m_startupForm.Close();

            Application.IsInitializing = false;
            Application.OnInitialized();
		}

        /// <summary>
        /// The focus watcher is hooked up and phase 3 applied before the dock layout is built.
        /// HelpInitialize must follow InitializeDockPanel because it reads
        /// m_bottomContextualViewPane, which that method sets.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            
            Jaltevio.Windows.FocusWatcher.FocusChanged += OnControlFocusChanged;
            Application.Settings.Apply(3);

            InitializeDockPanel();
            HelpInitialize();
        }
	
		

		protected override void OnShown(System.EventArgs e)
		{
            // After the project loads, the view of the last image becomes current. For example,
            // with 3 images that is Images[2]. With no images, the top-left item of the first
            // multi-image view is used.
            Application.Project.Load();

            if (Application.Project.Images.Count > 0)
            {
                CurrentImageView = Application.ImageView(Application.Project.Images[Application.Project.Images.Count - 1]);
            }
            else
            {
                CurrentMultiImageViewItem = m_multiImageViewTab[0][0, 0];
            }

            // An activity restored from settings is kept. Otherwise the first activity in
            // registration order that IsAllowed for the current login state becomes current, and
            // none is set when all refuse.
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
            // Brings the image gallery to the front of the bottom pane it shares with the other
            // galleries and bottom views.
            ActivatePanel(m_imageGallery);

            Application.Settings.Apply(4);
			
			#region Automatic scripts
			// One try covers all three groups, so an exception in an earlier group skips the later
			// groups and is reported.
			try
			{
                RunScripts(Application.DefaultSettings.Plugins.Scripts);
                RunScripts(Application.Settings.Startup.Scripts);
                RunScripts(Program.m_args);
			}
            catch (System.Exception ex)
			{
                Jaltevio.Library.ExceptionHandler.HandleException(ex);
			}
			#endregion
	
            base.OnShown(e);
		}

        /// <summary>
        /// Each entry must be a file name string. Files whose extension a bitmap reader accepts are
        /// opened as images; all others must load as a script engine, otherwise an exception is
        /// thrown that stops the remaining entries.
        /// </summary>
        private void RunScripts(System.Collections.IEnumerable scripts)
        {
            foreach (string fileName in scripts)
            {
                // The list of reader extensions is rebuilt for every file from all registered
                // bitmap readers.
                System.Collections.Generic.List<string> extensions
                    = Jaltevio.Images.IO.Globals.BitmapReaders.SelectMany(reader => reader.Extensions).ToList();

                // The extension is lower-cased and its dot removed before the lookup. For example,
                // "scan.TIF" gives "tif", which is loaded as an image named "scan".
                if (extensions.IndexOf(System.IO.Path.GetExtension(fileName).ToLower().Substring(1)) >= 0)
                {
                    Jaltevio.Images.Image image = new Jaltevio.Images.Image(fileName);
                    image.Name = new Jaltevio.System.LIString(System.IO.Path.GetFileNameWithoutExtension(fileName));
                    Application.Images.Add(image);
                }
                else
                {
                    // Reading uses the silent conversion option. The resulting object is cast to
                    // IScriptEngine, and a null from that cast raises the exception below.
                    Jaltevio.Scripting.IScriptEngine scriptEngine = Jaltevio.IO.Globals.Readers.Read(fileName,
                        Jaltevio.IO.ConversionOptionsEnum.Silent) as Jaltevio.Scripting.IScriptEngine;
                    if (scriptEngine == null)
                    {
                        throw new System.Exception(string.Format(Jaltevio.Library.LocalizedString("Aphelion4.'{0}' is not a valid script file"), fileName));
                    }
                    scriptEngine.Run();
                }
            }
        }

        /// <summary>
        /// Both layout and move feed the stored window geometry, so settings track size and
        /// position as they change.
        /// </summary>
        protected override void OnLayout(System.Windows.Forms.LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            UpdateGeometry();
        }

        protected override void OnMove(System.EventArgs e)
        {
            base.OnMove(e);
            UpdateGeometry();
        }

        /// <summary>
        /// Closing deactivates the current activity and then asks to save the project. Cancelling
        /// the save, or an ActionCanceledException, keeps the window open, turns off restart, and
        /// reactivates the activity. Any other failure is reported
        /// and closing goes on.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            try
            {
                Application.CurrentActivity.Active = false;

                Jaltevio.IO.SaveDialogResultEnum saveDialogResult = Application.Project.Save(true, true, true);

                if (saveDialogResult == Jaltevio.IO.SaveDialogResultEnum.sdrCancel)
                {
                    e.Cancel = true;
                    Program.m_restart = false;
                    Application.CurrentActivity.Active = true;
                    return;
                }

                // Find<Developer>() relies on the Developer activity that the constructor always
                // registers.
                Application.Activities.Find<Aphelion4.Activities.Developer>().OutputView.RedirectConsoleOutput = false;
                Application.Activities.Find<Aphelion4.Activities.Developer>().OutputView.RedirectConsoleError = false;
                Application.WriteSettings();
                Application.AdministrationTool.SaveDefaultSettings(true, System.Windows.Forms.MessageBoxButtons.YesNo);
            }
            catch (Jaltevio.System.ActionCanceledException)
            {
                e.Cancel = true;
                Program.m_restart = false;
                Application.CurrentActivity.Active = true;
                return; // to easily cancel the exit in the debugger
            }
            catch (System.Exception ex)
            {
                Jaltevio.Library.ExceptionHandler.HandleException(ex);
            }

            // Only reached when closing was not cancelled above. Failures in image clearing,
            // capture shutdown or Program.Terminate are all ignored.
            try
            {
                Application.Project.Images.Clear(); // also removes the images from the MultiImageView
                Application.CaptureTool.CurrentDevice = null; // to turn off the camera/capture card and release ressource
                Program.Terminate();
            }
            catch
            {
            }

        }
	
		protected override void OnClosed(System.EventArgs e)
		{
			base.OnClosed(e);
		}
	









		/// <summary>
		/// Can be called again. An existing panel is torn down first: each content's control loses
		/// its Tag link and the content is hidden, so DockControl wraps those controls afresh. A
		/// new panel is then built, and the activity, the dummy panes, the image view document and
		/// the four galleries are docked into it.
		/// </summary>
		internal void InitializeDockPanel()
		{
			if (m_dockPanel != null)
			{
				foreach (WeifenLuo.WinFormsUI.Docking.DockContent dockContent in m_dockPanel.Contents)
				{
                    if (dockContent.DockHandler.Form.Controls.Count > 0)
                    {
                        dockContent.DockHandler.Form.Controls[0].Tag = null;
                    }
                    dockContent.Hide();
				}
                // Application.MainForm is this form, and DockPanel returns m_dockPanel. Here that
                // is still the old panel, while after the reassignment below the same expression
                // subscribes on the new one.
                Application.MainForm.DockPanel.ActiveContentChanged -= OnDockPanelActiveContentChanged;
                m_toolStripContainer.ContentPanel.Controls.Remove(m_dockPanel);
			}

			m_dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            m_dockPanel.Theme = new WeifenLuo.WinFormsUI.Docking.PlainTheme();
            Application.MainForm.DockPanel.ActiveContentChanged += OnDockPanelActiveContentChanged;

            // The form itself is passed as the ISuspendUpdate target for the whole docking
            // sequence.
            using (new Jaltevio.System.SuspendUpdateRestorer(this))
            {
                m_dockPanel.SuspendLayout(true);
                m_toolStripContainer.ContentPanel.Controls.Add(m_dockPanel);
                m_dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                m_dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
                // DockPanel reads portions above 1 as pixels, so the edges start at 75, 55, 360
                // and 157 pixels.
                m_dockPanel.DockTopPortion = 75;
                m_dockPanel.DockLeftPortion = 55;
                m_dockPanel.DockRightPortion = 360;
                m_dockPanel.DockBottomPortion = 150 + 7;

                // The task view is wrapped without a pane and then shown docked left with a
                // 61-pixel auto-hide size.
                WeifenLuo.WinFormsUI.Docking.DockContent dockContentTaskView = DockControl(m_activityToolboxView, null, "ActivityToolboxView");
                dockContentTaskView.TabText = Jaltevio.Library.LocalizedString("Tasks");
                dockContentTaskView.CloseButton = false;
                dockContentTaskView.AutoHidePortion = 61;
                dockContentTaskView.Show(m_dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockLeft);

                // contextual views dummies
                m_dummyTopRightContextualContent = new WeifenLuo.WinFormsUI.Docking.DockContent();
                m_dummyTopRightContextualContent.TabText = Jaltevio.Library.LocalizedString("Contextual properties");
                m_dummyTopRightContextualContent.CloseButton = false;
                m_dummyTopRightContextualContent.Show(m_dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockRight);
                // The pane the dummy lands in becomes the first top-right contextual pane. The
                // chart dummy is then split below it, taking 0.4 of its height.
                m_topRightContextualViewPane = m_dummyTopRightContextualContent.Pane;

                m_dummyBottomRightContextualContent = new WeifenLuo.WinFormsUI.Docking.DockContent();
                m_dummyBottomRightContextualContent.TabText = Jaltevio.Library.LocalizedString("Chart");
                m_dummyBottomRightContextualContent.CloseButton = false;
                m_dummyBottomRightContextualContent.Show(m_topRightContextualViewPane, WeifenLuo.WinFormsUI.Docking.DockAlignment.Bottom, 400.0 / 1000.0);
                m_bottomRightContextualViewPane = m_dummyBottomRightContextualContent.Pane;

                #region MultiImageView
                Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("MainForm.Multiple Image View"));

                System.Windows.Forms.SplitContainer splitContainer = new System.Windows.Forms.SplitContainer()
                {
                    Dock = System.Windows.Forms.DockStyle.Fill,
                    Orientation = System.Windows.Forms.Orientation.Horizontal
                };
                splitContainer.Size = new System.Drawing.Size(200, 800);
                // With the initial 800-pixel height and the splitter at 780, the lower panel keeps
                // the remainder minus the splitter width for the status strip. IsSplitterFixed
                // prevents the user from dragging the splitter.
                splitContainer.SplitterDistance = 780;
                splitContainer.IsSplitterFixed = true;

                m_multiImageViewTab.Dock = System.Windows.Forms.DockStyle.Fill;

                m_statusStrip.Dock = System.Windows.Forms.DockStyle.Fill;
                m_statusStrip.SizingGrip = false;

                splitContainer.Panel1.Controls.Add(m_multiImageViewTab);
                // The status strip is moved out of the bottom tool-strip panel that the designer
                // placed it in and put below the image views inside the document.
                m_toolStripContainer.BottomToolStripPanel.Controls.Remove(m_statusStrip);
                splitContainer.Panel2.Controls.Add(m_statusStrip);

                // Restricted to the document area and shown as the document.
                WeifenLuo.WinFormsUI.Docking.DockContent dockContentVisualizationView =
                    DockControl(splitContainer, WeifenLuo.WinFormsUI.Docking.DockAreas.Document, null, "MultiImageViewTab");
                dockContentVisualizationView.Show(m_dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.Document);
                #endregion

                #region Image Gallery
                Program.m_startupForm.Status = string.Format(Jaltevio.Library.LocalizedString("Initializing: {0}"), Jaltevio.Library.LocalizedString("MainForm.Images and ObjectSets Galleries"));

                WeifenLuo.WinFormsUI.Docking.DockContent dockContentGalleryView = DockControl(m_imageGallery, null, "ImageGallery");
                dockContentGalleryView.TabText = Jaltevio.Library.LocalizedString("Image Gallery");
                dockContentGalleryView.Text = Jaltevio.Library.LocalizedString("Image Gallery");
                dockContentGalleryView.CloseButton = false;
                dockContentGalleryView.Show(m_dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockBottom);
                // The image gallery's pane becomes the bottom contextual pane, and activity bottom
                // views are docked into it.
                m_bottomContextualViewPane = dockContentGalleryView.Pane;
                m_imageGallery.MetadataLoader = new Jaltevio.Gallery.MetadataLoader();
                m_imageGallery.CellProvider = new Jaltevio.Gallery.CellWithTitle.CellProvider(System.Windows.Forms.DockStyle.Bottom, true, true);
                m_imageGallery.MultiSelect = true;
                #endregion

                #region ObjectSet Gallery
                WeifenLuo.WinFormsUI.Docking.DockContent dockContentObjectSetGalleryView = DockControl(m_objectSetGallery, null, "ObjectSetGallery");
                dockContentObjectSetGalleryView.TabText = Jaltevio.Library.LocalizedString("ObjectSet Gallery");
                dockContentObjectSetGalleryView.Text = Jaltevio.Library.LocalizedString("ObjectSet Gallery");
                dockContentObjectSetGalleryView.CloseButton = false;
                dockContentObjectSetGalleryView.Show(m_dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockBottom);
                m_objectSetGallery.MetadataLoader = new Jaltevio.Gallery.ObjectSetMetadataLoader();
                // This sets the image gallery's request processor, not the object set gallery's;
                // both galleries get a separate instance.
                m_imageGallery.MetadataRequestProcessor = new Jaltevio.Gallery.MetadataRequestProcessor();
                m_objectSetGallery.MetadataRequestProcessor = new Jaltevio.Gallery.MetadataRequestProcessor();
                m_objectSetGallery.CellProvider = new Jaltevio.Gallery.CellWithTitle.CellProvider(System.Windows.Forms.DockStyle.Bottom, true, true);
                m_objectSetGallery.MultiSelect = true;
                #endregion

                #region PointCloud Gallery
                WeifenLuo.WinFormsUI.Docking.DockContent dockContentPointCloudsGalleryView = DockControl(m_pointCloudGallery, null, "PointCloudsGallery");
                dockContentPointCloudsGalleryView.TabText = Jaltevio.Library.LocalizedString("Point Clouds Gallery");
                dockContentPointCloudsGalleryView.Text = Jaltevio.Library.LocalizedString("Point Clouds Gallery");
                dockContentPointCloudsGalleryView.CloseButton = false;
                dockContentPointCloudsGalleryView.Show(m_dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockBottom);
                m_pointCloudGallery.MetadataLoader = new Jaltevio.Gallery.PointCloudMetadataLoader();
                m_pointCloudGallery.MetadataRequestProcessor = new Jaltevio.Gallery.MetadataRequestProcessor();
                m_pointCloudGallery.CellProvider = new Jaltevio.Gallery.CellWithTitle.CellProvider(System.Windows.Forms.DockStyle.Bottom, true);
                m_pointCloudGallery.MultiSelect = true;

                // The point-cloud and misc galleries are docked and then hidden.
                // TSOnPointCloudsChanged and TSOnMiscObjectsChanged show them only while their
                // collections hold items.
                dockContentPointCloudsGalleryView.Hide();
                #endregion

                #region Misc Objects Gallery
                WeifenLuo.WinFormsUI.Docking.DockContent dockContentMiscObjectsGalleryView = DockControl(m_miscObjectsGallery, null, "MiscObjectsGallery");
                dockContentMiscObjectsGalleryView.TabText = Jaltevio.Library.LocalizedString("Misc Gallery");
                dockContentMiscObjectsGalleryView.Text = Jaltevio.Library.LocalizedString("Misc Gallery");
                dockContentMiscObjectsGalleryView.CloseButton = false;
                dockContentMiscObjectsGalleryView.Show(m_dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockBottom);
                m_miscObjectsGallery.CellProvider = new Jaltevio.Gallery.CellWithTitle.CellProvider(System.Windows.Forms.DockStyle.Bottom, true);
                m_miscObjectsGallery.MultiSelect = true;

                dockContentMiscObjectsGalleryView.Hide();
                #endregion

                // Replays a CurrentActivity change, so an activity that is already current gets
                // its contextual views, toolbars and commands placed into the new panel.
                if (Application.CurrentActivity != null)
                    OnApplicationPropertyChanged(null, new Jaltevio.System.PropertyChangedEventArgs("CurrentActivity", Application.CurrentActivity));

                m_dockPanel.ResumeLayout(true, true);
            }
		}


        private void OnDockPanelActiveContentChanged(object sender, System.EventArgs e)
        {
            ActiveContentChanged(sender, e);
        }




		/// <summary>
		/// The window state is always stored, but size and location are stored only in the Normal
		/// state, so maximized or minimized bounds never overwrite the restorable geometry.
		/// </summary>
		private void UpdateGeometry()
		{
			Application.Settings.Geometry.WindowState = WindowState;
			if (WindowState == System.Windows.Forms.FormWindowState.Normal)
			{
                Application.Settings.Geometry.Size = this.Size;
                Application.Settings.Geometry.Location = this.Location;
			}
		}



        /// <summary>
        /// Listeners for the project's four collections, the tab, the gallery and the capture tool.
        /// It runs once in the constructor; per-item subscriptions are added and removed later by
        /// the collection handlers.
        /// </summary>
        private void HandleEvents()
        {
            Application.PropertyChanged += OnApplicationPropertyChanged;
            Application.Project.FileOpened += OnProjectFileOpened;

            (Application.Project.Images as Jaltevio.System.Collections.ICollectionEvents).ItemAdded += OnImagesChanged;
            (Application.Project.Images as Jaltevio.System.Collections.ICollectionEvents).ItemRemoved += OnImagesChanged;
            (Application.Project.Images as Jaltevio.System.Collections.ICollectionEvents).Clearing += OnImagesChanged;

            (Application.Project.ObjectSets as Jaltevio.System.Collections.ICollectionEvents).ItemAdded += OnObjectSetsChanged;
            (Application.Project.ObjectSets as Jaltevio.System.Collections.ICollectionEvents).ItemRemoved += OnObjectSetsChanged;
            (Application.Project.ObjectSets as Jaltevio.System.Collections.ICollectionEvents).Clearing += OnObjectSetsChanged;

            (Application.Project.PointClouds as Jaltevio.System.Collections.ICollectionEvents).ItemAdded += OnPointCloudsChanged;
            (Application.Project.PointClouds as Jaltevio.System.Collections.ICollectionEvents).ItemRemoved += OnPointCloudsChanged;
            (Application.Project.PointClouds as Jaltevio.System.Collections.ICollectionEvents).Clearing += OnPointCloudsChanged;

            (Application.Project.MiscObjects as Jaltevio.System.Collections.ICollectionEvents).ItemAdded += OnMiscObjectsChanged;
            (Application.Project.MiscObjects as Jaltevio.System.Collections.ICollectionEvents).ItemRemoved += OnMiscObjectsChanged;
            (Application.Project.MiscObjects as Jaltevio.System.Collections.ICollectionEvents).Clearing += OnMiscObjectsChanged;


            m_imageGallery.ItemDoubleClick += OnImageGalleryItemDoubleClick;

            m_multiImageViewTab.SelectionChanged += OnMultiImageViewTabSelectionChanged;

            (m_multiImageViewTab.Items as Jaltevio.System.Collections.ICollectionEvents).ItemAdded += OnMultiImageViewItemAdded;
            (m_multiImageViewTab.Items as Jaltevio.System.Collections.ICollectionEvents).ItemRemoved += OnMultiImageViewItemRemoved;

            // The current selection and the first view's top-left item are wired directly here;
            // items added later are wired by OnMultiImageViewItemAdded.
            HandleEvents(m_multiImageViewTab.Selection, true);
            HandleEvents(m_multiImageViewTab[0][0, 0], true);

            Application.CaptureTool.PropertyChanged += OnCaptureToolPropertyChanged;
            Application.CaptureTool.RequestNewWindow += OnCaptureToolRequestNewWindow;
        }

        private void OnProjectFileOpened(object sender, IFileOpenEventArgs e)
        {
            object item = e.Object;

            Jaltevio.Geometry.AxisEnum threeDAxes = Jaltevio.Geometry.AxisEnum.X | Jaltevio.Geometry.AxisEnum.Y | Jaltevio.Geometry.AxisEnum.Z;
            // An image counts as 3D only when its size has all three of the X, Y and Z axes. Only
            // such images are handled here; 2D images are displayed through TSOnImagesChanged.
            if (item is Jaltevio.Images.IImage && (((item as Jaltevio.Images.IImage).Size.Axes & threeDAxes) == threeDAxes)) // 3d image
            {
                if (DisplayThreeDImagesOnOpenValue)
                {
                    m_multiImageViewTabDragDropHandler.Add(item);
                }
            }
        }

        /// <summary>
        /// A null selection is ignored. Each true call must be matched by a false call with the
        /// same argument, so no handler is left attached.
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

        private void HandleEvents(Jaltevio.Images.IImage image, bool handle)
        {
            if (handle)
            {
                image.PropertyChanged += OnImagePropertyChanged;
            }
            else
            {
                image.PropertyChanged -= OnImagePropertyChanged;
            }
        }

        private void HandleEvents(Jaltevio.ObjectSets.ObjectSet objectSet, bool handle)
        {
            if (handle)
            {
                objectSet.PropertyChanged += OnObjectSetPropertyChanged;
            }
            else
            {
                objectSet.PropertyChanged -= OnObjectSetPropertyChanged;
            }
        }

        private void HandleEvents(Jaltevio.PointClouds.PointCloud pointCloud, bool handle)
        {
            if (handle)
            {
                pointCloud.PropertyChanged += OnPointCloudPropertyChanged;
            }
            else
            {
                pointCloud.PropertyChanged -= OnPointCloudPropertyChanged;
            }
        }

        /// <summary>
        /// When the setting is unset, the user is asked once, with No as the default button, and
        /// the answer is stored in the settings. Every later read returns the stored value without
        /// asking.
        /// </summary>
        private bool DisplayThreeDImagesOnOpenValue
        {
            get
            {
                if (!Application.Settings.Images.DisplayThreeDImagesOnOpen.HasValue)
                {
                    Application.Settings.Images.DisplayThreeDImagesOnOpen =
                        System.Windows.Forms.MessageBox.Show(Properties.Resources.DisplayThreeDImagesOnOpenRequest,
                        Application.AssemblyProduct,
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question,
                        System.Windows.Forms.MessageBoxDefaultButton.Button2) ==
                        System.Windows.Forms.DialogResult.Yes;
                }

                return (bool)Application.Settings.Images.DisplayThreeDImagesOnOpen;
            }
        }

        /// <summary>
        /// Each handler of this kind only forwards its arguments through this.UIThread to its
        /// TS-prefixed counterpart, which does the work against the form's controls.
        /// </summary>
        private void OnImagePropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            this.UIThread(() => TSOnImagePropertyChanged(sender, e));
        }

        /// <summary>
        /// Handles five cases by property name: a rename forwarded from extended properties, a
        /// bitmap replacement, a resolution change and an ROI change. Other names are ignored.
        /// </summary>
        private void TSOnImagePropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            Jaltevio.Images.IImage image = sender as Jaltevio.Images.IImage;

            if (e.PropertyName == "ExtendedProperties")
            {
                object forwardedArgs = e.ForwardedArgs;
                object forwardedArgsSender = e.ForwardedArgsSender;
                if (forwardedArgs is Jaltevio.System.IPropertyChangedEventArgs)
                {
                    // Only a change to the object-name extended property matters; it makes the
                    // project reassign a unique name in renaming mode.
                    Jaltevio.System.LIString name = (forwardedArgsSender as Jaltevio.System.IExtendedProperty).Name;
                    if (name == m_namePropertyName)
                    {
                        AssignUniqueName(image, true);
                    }
                }
            }
            else if (e.PropertyName == "Bitmap")
            {
                // The dimension of the new bitmap is compared with the kind of the first view
                // showing the image, where a ThreeD.IImageView means 3. For example, a 2D image
                // whose bitmap becomes a 3D stack gives 3 against 2, so it is removed and re-added
                // as 3D only if DisplayThreeDImagesOnOpenValue allows it.
                int imageDimension = Jaltevio.Geometry.Helper.SpatialDimension((sender as Jaltevio.Images.IImage).Size);
                Jaltevio.Images.MultiImageView.ItemCollection multiImageViewItems = m_multiImageViewTab.Find(sender);

                if (multiImageViewItems.Count != 0)
                {
                    int multiImageViewDimension = multiImageViewItems[0].ImageViewControl is Jaltevio.Images.ThreeD.IImageView ? 3 : 2;

                    if (imageDimension != multiImageViewDimension)
                    {
                        using (new Jaltevio.System.SuspendUpdateRestorer(Application.MainForm.MultiImageViewTab))
                        {
                            m_multiImageViewTab.Remove(sender, true);

                            if (imageDimension == 2)
                            {
                                m_multiImageViewTab.Add(sender);
                            }
                            else if (DisplayThreeDImagesOnOpenValue)
                            {
                                m_multiImageViewTabDragDropHandler.Add(sender);
                            }
                        }
                    }
                }

                // Fit-to-window is applied once to a displayed image with a non-zero size. It
                // applies either when the marker set at add time for an empty image is present, or
                // when the previous bitmap had zero size. The marker is removed afterwards.
                if (Application.Settings.Images.FitToWindow &&
                    multiImageViewItems.Count != 0
                    && Jaltevio.Geometry.Coordinates.Product(image.Size) != 0)
                {
                    if (true.Equals(Jaltevio.System.ExtendedPropertiesHelper.Value[image, m_applyFitToWindowPropertyName]) ||
                        (e.PreviousValue != null && Jaltevio.Geometry.Coordinates.Product((e.PreviousValue as Jaltevio.Images.IBitmap).Size) == 0))
                    {
                        Jaltevio.Images.IImageView window = multiImageViewItems[0].ImageViewWindow as Jaltevio.Images.IImageView;
                        window.ZoomRectangle = window.DataBounds;
                        Jaltevio.System.ExtendedPropertiesHelper.Remove(image, m_applyFitToWindowPropertyName);
                    }
                }
            }
            else if (e.PropertyName == "Resolution")
            {
                // Calibration commands are refreshed only when the resized image belongs to the
                // current view.
                if (Application.ImageView(image) == CurrentImageView)
                    m_settingsCalibrationActivity.UpdateCommands();
            }
            else if (e.PropertyName == "ROI")
            {
                // The ROI takes the developer ROI tool's graphic properties. The old ROI is
                // removed from the image's view and the new one is added only if it is not already
                // there, so the view never holds both or a duplicate.
                Jaltevio.Geometry.IShapeSet oldRoi = e.PreviousValue as Jaltevio.Geometry.IShapeSet;
                Jaltevio.Geometry.IShapeSet roi = image.ROI();

                if(roi != null)
                {
                    (roi as Jaltevio.Drawing.IDrawable).GraphicPropertiesCollection = m_developerActivity.m_interactiveShapesTools.ROITool.GraphicProperties;
                }

                Jaltevio.Images.IImageView imageView = Application.ImageView(image) as Jaltevio.Images.IImageView;
                if (imageView != null)
                {
                    if (oldRoi != null) imageView.Data.Remove(oldRoi);
                    if (roi != null && !imageView.Data.Contains(roi)) imageView.Data.Add(roi);
                }
            }
        }

        private void OnObjectSetPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            this.UIThread(() => TSOnObjectSetPropertyChanged(sender, e));
        }

        /// <summary>
        /// Same rename handling as for images: a forwarded name change reassigns a unique name. The
        /// point-cloud handler below does the same for point clouds.
        /// </summary>
        private void TSOnObjectSetPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            Jaltevio.ObjectSets.IObjectSet objectSet = sender as Jaltevio.ObjectSets.IObjectSet;

            if (e.PropertyName == "ExtendedProperties")
            {
                if (e.ForwardedArgs is Jaltevio.System.IPropertyChangedEventArgs)
                {
                    Jaltevio.System.IExtendedProperty forwardedArgsSender = e.ForwardedArgsSender as Jaltevio.System.IExtendedProperty;
                    if (forwardedArgsSender.Name == m_namePropertyName)
                    {
                        AssignUniqueName(objectSet, true);
                    }
                }
            }
        }

        private void OnPointCloudPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            this.UIThread(() => TSOnPointCloudPropertyChanged(sender, e));
        }

        private void TSOnPointCloudPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            Jaltevio.PointClouds.IPointCloud pointCloud = sender as Jaltevio.PointClouds.IPointCloud;

            if (e.PropertyName == "ExtendedProperties")
            {
                if (e.ForwardedArgs is Jaltevio.System.IPropertyChangedEventArgs)
                {
                    Jaltevio.System.IExtendedProperty forwardedArgsSender = e.ForwardedArgsSender as Jaltevio.System.IExtendedProperty;
                    if (forwardedArgsSender.Name == m_namePropertyName)
                    {
                        AssignUniqueName(pointCloud, true);
                    }
                }
            }
        }

        /// <summary>
        /// Only the CurrentActivity property is handled. The previous activity's views, toolbars
        /// and commands are removed first, then those of the new activity are added.
        /// </summary>
        private void OnApplicationPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "CurrentActivity":
                    {
                        Aphelion4.Activities.Activity previousActivity = e.PreviousValue as Aphelion4.Activities.Activity;
                        if (previousActivity != null)
                        {
                            if (previousActivity.TopRightContextualViews != null)
                            {
                                if (previousActivity.TopRightContextualViews.Count > 0)
                                {
                                    WeifenLuo.WinFormsUI.Docking.DockContent dockContentActivityGUI = previousActivity.TopRightContextualViews[0].Tag as WeifenLuo.WinFormsUI.Docking.DockContent;
                                    if (dockContentActivityGUI != null)
                                    {
                                        // Before the old views are hidden, the pane holding the
                                        // first of them is remembered and the dummy is shown in
                                        // it, so that pane stays occupied and is reused for the
                                        // next activity's views.
                                        m_topRightContextualViewPane = dockContentActivityGUI.Pane;
                                        m_dummyTopRightContextualContent.Show(m_topRightContextualViewPane, null);
                                    }
                                }
                                else
                                    m_dummyTopRightContextualContent.Show();

                                foreach (System.Windows.Forms.Control activityGUI in previousActivity.TopRightContextualViews)
                                {
                                    WeifenLuo.WinFormsUI.Docking.DockContent dockContentActivityGUI = activityGUI.Tag as WeifenLuo.WinFormsUI.Docking.DockContent;
                                    if (dockContentActivityGUI != null)
                                        dockContentActivityGUI.Hide();
                                }
                            }
                            else
                            {
                                // An activity with no top-right views falls back to the pane that
                                // holds the dummy. The bottom-right pane below is handled the same
                                // way.
                                m_topRightContextualViewPane = m_dummyTopRightContextualContent.Pane;
                            }

                            if (previousActivity.BottomRightContextualViews != null)
                            {
                                if (previousActivity.BottomRightContextualViews.Count > 0)
                                {
                                    WeifenLuo.WinFormsUI.Docking.DockContent dockContentActivityGUI = previousActivity.BottomRightContextualViews[0].Tag as WeifenLuo.WinFormsUI.Docking.DockContent;
                                    if (dockContentActivityGUI != null)
                                    {
                                        m_bottomRightContextualViewPane = dockContentActivityGUI.Pane;
                                        m_dummyBottomRightContextualContent.Show(m_bottomRightContextualViewPane, null);
                                    }
                                }
                                else
                                    m_dummyBottomRightContextualContent.Show();

                                foreach (System.Windows.Forms.Control activityGUI in previousActivity.BottomRightContextualViews)
                                {
                                    WeifenLuo.WinFormsUI.Docking.DockContent dockContentActivityGUI = activityGUI.Tag as WeifenLuo.WinFormsUI.Docking.DockContent;
                                    if (dockContentActivityGUI != null)
                                        dockContentActivityGUI.Hide();
                                }
                            }
                            else
                            {
                                m_bottomRightContextualViewPane = m_dummyBottomRightContextualContent.Pane;
                            }

                            // Bottom views always go back to the image gallery's pane.
                            m_bottomContextualViewPane = (m_imageGallery.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).Pane;

                            if (previousActivity.BottomContextualViews != null)
                            {
                                foreach (System.Windows.Forms.Control activityGUI in previousActivity.BottomContextualViews)
                                {
                                    WeifenLuo.WinFormsUI.Docking.DockContent dockContentActivityGUI = activityGUI.Tag as WeifenLuo.WinFormsUI.Docking.DockContent;
                                    if (dockContentActivityGUI != null)
                                        dockContentActivityGUI.Hide();
                                }
                            }

                            // Toolbars are detached from the right panel and command containers
                            // from the main toolbar and menu, mirroring what was added when that
                            // activity became current.
                            foreach (Jaltevio.Windows.Toolbar toolbar in previousActivity.Toolbars)
                            {
                                m_toolStripContainer.RightToolStripPanel.Controls.Remove(toolbar);
                            }

                            foreach (Jaltevio.Commands.ICommandContainer commandContainer in previousActivity.CommandContainers)
                            {
                                m_mainToolbar.Remove(commandContainer.Commands);
                                m_mainMenu.Remove(commandContainer.Commands);
                            }
                        }

                        if (Application.CurrentActivity != null)
                        {
                            Aphelion4.Activities.Activity activity = Application.CurrentActivity;

                            // When AutoStop is on, all capture stops on entering any activity
                            // other than the acquisition settings, calibration settings and
                            // acquisition activities.
                            if (activity != m_settingsAcquisitionActivity
                                && activity != m_settingsCalibrationActivity
                                && activity != m_acquisitionActivity
                                && Application.Settings.Acquisition.AutoStop)
                            {
                                Application.CaptureTool.StopAll();
                            }

                            if (activity.TopRightContextualViews != null)
                            {
                                foreach (System.Windows.Forms.Control activityView in activity.TopRightContextualViews)
                                {
                                    WeifenLuo.WinFormsUI.Docking.DockContent dockContentActivityView = activityView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent;
                                    // A view whose Tag is null has never been docked, or lost its
                                    // link in InitializeDockPanel. It is wrapped lazily into the
                                    // remembered pane without a persistent name and cannot be
                                    // closed.
                                    if (dockContentActivityView == null)
                                    {
                                        dockContentActivityView = DockControl(activityView, m_topRightContextualViewPane, null);
                                        dockContentActivityView.CloseButton = false;
                                    }

                                    dockContentActivityView.Show(m_topRightContextualViewPane, null);
                                }
                                // The dummy is hidden whenever the activity has a non-null view
                                // list, even an empty one.
                                m_dummyTopRightContextualContent.Hide();

                                // The first view becomes the active tab of its pane. Bottom-right
                                // and bottom views follow the same scheme below.
                                if (activity.TopRightContextualViews.Count > 0)
                                    m_topRightContextualViewPane.ActiveContent = activity.TopRightContextualViews[0].Tag as WeifenLuo.WinFormsUI.Docking.DockContent;
                            }

                            if (activity.BottomRightContextualViews != null)
                            {
                                foreach (System.Windows.Forms.Control activityView in activity.BottomRightContextualViews)
                                {
                                    WeifenLuo.WinFormsUI.Docking.DockContent dockContentActivityView = activityView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent;
                                    if (dockContentActivityView == null)
                                    {
                                        dockContentActivityView = DockControl(activityView, m_bottomRightContextualViewPane, null);
                                        dockContentActivityView.CloseButton = false;
                                    }

                                    dockContentActivityView.Show(m_bottomRightContextualViewPane, null);
                                }
                                m_dummyBottomRightContextualContent.Hide();

                                if (activity.BottomRightContextualViews.Count > 0)
                                    m_bottomRightContextualViewPane.ActiveContent = activity.BottomRightContextualViews[0].Tag as WeifenLuo.WinFormsUI.Docking.DockContent;
                            }

                            if (activity.BottomContextualViews != null)
                            {
                                foreach (System.Windows.Forms.Control activityView in activity.BottomContextualViews)
                                {
                                    WeifenLuo.WinFormsUI.Docking.DockContent dockContentActivityView = activityView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent;
                                    if (dockContentActivityView == null)
                                    {
                                        dockContentActivityView = DockControl(activityView, m_bottomContextualViewPane, null);
                                        dockContentActivityView.CloseButton = false;
                                    }

                                    dockContentActivityView.Show(m_bottomContextualViewPane, null);
                                }

                                if (activity.BottomContextualViews.Count > 0)
                                    m_bottomContextualViewPane.ActiveContent = activity.BottomContextualViews[0].Tag as WeifenLuo.WinFormsUI.Docking.DockContent;
                            }

                            foreach (Jaltevio.Windows.Toolbar toolbar in activity.Toolbars)
                            {
                                Add(toolbar, m_toolStripContainer.RightToolStripPanel);
                            }

                            // Command containers are added to the menu and toolbar, and removed
                            // again when the activity changes.
                            foreach (Jaltevio.Commands.ICommandContainer commandContainer in activity.CommandContainers)
                            {
                                m_mainToolbar.Add(commandContainer.Commands);
                                m_mainMenu.Add(commandContainer.Commands);
                            }
                        }
                    }
                    break;
            }
         }

        /// <summary>
        /// The three window-capture commands are enabled together, only when the focused control is
        /// a 2D image view showing at least one viewable.
        /// </summary>
        private void OnControlFocusChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Control focused = Jaltevio.Windows.FocusWatcher.FocusControl;
            Application.Commands.SaveWindowAsActualSizeImage.Enabled =
                focused is Jaltevio.Images.IImageView && ((focused as Jaltevio.Images.IImageView).Viewables().Length != 0);
            Application.Commands.CopyWindowToNewImage.Enabled =
            Application.Commands.CopyWindowToNewActualSizeImage.Enabled =
                Application.Commands.SaveWindowAsActualSizeImage.Enabled;

            // The parent chain is climbed to the nearest multi-image view or object-set view.
            // Focus inside neither leaves the status bar unchanged.
            while (focused != null && !(focused is Jaltevio.Images.MultiImageView) && !(focused is Jaltevio.ObjectSets.ObjectSetView))
            {
                focused = focused.Parent;
            }
            if (focused is Jaltevio.Images.MultiImageView)
            {
                if (CurrentImageView != null && CurrentImageView.Data.Count > 0)
                    UpdateNameAndResolutionInStatusBar(CurrentImageView.Data[0]);
                else
                    UpdateNameAndResolutionInStatusBar(null);
            }
            else if (focused is Jaltevio.ObjectSets.ObjectSetView)
                UpdateNameAndResolutionInStatusBar((focused as Jaltevio.ObjectSets.ObjectSetView).Data);
        }

        /// <summary>
        /// A weak reference, so the status bar does not keep the displayed object alive. It also
        /// lets the next call unsubscribe from the object that was shown before.
        /// </summary>
        private System.WeakReference m_objectDisplayedInStatusBar = new System.WeakReference(null);

		/// <summary>
		/// The change subscription is swapped only when the displayed object changes. The object's
		/// name, type, colour space and resolution are then formatted into the two left labels. A
		/// null object clears both labels, apart from a single space in the name label.
		/// </summary>
		internal void UpdateNameAndResolutionInStatusBar(object selectedObject)
		{
            Jaltevio.System.LIString attribute = new Jaltevio.System.LIString("BITMAP");
            Jaltevio.System.LIString shape = new Jaltevio.System.LIString("SHAPE");

            object status = m_objectDisplayedInStatusBar.Target;
            if (status != selectedObject)
            {
                if (status is Jaltevio.System.IPropertyChangeEvents)
                    (status as Jaltevio.System.IPropertyChangeEvents).PropertyChanged -= OnStatusBarObjectPropertyChanged;
                m_objectDisplayedInStatusBar.Target = selectedObject;
                if (selectedObject is Jaltevio.System.IPropertyChangeEvents)
                    (selectedObject as Jaltevio.System.IPropertyChangeEvents).PropertyChanged += OnStatusBarObjectPropertyChanged;
            }

            Jaltevio.Measurements.IResolution resolution = null;
            Jaltevio.System.LIString name = new Jaltevio.System.LIString("");
            string type = "";
            string colorSpace = "";

            if (selectedObject is Jaltevio.Images.Image)
            {
                resolution = (selectedObject as Jaltevio.Images.Image).Resolution;
                name = Jaltevio.System.ExtendedPropertiesHelper.Name[selectedObject];
                type = Jaltevio.Library.LocalizedString("Aphelion4.MainForm.Image: ");
                if ((selectedObject as Jaltevio.Images.Image).Format is Jaltevio.Images.Color.IColorFormat)
                {
                    colorSpace = (((selectedObject as Jaltevio.Images.Image).Format as Jaltevio.Images.Color.IColorFormat).ColorSpace.Symbol);
                }
            }
            else if (selectedObject is Jaltevio.ObjectSets.IObjectSet)
            {
                name = Jaltevio.System.ExtendedPropertiesHelper.Name[selectedObject];
                
                // For object sets, the "BITMAP" attribute's resolution takes precedence over the
                // "SHAPE" attribute. A set with neither shows "No resolution defined".
                if ((selectedObject as Jaltevio.ObjectSets.IObjectSet).Attributes.ContainsKey(attribute))
                {
                    Jaltevio.ObjectSets.IAttribute objectSetProperty = (selectedObject as Jaltevio.ObjectSets.IObjectSet).Attributes[attribute];
                    resolution = (objectSetProperty as Jaltevio.Geometry.IShapeSet).Resolution;
                }
                else if ((selectedObject as Jaltevio.ObjectSets.IObjectSet).Attributes.ContainsKey(shape))
                {
                    Jaltevio.ObjectSets.IAttribute objectSetProperty = (selectedObject as Jaltevio.ObjectSets.IObjectSet).Attributes[shape];
                    resolution = (objectSetProperty as Jaltevio.Geometry.IShapeSet).Resolution;
                }

                type = Jaltevio.Library.LocalizedString("Aphelion4.MainForm.Object set: ");
            }


            string resolutionText = "";
            if (resolution != null)
            {
                // An unnamed resolution is labelled as imported.
                if  (Jaltevio.System.ExtendedPropertiesHelper.Name[resolution] == null)
                    resolutionText = Jaltevio.Library.LocalizedString("(imported resolution)"); 
                else
                    resolutionText = Jaltevio.System.ExtendedPropertiesHelper.Name[resolution].LocalizedString;
                resolutionText += " - ";
                double valueX = resolution.Value[Jaltevio.Geometry.AxisEnum.X];
                double valueY = resolution.Value[Jaltevio.Geometry.AxisEnum.Y];
                // Values are inverted to length per pixel. For example, X = Y = 4 gives "1 px =
                // 0.25" followed by the X unit symbol, while different values print both axes. A
                // zero value prints "?" instead of dividing by zero.
                if (valueX == valueY)
                {
                    string val = valueX != 0 ? (1 / valueX).ToString("G4") : "?";
                    resolutionText += string.Format(Jaltevio.Library.LocalizedString("ds.1 px = {0} {1}"),
                    val, resolution.Unit[Jaltevio.Geometry.AxisEnum.X].Symbol);
                }
                else
                {
                    string valX = valueX != 0 ? (1 / valueX).ToString("G4") : "?";
                    string valY = valueY != 0 ? (1 / valueY).ToString("G4") : "?";
                    resolutionText += string.Format(Jaltevio.Library.LocalizedString("ds.1 px = {0} {1} x {2} {3}"),
                        valX, resolution.Unit[Jaltevio.Geometry.AxisEnum.X].Symbol, valY, resolution.Unit[Jaltevio.Geometry.AxisEnum.Y].Symbol);
                }
            }
            else if(selectedObject != null)
            {
                resolutionText = Jaltevio.Library.LocalizedString("No resolution defined");
            }

            string nameText = (name == null) ? "" : name.LocalizedString;

            // An empty name becomes a single space, and the colour-space symbol is appended in
            // parentheses only for colour images.
            m_nameToolStripStatusLabel.Text = type +
                (string.IsNullOrEmpty(nameText) ? " " : nameText) +
                (string.IsNullOrEmpty(colorSpace) ? "" : string.Format(" ({0})", colorSpace));
            m_resolutionToolStripStatusLabel.Text = resolutionText;
        }

        /// <summary>
        /// Refreshes the labels from the weakly held object. Once it has been collected, the target
        /// is null and the labels are cleared.
        /// </summary>
        private void OnStatusBarObjectPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            UpdateNameAndResolutionInStatusBar(m_objectDisplayedInStatusBar.Target);
        }

        private void OnCurrentMultiImageViewItemPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ImageViewWindow") // new win or new mosaic on a same view
            {
                Jaltevio.System.PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "CurrentImageView", e.PreviousValue);
            }
        }

        /// <summary>
        /// New items get mouse, closing and after-closing handlers. Only 2D image views join the
        /// zooming and value-picking tools; the removal handler below undoes both steps.
        /// </summary>
        private void OnMultiImageViewItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            Jaltevio.Images.MultiImageView.Item multiImageViewItem = e.Item as Jaltevio.Images.MultiImageView.Item;

            HandleEvents(multiImageViewItem, true);

            Jaltevio.Windows.IWindow window = (e.Item as Jaltevio.Images.MultiImageView.Item).ImageViewWindow;
            if (window is Jaltevio.Images.IImageView)
            {
                m_multiZoomingTool.Windows.Add(window);
                m_valuePickingTool.Windows.Add(window);
            }
        }

        private void OnMultiImageViewItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            Jaltevio.Images.MultiImageView.Item multiImageViewItem = e.Item as Jaltevio.Images.MultiImageView.Item;

            HandleEvents(multiImageViewItem, false);

            Jaltevio.Windows.IWindow window = (e.Item as Jaltevio.Images.MultiImageView.Item).ImageViewWindow;
            if (window is Jaltevio.Images.IImageView)
            {
                m_multiZoomingTool.Windows.Remove(window);
                m_valuePickingTool.Windows.Remove(window);
            }
        }

        private void OnImagesChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.UIThread(() => TSOnImagesChanged(sender, e));
        }

        /// <summary>
        /// Keeps the display and naming in step with the project's image list. Added images are
        /// named and displayed, removed ones are taken out of the tab, and clearing unhooks all
        /// images and resets the image index counter.
        /// </summary>
        private void TSOnImagesChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            Jaltevio.System.LIString snapNamePostfix = null;
            Jaltevio.Images.MultiImageView.Item multiImageViewItem = null;
            switch (e.EventType)
            {
                case Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemAdded:
                    {
                        Jaltevio.Images.IImage image = e.Item as Jaltevio.Images.IImage;
                        (image as Jaltevio.IO.ISaveable).MustBeSaved = true;

                        // The SourceDevice property separates captured images, which have a device
                        // name, from images added any other way.
                        snapNamePostfix = Jaltevio.System.ExtendedPropertiesHelper.Value[e.Item,
                            new Jaltevio.System.LIString("Property.Internal.Image.SourceDevice")] as Jaltevio.System.LIString;

                        // A non-captured image gets a unique name and a matching calibrated
                        // resolution. It is displayed only when it is 2D and automatic display is
                        // on; 3D images wait for OnProjectFileOpened or the gallery.
                        if (snapNamePostfix == null)
                        {
                            AssignUniqueName(image, false);
                            SearchMatchingResolution(image);
                            if (image.ROI() != null)
                            {
                                (image.ROI() as Jaltevio.Drawing.IDrawable).GraphicPropertiesCollection = Application.Settings.Images.ROIGraphicProperties;
                            }
                            Jaltevio.Geometry.AxisEnum threeDAxes = Jaltevio.Geometry.AxisEnum.X | Jaltevio.Geometry.AxisEnum.Y | Jaltevio.Geometry.AxisEnum.Z;
                            if ((image.Size.Axes & threeDAxes) != threeDAxes &&
                                Application.Settings.Images.AutoDisplayTwoDImages)
                            {
                                multiImageViewItem = m_multiImageViewTab.Add(e.Item, Application.Settings.Images.FitToWindow);
                                // An image added with zero size is marked so
                                // TSOnImagePropertyChanged fits it to the window once a real
                                // bitmap arrives.
                                if (Application.Settings.Images.FitToWindow && Jaltevio.Geometry.Coordinates.Product(image.Size) == 0)
                                {
                                    Jaltevio.System.ExtendedPropertiesHelper.Value[image, m_applyFitToWindowPropertyName] = true;
                                }
                            }
                        }
                        else
                        {
                            // A captured image loses its palette and is named from the device name
                            // plus the localized snap suffix, then made unique.
                            Jaltevio.ExtensionMethods.SetPalette(image, null);
                            Jaltevio.System.ExtendedPropertiesHelper.Name[image] =
                                new Jaltevio.System.LIString((snapNamePostfix == null ? null : snapNamePostfix.ToString())
                                + Jaltevio.Library.LocalizedString("MainForm.OnImagesChanged. snap"), false);
                            AssignUniqueName(e.Item as Jaltevio.Images.IImage, false);

                            // A captured image without a resolution gets the current calibration
                            // resolution, unless the device's current configuration names a
                            // resolution, in which case that one is looked up in the calibration
                            // list.
                            if (image.Resolution == null)
                            {
                                // Default resolution
                                Jaltevio.Measurements.IResolution resolution = Application.Settings.Calibration.CurrentResolution;

                                // Configuration specific resolution
                                Jaltevio.System.DeviceConfiguration configuration = Jaltevio.System.ExtendedPropertiesHelper.Value[Jaltevio.System.Globals.Devices[snapNamePostfix], m_currentConfigurationPropertyName] as Jaltevio.System.DeviceConfiguration;
                                if (configuration != null && configuration.ResolutionName != null)
                                {
                                    resolution = Jaltevio.System.ExtendedPropertiesHelper.Find<Jaltevio.Measurements.IResolution>(
                                        Application.Settings.Calibration.Resolutions, configuration.ResolutionName, true);
                                }

                                // Applying
                                image.Resolution = resolution;
                            }

                            // SelectOnAdd is held at the SelectCapturedImage setting while the
                            // image is added. Captured images are shown even when automatic
                            // display is off.
                            using (new Jaltevio.System.PropertyRestore(m_multiImageViewTab, "SelectOnAdd", Application.Settings.Acquisition.SelectCapturedImage))
                            {
                                multiImageViewItem = m_multiImageViewTab.Add(e.Item, Application.Settings.Images.FitToWindow);
                            }
                        }

                        HandleEvents(image, true);

                        break;
                    }
                case Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemRemoved:
                    {
                        Jaltevio.Images.IImage image = e.Item as Jaltevio.Images.IImage;
                        // The tab removal passes true only for 2D images. The index bookkeeping
                        // and the property-change subscription are undone for the removed image.
                        m_multiImageViewTab.Remove(e.Item, Jaltevio.Geometry.Helper.SpatialDimension(image.Size) == 2);
                        UpdateMaxIndex(e.Item as Jaltevio.Images.IImage);
                        HandleEvents(e.Item as Jaltevio.Images.IImage, false);

                        break;
                    }
                case Jaltevio.System.Collections.CollectionEventTypeEnum.cetClearing:
                    {
                        using (new Jaltevio.System.SuspendUpdateRestorer(Application.MainForm.MultiImageViewTab))
                        {
                            foreach (Jaltevio.Images.IImage image in Application.Project.Images)
                            {
                                m_multiImageViewTab.Remove(image, Jaltevio.Geometry.Helper.SpatialDimension(image.Size) == 2);
                                HandleEvents(image, false);
                            }
                        }

                        // Clearing resets the maximum index for Image instead of updating it per
                        // image.
                        Application.Project.ResetMaximumIndex(typeof(Jaltevio.Images.Image));

                        break;
                    }
            }
        }

        private void OnObjectSetsChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.UIThread(() => TSOnObjectSetsChanged(sender, e));
        }

        /// <summary>
        /// Added object sets are marked for saving, named and hooked. A removed set's attributes
        /// are erased from every view before it is unhooked and its index updated, and clearing
        /// does the same for every set.
        /// </summary>
        private void TSOnObjectSetsChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            switch (e.EventType)
            {
                case Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemAdded:
                    {
                        Jaltevio.ObjectSets.ObjectSet objectSet = e.Item as Jaltevio.ObjectSets.ObjectSet;
                        objectSet.MustBeSaved = true;
                        AssignUniqueName(objectSet, false);
                        HandleEvents(objectSet, true);

                        break;
                    }
                case Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemRemoved:
                    {
                        Jaltevio.ObjectSets.ObjectSet objectSet = e.Item as Jaltevio.ObjectSets.ObjectSet;
                        EraseAllAttributes(objectSet);
                        HandleEvents(objectSet, false);
                        UpdateMaxIndex(objectSet);
                        break;
                    }
                case Jaltevio.System.Collections.CollectionEventTypeEnum.cetClearing:
                    {
                        foreach (Jaltevio.ObjectSets.ObjectSet objectSet in Application.Project.ObjectSets)
                        {
                            EraseAllAttributes(objectSet);
                            HandleEvents(objectSet, false);
                        }
                        Application.Project.ResetMaximumIndex(typeof(Jaltevio.ObjectSets.ObjectSet));
                        break;
                    }
            }
        }

        private void OnPointCloudsChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.UIThread(() => TSOnPointCloudsChanged(sender, e));
        }

        private void TSOnPointCloudsChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            switch (e.EventType)
            {
                case Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemAdded:
                    {
                        Jaltevio.PointClouds.PointCloud pointCloud = e.Item as Jaltevio.PointClouds.PointCloud;
                        pointCloud.MustBeSaved = true;
                        AssignUniqueName(pointCloud, false);
                        HandleEvents(pointCloud, true);
                        break;
                    }
                case Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemRemoved:
                    {
                        Jaltevio.PointClouds.PointCloud pointCloud = e.Item as Jaltevio.PointClouds.PointCloud;
                        // A removed point cloud is taken out of the tab's views with false as the
                        // flag. Clearing unhooks each cloud and resets the point-cloud index.
                        m_multiImageViewTab.Remove(e.Item, false); // removal from the viewables
                        HandleEvents(pointCloud, false);
                        UpdateMaxIndex(pointCloud);
                        break;
                    }
                case Jaltevio.System.Collections.CollectionEventTypeEnum.cetClearing:
                    {
                        foreach (Jaltevio.PointClouds.IPointCloud pointCloud in Application.Project.PointClouds)
                        {
                            Jaltevio.PointClouds.PointCloud point = (Jaltevio.PointClouds.PointCloud)pointCloud;
                            HandleEvents(point, false);
                        }

                        Application.Project.ResetMaximumIndex(typeof(Jaltevio.PointClouds.PointCloud));
                        break;
                    }
            }

            // Whatever the event type, the gallery is shown while point clouds exist and hidden
            // otherwise; the misc handler below does the same for misc objects.
            if (Application.Project.PointClouds.Count > 0)
                (m_pointCloudGallery.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).Show();
            else
                (m_pointCloudGallery.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).Hide();
        }

        private void OnMiscObjectsChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            this.UIThread(() => TSOnMiscObjectsChanged(sender, e));
        }

        private void TSOnMiscObjectsChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            if (Application.Project.MiscObjects.Count > 0)
                (m_miscObjectsGallery.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).Show();
            else
                (m_miscObjectsGallery.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).Hide();
        }


        /// <summary>
        /// On a tab switch, the current item is kept if it lies on the new page. Otherwise the most
        /// recently selected item on that page is used, searching from the end of the selection.
        /// Failing both, the page's top-left item becomes current with AutoSelect held false.
        /// </summary>
        private void OnMultiImageViewTabSelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
        {
            if (CurrentMultiImageViewItem != null
                && m_multiImageViewTab.CurrentMultiImageView.Contains(CurrentMultiImageViewItem))
                return;

            for (int i = m_multiImageViewTab.Selection.Count - 1; i >= 0; i--)
            {
                if (m_multiImageViewTab.CurrentMultiImageView.Contains(m_multiImageViewTab.Selection[i]))
                {
                    CurrentMultiImageViewItem = m_multiImageViewTab.Selection[i];
                    return;
                }
            }

            using (new Jaltevio.System.PropertyRestore(m_multiImageViewTab, "AutoSelect", false))
            {
                CurrentMultiImageViewItem = m_multiImageViewTab.CurrentMultiImageView[0, 0];
            }
        }

        /// <summary>
        /// The double-clicked gallery item is added through the drag-drop handler, and the last
        /// entry of the tab's selection becomes current.
        /// </summary>
        private void OnImageGalleryItemDoubleClick(object sender, System.EventArgs e)
        {
            m_multiImageViewTabDragDropHandler.Add(sender);
            CurrentMultiImageViewItem = m_multiImageViewTab.Selection[m_multiImageViewTab.Selection.Count - 1];
        }

        /// <summary>
        /// A selected 2D view joins zoom synchronisation and a 3D view joins camera
        /// synchronisation; selecting an item also makes it current. Removal reverses the
        /// membership but leaves the current item as it is.
        /// </summary>
        private void OnMultiImageViewSelectionAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            Jaltevio.Images.MultiImageView.Item item = (e.Item as Jaltevio.Images.MultiImageView.Item);
            if (item.ImageViewWindow is Jaltevio.Images.IImageView)
            {
                m_multiZoomingTool.SynchronizedWindows.Add(item.ImageViewWindow);
            }
            if (item.ImageViewWindow is Jaltevio.Images.ThreeD.IImageView)
            {
                m_cameraSynchronisationTool.Windows.Add(item.ImageViewWindow);
            }
            CurrentMultiImageViewItem = item;
        }

        private void OnMultiImageViewSelectionRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            Jaltevio.Images.MultiImageView.Item item = (e.Item as Jaltevio.Images.MultiImageView.Item);
            if (item.ImageViewWindow is Jaltevio.Images.IImageView)
            {
                m_multiZoomingTool.SynchronizedWindows.Remove(item.ImageViewWindow);
            }
            if (item.ImageViewWindow is Jaltevio.Images.ThreeD.IImageView)
            {
                m_cameraSynchronisationTool.Windows.Remove(item.ImageViewWindow);
            }
        }

        /// <summary>
        /// Clearing the selection empties both synchronisation lists.
        /// </summary>
        private void OnMultiImageViewSelectionCleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            m_multiZoomingTool.SynchronizedWindows.Clear();
            m_cameraSynchronisationTool.Windows.Clear();
        }

        /// <summary>
        /// Any mouse button makes the item current. A right click then opens the 3D or 2D context
        /// menu at the click point converted to screen coordinates, chosen by the item's dimension.
        /// </summary>
        private void OnMultiImageViewItemMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Jaltevio.Images.MultiImageView.Item item = sender as Jaltevio.Images.MultiImageView.Item;
            CurrentMultiImageViewItem = item;

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (item.Dimension == 3)
                {
                    m_threeDImageViewContextMenu.Show(item.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
                }
                else
                {
                    m_twoDImageViewContextMenu.Show(item.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
                }
            }
        }

        private void OnMultiImageViewItemClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (e.Cancel)
                return; // user cancel

            Jaltevio.Windows.IWindow window = (sender as Jaltevio.Images.MultiImageView.Item).ImageViewWindow;
            // Only the saveables shown in the closing window are offered for saving. Cancelling
            // that save dialog cancels the close.
            Jaltevio.IO.ISaveableCollection saveableCollection = Jaltevio.IO.SaveablesWatcher.GetSaveables(window as System.Windows.Forms.Control, true, true);
            Jaltevio.IO.SaveDialogResultEnum saveDialogResult = Application.Project.Save(ref saveableCollection, true, true, true);

            if (saveDialogResult == Jaltevio.IO.SaveDialogResultEnum.sdrCancel)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Images shown in the closed window are removed from the project only when automatic 2D
        /// display is on. The loop runs backwards so indices stay valid if removal shrinks the
        /// window's data list.
        /// </summary>
        private void OnMultiImageViewItemAfterClosing(object sender, System.EventArgs e)
        {
            Jaltevio.Images.MultiImageView.Item item = sender as Jaltevio.Images.MultiImageView.Item;
            for (int i = item.ImageViewWindow.Data.Count - 1; i >= 0; i--)
            {
                object closedObject = item.ImageViewWindow.Data[i];
                if (closedObject is Jaltevio.Images.IImage)
                {
                    if (Application.Settings.Images.AutoDisplayTwoDImages)
                    {
                        Application.Project.Images.Remove(closedObject as Jaltevio.Images.IImage); // Removes the image from the project
                    }
                }
            }

            // The status bar is refreshed from the view that is now current, and a garbage
            // collection is forced after the close.
            if (CurrentImageView != null)
            {
                if (CurrentImageView.Data.Count > 0)
                    UpdateNameAndResolutionInStatusBar(CurrentImageView.Data[0]);
                else
                    UpdateNameAndResolutionInStatusBar(null);
            }

            System.GC.Collect();
        }

        /// <summary>
        /// Only the FlatField and DarkCurrent properties are handled. The button goes off on the
        /// first item showing the previous image and on for the first item showing the new one; a
        /// null image on either side is skipped.
        /// </summary>
        private void OnCaptureToolPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "FlatField":
                    {
                        Jaltevio.Images.IImage previousFlatField = e.PreviousValue as Jaltevio.Images.IImage;
                        Jaltevio.Images.IImage flatField = Application.CaptureTool.FlatField;

                        if (previousFlatField != null)
                        {
                            Jaltevio.Images.MultiImageView.Item multiImageViewItem = m_multiImageViewTab.FindFirst(previousFlatField);
                            if (multiImageViewItem != null)
                                multiImageViewItem.FlatFieldButtonVisible = false;
                        }
                        if (flatField != null)
                        {
                            Jaltevio.Images.MultiImageView.Item multiImageViewItem = m_multiImageViewTab.FindFirst(flatField);
                            if (multiImageViewItem != null)
                                multiImageViewItem.FlatFieldButtonVisible = true;
                        }
                        break;
                    }
                case "DarkCurrent":
                    {
                        Jaltevio.Images.IImage previousDarkCurrent = e.PreviousValue as Jaltevio.Images.IImage;
                        Jaltevio.Images.IImage darkCurrent = Application.CaptureTool.DarkCurrent;

                        if (previousDarkCurrent != null)
                        {
                            Jaltevio.Images.MultiImageView.Item multiImageViewItem = m_multiImageViewTab.FindFirst(previousDarkCurrent);
                            if (multiImageViewItem != null)
                                multiImageViewItem.DarkCurrentButtonVisible = false;
                        }
                        if (darkCurrent != null)
                        {
                            Jaltevio.Images.MultiImageView.Item multiImageViewItem = m_multiImageViewTab.FindFirst(darkCurrent);
                            if (multiImageViewItem != null)
                                multiImageViewItem.DarkCurrentButtonVisible = true;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// The capture tool receives the window of a new tab item created for its image, and that
        /// item becomes current.
        /// </summary>
        private void OnCaptureToolRequestNewWindow(object sender, Jaltevio.Images.RequestNewWindowEventArgs e)
        {
            Jaltevio.Images.MultiImageView.Item item = m_multiImageViewTab.Add(e.Item);
            e.Window = item.ImageViewWindow;

            // Fix to display the new window
            CurrentMultiImageViewItem = item;
        }

        private void OnValuePickingToolValuePicked(object sender, Jaltevio.Windows.ValuePickedEventArgs e)
        {
            #region String storing value
            System.Globalization.NumberFormatInfo invariant = System.Globalization.NumberFormatInfo.InvariantInfo;
            string valueString;
            // A null value drops the " = " part entirely. Arrays print each element with up to 3
            // decimals in a 3-wide field, joined by ", ". For example, {12, 3.14159, 200} gives "
            // 12, 3.142, 200".
            if (e.Value == null)
                valueString = null;
            else if (e.Value.GetType().IsPrimitive)
                valueString = e.Value.ToString();
            else if (e.Value.GetType().IsArray)
            {
                string str = "";
                foreach (object valueItem in (e.Value as System.Collections.IEnumerable))
                    str += string.Format(invariant, "{0,3:0.###}, ", valueItem);
                valueString = str.Substring(0, str.Length - 2);
            }
            else
            {
                valueString = e.Value.ToString();

                // An object whose ToString returns only its type name prints an empty value after
                // " = ".
                if (valueString == e.Value.GetType().FullName)
                {
                    valueString = "";
                }
            }
            #endregion
            // Coordinates use the invariant culture, a 4-wide field and up to 2 decimals. For
            // example, (10.5, 3) with value 7 shows "(10.5,    3) = 7".
            m_pixelValueToolStripStatusLabel.Text = string.Format(invariant,
                "({0,4:0.##}, {1,4:0.##}){2}{3}", e.DataCoordinates.X.Value, e.DataCoordinates.Y.Value,
                (valueString != null ? " = " : ""), valueString);
        }

        /// <summary>
        /// In a horizontal panel, the toolbar is joined right of the farthest right edge on the
        /// first row's top; in a vertical panel, it goes below the lowest bottom edge on the first
        /// row's left. For example, toolbars at x 0 and 200 with widths 200 and 150 give x = 350.
        /// An empty panel uses (0, 0).
        /// </summary>
        private void Add(Jaltevio.Windows.Toolbar toolbar, System.Windows.Forms.ToolStripPanel panel)
        {
            int x = 0, y = 0;
            foreach (System.Windows.Forms.Control item in panel.Controls)
            {
                if (panel.Orientation == System.Windows.Forms.Orientation.Horizontal)
                {
                    x = System.Math.Max(x, item.Location.X + item.Size.Width);
                }
                else
                {
                    y = System.Math.Max(y, item.Location.Y + item.Size.Height);
                }
            }

            if (panel.Rows.Length > 0)
            {
                if (panel.Orientation == System.Windows.Forms.Orientation.Horizontal) // h
                {
                    y = panel.Rows[0].Bounds.Top;
                }
                else // v
                {
                    x = panel.Rows[0].Bounds.Left;
                }
            }

            panel.Join(toolbar, new System.Drawing.Point(x, y));
        }





        /// <summary>
        /// Naming and index bookkeeping are delegated to the project, which holds the counters.
        /// </summary>
        private void AssignUniqueName(object obj, bool isRenaming)
        {
            Application.Project.AssignUniqueName(obj, isRenaming);
        }

        private void UpdateMaxIndex(object objRemoved)
        {
            Application.Project.UpdateMaximumIndexAfterRemoval(objRemoved);
        }

        /// <summary>
        /// Removes every display of the given object set from all views. 2D views hold attributes
        /// directly, while 3D views hold viewers whose Data is the attribute. Both loops run
        /// backwards so removals do not skip entries.
        /// </summary>
        private void EraseAllAttributes(Jaltevio.ObjectSets.ObjectSet os)
        {
            // The view collection is copied to an array, and the loops run over that array.
            Jaltevio.Windows.IWindow[] allWindows = new Jaltevio.Windows.IWindow[m_multiImageViewTab.ImageViews.Count];
            m_multiImageViewTab.ImageViews.CopyTo(allWindows, 0);

            foreach (Jaltevio.Windows.IWindow window in allWindows)
            {
                if (window is Jaltevio.Images.IImageView)
                {
                    for (int it = window.Data.Count - 1; it >= 0; it--)
                    {
                        Jaltevio.ObjectSets.IAttribute attribute = window.Data[it] as Jaltevio.ObjectSets.IAttribute;
                        if (attribute != null && attribute.ObjectSet == os)
                        {
                            window.Data.Remove(attribute);
                        }
                    }
                }
                else if (window is Jaltevio.Images.ThreeD.IImageView)
                {
                    for (int i = window.Data.Count - 1; i >= 0; i--)
                    {
                        Jaltevio.Images.ThreeD.IViewer viewer = window.Data[i] as Jaltevio.Images.ThreeD.IViewer;
                        if (viewer != null && viewer.Data is Jaltevio.ObjectSets.IAttribute && (viewer.Data as Jaltevio.ObjectSets.IAttribute).ObjectSet == os)
                        {
                            window.Data.Remove(viewer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces an image's resolution with an equivalent entry from the calibration list.
        /// Images carrying the skip marker, images without a resolution, and images whose
        /// resolution instance is already in the list are left unchanged.
        /// </summary>
        private void SearchMatchingResolution(Jaltevio.Images.IImage image)
        {
            if (Jaltevio.System.ExtendedPropertiesHelper.Value[image, m_skipResolutionMatchingPropertyName] != null)
                return;

            Jaltevio.Measurements.IResolution resolution = image.Resolution;
            if (resolution == null)
                return;

            foreach (Jaltevio.Measurements.IResolution resolutionItem in Application.Settings.Calibration.Resolutions)
            {
                if (resolution == resolutionItem)
                {
                    return; // nothin to do : resolution already exists in the list
                }
            }

            Jaltevio.Measurements.IResolution matchingResolution = null;

            // An entry matches only with the same axes and, on each axis, a compatible unit and a
            // value within 0.1% after conversion; the first match wins.
            foreach (Jaltevio.Measurements.IResolution resolutionItem in Application.Settings.Calibration.Resolutions)
            {
                if (resolutionItem.Axes != resolution.Axes)
                    continue;

                bool matching = true;
                // The loop visits the flag values 1, 2, 4, 8 and 16 and skips those not among the
                // entry's axes.
                for (ushort it = 1; it <= 16; it *= 2)
                {
                    Jaltevio.Geometry.AxisEnum axis = (Jaltevio.Geometry.AxisEnum)it;
                    if ((axis & resolutionItem.Axes) != axis)
                        continue;

                    if (!resolutionItem.Unit[axis].IsCompatible(resolution.Unit[axis]))
                    {
                        matching = false;
                        break;
                    }

                    double value1 = resolutionItem.Value[axis];
                    // The image's length per pixel is converted into the entry's unit and inverted
                    // back. For example, 2 per mm is 0.5 mm per pixel, which is 500 µm, giving
                    // 0.002 per µm; that matches an entry of 0.002.
                    double value2 = 1 / resolution.Unit[axis].Convert(1 / resolution.Value[axis], resolutionItem.Unit[axis]);
                    if (value1 == 0)
                    {
                        matching = (value2 == 0);
                    }
                    else
                    {
                        matching = (System.Math.Abs(value2 / value1 - 1) < 1E-3);
                    }

                    if(!matching)
                        break;
                }

                if (matching)
                {
                    matchingResolution = resolutionItem;
                    break;
                }
            }

            if (matchingResolution != null)
            {
                // The assignment is wrapped so the image's Saved property is restored afterwards.
                using (new Jaltevio.System.PropertyRestore(image, "Saved"))
                {
                    image.Resolution = matchingResolution;
                }
            }
        }

        /// <summary>
        /// Requires InitializeDockPanel to have run, since m_bottomContextualViewPane is set there.
        /// </summary>
        private void HelpInitialize()
        {
            GeneralHelpEnabled = true; // simplest way to add the help on all the ToolstripButtons, even those not displayed in the toolbars
            Helper.SetHelp(Application.HelpProvider, m_multiImageViewTab, "Documentation.VisualizationWindow");
            Helper.SetHelp(Application.HelpProvider, m_imageViewPropertiesView, "Documentation.VisualizationWindow");
            Helper.SetHelp(Application.HelpProvider, m_bottomContextualViewPane, "Documentation.ImageGallery");
            Helper.SetHelp(Application.HelpProvider, m_objectSetGallery, "Documentation.ObjectSetGallery");
            Helper.SetHelp(Application.HelpProvider, m_activityToolboxView, "Documentation.Tasks");
        }

        /// <summary>
        /// Write-only. True attaches the introduction topic to the whole form, and false removes
        /// the form's help.
        /// </summary>
        internal bool GeneralHelpEnabled
        {
            set
            {
                if (value)
                {
                    Helper.SetHelp(Application.HelpProvider, this, "Documentation.Introduction");
                }
                else
                {
                    Application.HelpProvider.ResetShowHelp(this);
                }
            }
        }
	}
}
