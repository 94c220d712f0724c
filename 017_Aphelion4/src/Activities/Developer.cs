/*
 * Runs the scripting and function workbench activity. The constructor creates immediate and
 * debugger views for each loaded scripting library, builds menu commands for the sample macros on
 * disk, the user's macro shortcuts and the registered functions, and subscribes to project,
 * gallery, chart, focus and settings events. The Active setter attaches the shared drawing and
 * interactive-shape tools, menus and docked grid and chart views when the activity is switched in,
 * and detaches or hides them when it is switched out. Function calls go through the Invoking and
 * Invoked handlers, which create missing attributes beforehand and afterwards add any new images,
 * object sets and point clouds to the project. Histogram and scatter selections in the chart are
 * turned back into object key selections through the weak references to the charted attributes;
 * OnChartingCommandExecuted sets them and OnObjectSetsChanged clears them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.Charts;
using Jaltevio.Commands;
using Jaltevio.DeepLearning;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Images.Arithmetic;
using Jaltevio.Images.Filtering;
using Jaltevio.Images.Filtering.Kriging;
using Jaltevio.Images.Morphology;
using Jaltevio.Images.Segmentation;
using Jaltevio.Images.ThreeD;
using Jaltevio.Measurements;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.Classification;
using Jaltevio.PointClouds;
using Jaltevio.System;
using Jaltevio.System.Functions;
using Jaltevio.Windows;
using IImageView = Jaltevio.Images.IImageView;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Exception = System.Exception;

namespace Aphelion4.Activities
{
    /// <summary>
    /// Registered as an activity that also exposes its own command collection, so contextual
    /// command activation and menus can find the gallery commands defined in the nested
    /// CommandCollection class.
    /// </summary>
    [Jaltevio.Scripting.CSharp.FunctionsClassAttribute]
    public class Developer : Activity, ICommandContainer
    {
        #region Fields

        /// <summary>
        /// These five collections are filled once in the constructor and handed to the host through
        /// the overridden contextual-view properties; the function view and every debugger view go
        /// top right, quick help and the default chart bottom right, the output and shown immediate
        /// views at the bottom.
        /// </summary>
        private Jaltevio.Windows.ControlCollection m_topRightContextualViews = new Jaltevio.Windows.ControlCollection();
        private ControlCollection m_bottomRightContextualViews = new ControlCollection();
        private ControlCollection m_bottomContextualViews = new ControlCollection();
        private ControlCollection m_debuggerViews = new ControlCollection();
        /// <summary>
        /// Holds only the immediate views whose show setting was on at construction; it is used
        /// just to attach the shared help topic.
        /// </summary>
        private ControlCollection m_immediateViews = new ControlCollection();

        /// <summary>
        /// Kept even when its window is hidden by settings, so that EnableBasicScriptRecording and
        /// EnableCSharpRecording can still switch recording on the view by reflection; they stay
        /// null when the matching library is not loaded.
        /// </summary>
        private Control m_basicScriptImmediateView = null;
        private Control m_csharpImmediateView = null;

        /// <summary>
        /// Gets one entry per debugger view created, so a BasicScript library configured for
        /// several windows adds its type several times.
        /// </summary>
        private Jaltevio.System.Collections.Generic.StrongCollection<System.Type> m_debuggerViewTypes = new Jaltevio.System.Collections.Generic.StrongCollection<Type>();
        /// <summary>
        /// The debugger view whose commands are currently merged into the toolbars and menu; it is
        /// changed only through the FocusedDebuggerView setter, which removes the old commands
        /// before adding the new ones.
        /// </summary>
        private Control m_focusedDebuggerView = null;

        private Controls.QuickHelpView m_quickHelpView = new Aphelion4.Controls.QuickHelpView(Properties.Resources.Developer_QuickHelp, "Developer");
        private Jaltevio.Charts.ChartView m_chartView = new Jaltevio.Charts.ChartView();
        private FunctionViewDialog m_functionViewDialog;
        private Jaltevio.System.Functions.FunctionView m_functionView = new Jaltevio.System.Functions.FunctionView();
        private Aphelion4.Controls.OutputView m_outputView = new Aphelion4.Controls.OutputView();
        private Jaltevio.Scripting.EditorToolbar m_editorToolbar = new Jaltevio.Scripting.EditorToolbar();
        private Jaltevio.Scripting.DebuggerToolbar m_debuggerToolbar = new Jaltevio.Scripting.DebuggerToolbar();
        private Jaltevio.Scripting.RecorderToolbar m_recorderToolbar = new Jaltevio.Scripting.RecorderToolbar();
        /// <summary>
        /// Its DrawingTool and property-changed subscription are set only while the activity is
        /// active and cleared again when it is deactivated.
        /// </summary>
        internal Aphelion4.Tools.InteractiveShapesTools m_interactiveShapesTools = new Aphelion4.Tools.InteractiveShapesTools();

        private ObjectSetGalleryContextMenu m_objectSetsGalleryContextMenu;
        private ImageGalleryContextMenu m_imageGalleryContextMenu;
        private PointCloudGalleryContextMenu m_pointCloudGalleryContextMenu;
        private MiscObjectsGalleryContextMenu m_miscObjectsGalleryContextMenu;
        /// <summary>
        /// Activity-level gallery commands; the constructor hooks their Executing events and the
        /// Update*Commands methods set their Enabled state from the gallery selections.
        /// </summary>
        private CommandCollection m_commands = new CommandCollection();
        /// <summary>
        /// One command per entry of FunctionView.Functions, tagged with its Overloads;
        /// OnFunctionsItemAdded appends commands for functions registered later.
        /// </summary>
        private Jaltevio.Commands.CommandCollection m_functionCommands = new Jaltevio.Commands.CommandCollection();
        /// <summary>
        /// One command per entry of FunctionView.Functions32, tagged with a single Method; it is on
        /// the main menu only while ShowCompatibilityGroups is set.
        /// </summary>
        private Jaltevio.Commands.CommandCollection m_compatibilityCommands = new Jaltevio.Commands.CommandCollection();
        /// <summary>
        /// Mixes sample-macro commands, tagged with a two-element string array, and user shortcut
        /// commands, tagged with a Tuple of shortcut and action; the tag type is how the handlers
        /// and the rebuild tell them apart.
        /// </summary>
        private Jaltevio.Commands.CommandCollection m_macrosCommands = new Jaltevio.Commands.CommandCollection();

        /// <summary>
        /// Grid views of object sets; adding one docks it and registers it through
        /// OnObjectSetViewsItemAdded, and disposing one removes it again.
        /// </summary>
        private Jaltevio.System.Collections.Generic.StrongCollection<ObjectSetView> m_objectSetViews = new Jaltevio.System.Collections.Generic.StrongCollection<ObjectSetView>();
        /// <summary>
        /// The grid view whose attributes currently feed m_chartView; it is cleared together with
        /// the chart when its object set leaves the project.
        /// </summary>
        private ObjectSetView m_chartedOSView;
        private Jaltevio.System.Collections.Generic.StrongCollection<ChartView> m_chartViews = new Jaltevio.System.Collections.Generic.StrongCollection<ChartView>();

        private Jaltevio.System.ObjectPropertiesDialog m_propertiesDialog = new Jaltevio.System.ObjectPropertiesDialog();

        /// <summary>
        /// Weak so that charting does not keep attributes alive; X is read by both histogram and
        /// scatter selection handlers, Y only by the scatter handlers, and a collected target makes
        /// those handlers return early.
        /// </summary>
        private WeakReference m_chartedAttributeX = new WeakReference(null);
        private WeakReference m_chartedAttributeY = new WeakReference(null);

        /// <summary>
        /// Built when a method is selected and used as the SDK help topic name in
        /// OnFunctionViewHelpRequested.
        /// </summary>
        private string m_functionSignature;

        /// <summary>
        /// Placeholder names given to new output objects by the argument editors;
        /// OnFunctionViewInvoked compares against them and clears a name that still equals one of
        /// them.
        /// </summary>
        private static Jaltevio.System.LIString m_newImageName = new Jaltevio.System.LIString("ImageArgumentEditor.<New Image>");
        private static Jaltevio.System.LIString m_newObjectSetName = new Jaltevio.System.LIString("ObjectSetArgumentEditor.<New ObjectSet>");
        private static Jaltevio.System.LIString m_newPointCloudName = new Jaltevio.System.LIString("PointCloudArgumentEditor.<New Point Cloud>");
        /// <summary>
        /// Key of the object set extended property naming the attribute to display by default;
        /// DisplayDefaultAttribute falls back to the program setting when it is absent.
        /// </summary>
        private static Jaltevio.System.LIString m_defaultSpatialAttributeName = new LIString("Property.ObjectSet.DefaultSpatialAttribute");
        /// <summary>
        /// Key of the object set extended property that holds its selected object keys, read by
        /// GetSelection.
        /// </summary>
        private static Jaltevio.System.LIString m_selectionPropertyName = new LIString("Property.Object.Selection");
        #endregion

        #region Properties
        /// <summary>
        /// The interface and public properties return the same collection instance, so callers
        /// through either route see the same commands.
        /// </summary>
        ICommandCollection ICommandContainer.Commands
        {
            get { return m_commands; }
        }

        public CommandCollection Commands
        {
            get { return m_commands; }
        }

        public override Jaltevio.Windows.ControlCollection TopRightContextualViews
        {
            get { return m_topRightContextualViews; }
        }

        public override ControlCollection BottomRightContextualViews
        {
            get { return m_bottomRightContextualViews; }
        }

        public override ControlCollection BottomContextualViews
        {
            get { return m_bottomContextualViews; }
        }

        public override ChartView DefaultChartView
        {
            get { return m_chartView; }
        }

        /// <summary>
        /// Switching in attaches tools, menus and views and switching out undoes it; the base
        /// setter runs first so Active already holds the new value for FocusedDebuggerView and the
        /// Update*Commands checks.
        /// </summary>
        public override bool Active
        {
            set
            {
                base.Active = value;
                if (value)
                {
                    // The drawing tool gets the current view only when it is a 2D image view
                    // holding at least one data item; an empty or other kind of view leaves it
                    // with no window.
                    Application.DrawingTool.Window = Application.MainForm.CurrentImageView is IImageView && ((Application.MainForm.CurrentImageView as IImageView).Data as System.Collections.Generic.ICollection<object>).Count > 0 ? Application.MainForm.CurrentImageView : null;

                    m_interactiveShapesTools.DrawingTool = Application.DrawingTool;
                    // Subscribed here and removed when deactivating, so ROI quick help follows the
                    // tool only while this activity is current.
                    m_interactiveShapesTools.PropertyChanged += new PropertyChangedEventHandler(OnInteractiveShapesToolsPropertyChanged);

                    Application.MainForm.InteractiveShapesToolbar.Add(m_interactiveShapesTools.Commands);
                    Application.MainForm.MainToolbar.Add(m_interactiveShapesTools.Commands);
                    Application.MainForm.TwoDImageViewContextMenu.Add(Application.DrawingTool.Commands);

                    Application.MainForm.Menu.Add(m_interactiveShapesTools.Commands);
                    Application.MainForm.TwoDImageViewContextMenu.Add(m_interactiveShapesTools.Commands);

                    // Re-marks the method that was selected before the previous deactivation,
                    // which cleared the mark.
                    if (m_functionView.SelectedMethod != null)
                        m_functionView.SelectedMethod.Selected = true;
                    // Grid views were suspended and hidden on deactivation; a view whose Tag
                    // already holds a dock content is only shown again, otherwise it is docked
                    // anew.
                    foreach (ObjectSetView objectSetView in m_objectSetViews)
                    {
                        objectSetView.SuspendUpdate = false;
                        if (objectSetView.Tag is WeifenLuo.WinFormsUI.Docking.DockContent)
                            (objectSetView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).Show();
                        else
                            Dock(objectSetView);
                    }
                    foreach (ChartView chartView in m_chartViews)
                    {
                        chartView.SuspendUpdate = false;
                        if (chartView.Tag is WeifenLuo.WinFormsUI.Docking.DockContent)
                            (chartView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).Show();
                        else
                            Dock(chartView);
                    }

                    // Recording follows the same settings that decide whether each immediate
                    // window is shown.
                    EnableBasicScriptRecording(Application.Settings.Developer.ShowBasicScriptImmediateWindow);
                    EnableCSharpRecording(Application.Settings.Developer.ShowCSharpImmediateWindow);

                    // If Sample zooming mode is still checked from before, its command is executed
                    // again so the zooming handlers, including OnZoomingToolCommand_Executing,
                    // reapply it for this activity.
                    if (Application.MainForm.MultiZoomingTool.ZoomingTool.Commands.ZoomingMode[ZoomingModeEnum.Sample].Checked)
                    {
                        Application.MainForm.MultiZoomingTool.ZoomingTool.Commands.ZoomingMode[ZoomingModeEnum.Sample].Execute();
                    }
                }
                else
                {
                    // Deactivation mirrors the branch above: recording off, grid and chart views
                    // suspended and hidden, the selected method unmarked, and every menu and
                    // toolbar registration removed.
                    EnableBasicScriptRecording(false);
                    foreach (ObjectSetView objectSetView in m_objectSetViews)
                    {
                        objectSetView.SuspendUpdate = true;
                        (objectSetView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).Hide();
                    }
                    foreach (ChartView chartView in m_chartViews)
                    {
                        chartView.SuspendUpdate = true;
                        (chartView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).Hide();
                    }
                    if (m_functionView.SelectedMethod != null)
                        m_functionView.SelectedMethod.Selected = false;

                    // Removing with a new delegate instance works because delegates compare equal
                    // when target and method match.
                    m_interactiveShapesTools.PropertyChanged -= new PropertyChangedEventHandler(OnInteractiveShapesToolsPropertyChanged);
                    m_interactiveShapesTools.DrawingTool = null;

                    Application.MainForm.TwoDImageViewContextMenu.Remove(Application.DrawingTool.Commands);
                    Application.MainForm.InteractiveShapesToolbar.Remove(m_interactiveShapesTools.Commands);
                    Application.MainForm.MainToolbar.Remove(m_interactiveShapesTools.Commands);
                    Application.MainForm.TwoDImageViewContextMenu.Remove(Application.DrawingTool.Commands);

                    Application.MainForm.Menu.Remove(m_interactiveShapesTools.Commands);
                    Application.MainForm.TwoDImageViewContextMenu.Remove(m_interactiveShapesTools.Commands);
                }
                // Visibility of the interactive-shapes toolbar tracks the activity state in both
                // branches.
                Application.MainForm.InteractiveShapesToolbar.Visible = value;
            }
        }

        public Controls.OutputView OutputView
        {
            get { return m_outputView; }
        }

        public Jaltevio.System.Functions.FunctionView FunctionView
        {
            get { return m_functionView; }
        }

        public ChartView ChartView
        {
            get { return m_chartView; }
        }

        public Jaltevio.System.Collections.Generic.ICollection<ObjectSetView> ObjectSetViews
        {
            get { return m_objectSetViews; }
        }

        public Jaltevio.System.Collections.Generic.ICollection<ChartView> ChartViews
        {
            get { return m_chartViews; }
        }

        public ControlCollection DebuggerViews
        {
            get { return m_debuggerViews; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Runs once per type, so every output argument editor routes its text conversion to this
        /// class, whichever Developer instance exists.
        /// </summary>
        static Developer()
        {
            Jaltevio.System.Functions.OutputArgumentEditor.StringConversionRequested += new StringConversionRequestedEventHandler(OnOutputArgumentEditorStringConversionRequested);
        }

        public Developer() :
            base(new Jaltevio.System.LIString("Activity.Developer"), global::Aphelion4.Properties.Resources.developer48, ActivityPrivilegeLevelEnum.aplBoth, true)
        {
            // Drawing tool defaults for this activity: start in select mode, no post-drawing
            // action, no shadow, auto-filled shape sets and on-the-fly selection.
            Application.DrawingTool.FirstShapeSetAutoSelect = false;
            Application.DrawingTool.DrawingMode = DrawingModeEnum.dmSelect;
            Application.DrawingTool.PostDrawingMode = PostDrawingModeEnum.pdmNone;
            Application.DrawingTool.UseShadow = false;
            Application.DrawingTool.ShapeSetsAutoFill = true;
            Application.DrawingTool.OnTheFlySelectionEnabled = true;

            // The input event paths place these drawing-tool commands under the 2D image view
            // context menu.
            Application.DrawingTool.Commands.EditText.InputEvents.Add(new InputEvent("Menu.TwoDImageViewContextMenu.Edit Text"));
            Application.DrawingTool.Commands.InsertPoint.InputEvents.Add(new InputEvent("Menu.TwoDImageViewContextMenu.Insert Point"));
            Application.DrawingTool.Commands.RemovePoint.InputEvents.Add(new InputEvent("Menu.TwoDImageViewContextMenu.Remove Point"));

            Application.DrawingTool.PropertyChanged += new PropertyChangedEventHandler(OnDrawingToolPropertyChanged);
            Application.AdministrationTool.PropertyChanged += new PropertyChangedEventHandler(OnAdministrationToolPropertyChanged);

            // Titles come from localized string keys; each view is then placed in the pane
            // collection the host reads through the contextual-view properties.
            m_functionView.Text = Library.LocalizedString("Aphelion4.Controls.FunctionView.Title.Functions");
            m_topRightContextualViews.Add(m_functionView);

            m_outputView.Text = Library.LocalizedString("Aphelion4.Controls.OutputView.Title.Output");
            m_bottomContextualViews.Add(m_outputView);

            m_chartView.Text = Library.LocalizedString("Activity.Developer.Chart");

            m_bottomRightContextualViews.Add(this.m_quickHelpView);

            m_bottomRightContextualViews.Add(this.m_chartView);

#pragma warning disable IDE0009
            {
                // Profile, histogram and ROI tools send their charts to the activity's default
                // chart view; each tool gets its own line color so their shapes are told apart on
                // the image.
                m_interactiveShapesTools.ChartView = m_chartView;
                m_interactiveShapesTools.ProfileTool.GraphicProperties.Find<IStandardProperties>().LineColor = Color.DeepSkyBlue;
                m_interactiveShapesTools.HistogramTool.GraphicProperties.Find<IStandardProperties>().LineColor = Color.Coral;
                m_interactiveShapesTools.ROITool.GraphicProperties.Find<IStandardProperties>().LineColor = Color.LimeGreen;
                m_interactiveShapesTools.GraphicTool.GraphicProperties.Find<IStandardProperties>().LineColor = Color.Blue;
                m_interactiveShapesTools.ShapeArgumentTool.GraphicProperties.Find<IStandardProperties>().LineColor = Color.Magenta;
            }
#pragma warning restore IDE0009

            m_chartView.PropertyChanged += new PropertyChangedEventHandler(OnChartPropertyChanged);

            {
                // Histograms allow range selection and panning; adding, removing and resizing
                // selected ranges is turned into object selection through the charted X attribute.
                Jaltevio.Charts.Interactor.HistogramInteractor interactor = m_chartView.Interactors[typeof(Jaltevio.Measurements.Histogram)] as Jaltevio.Charts.Interactor.HistogramInteractor;
                interactor.ActiveInteractions = Jaltevio.Charts.Interactor.InteractionTypeEnum.itSelection | Jaltevio.Charts.Interactor.InteractionTypeEnum.Pan;

                Jaltevio.Math.IRangeDCollection selectedRanges = interactor.SelectedRanges;
                (selectedRanges as Jaltevio.System.Collections.ICollectionEvents).ItemAdded += new Jaltevio.System.Collections.CollectionEventHandler(OnHistogramSelectionItemAdded);
                (selectedRanges as Jaltevio.System.Collections.ICollectionEvents).ItemRemoved += new Jaltevio.System.Collections.CollectionEventHandler(OnHistogramSelectionItemRemoved);
                interactor.SelectedRangeResized += new Jaltevio.Charts.Interactor.OneAxisInteractor.SelectedRangeResizedHandler(OnHistogramSelectedRangeResized);

                // Scatter plots allow pan and zoom; region add, remove and resize events drive
                // object selection through both charted attributes.
                Jaltevio.Charts.Interactor.ScatterDataInteractor interactor2 = m_chartView.Interactors[typeof(Jaltevio.Measurements.ScatterData2D)] as Jaltevio.Charts.Interactor.ScatterDataInteractor;
                interactor2.ActiveInteractions = Jaltevio.Charts.Interactor.InteractionTypeEnum.Pan | Jaltevio.Charts.Interactor.InteractionTypeEnum.itZoom;

                IBoxDCollection selectedRegions = interactor2.SelectedRegions;
                (selectedRegions as Jaltevio.System.Collections.ICollectionEvents).ItemAdded += new Jaltevio.System.Collections.CollectionEventHandler(OnScatterDataItemAdded);
                (selectedRegions as Jaltevio.System.Collections.ICollectionEvents).ItemRemoved += new Jaltevio.System.Collections.CollectionEventHandler(OnScatterDataItemRemoved);
                interactor2.SelectedRegionResized += new Jaltevio.Charts.Interactor.ScatterDataInteractor.SelectedRegionResizedHandler(OnScatterDataSelectedRegionResized);

                m_chartView.Interactors[typeof(Profile)].ActiveInteractions = Jaltevio.Charts.Interactor.InteractionTypeEnum.Pan | Jaltevio.Charts.Interactor.InteractionTypeEnum.itZoom;
            }

            // After the loop this holds the last debugger view created, which becomes the
            // initially focused debugger.
            object lastImmediateWindow = null;

            foreach (ILibrary library in Application.Libraries)
            {
                if (library is Jaltevio.Scripting.ILibrary)
                {
                    // A library may have no immediate view type, in which case only its debugger
                    // views are created.
                    Type immediateViewType = (library as Jaltevio.Scripting.ILibrary).ImmediateViewType;
                    if (immediateViewType != null)
                    {
                        object o = Activator.CreateInstance(immediateViewType);
                        if (o is Control)
                        {
                            // Views of unrecognised types stay shown; the three known types are
                            // shown according to their own settings.
                            bool add = true;        //Default ealue of add

                            if (immediateViewType.FullName == "Jaltevio.Scripting.BasicScript.ImmediateView")                          // Is BasicScript view?
                            {
                                m_basicScriptImmediateView = o as Control;
                                add = Application.Settings.Developer.ShowBasicScriptImmediateWindow;
                            }
                            else if (immediateViewType.FullName == "Jaltevio.Scripting.CSharp.ImmediateView")                          // Is CSharp view?
                            {
                                m_csharpImmediateView = o as Control;
                                add = Application.Settings.Developer.ShowCSharpImmediateWindow;
                            }
                            else if (immediateViewType.FullName == "Jaltevio.Scripting.Python.ImmediateView")                          // Is Python view?
                            {
                                add = Application.Settings.Developer.ShowPythonImmediateWindow;
                                // Both values are set by reflection using property names;
                                // GetProperty returns null for a missing name, so a renamed
                                // property makes the call throw a NullReferenceException.
                                o.GetType().GetProperty("UseIronPython").SetValue(o, Application.Settings.Developer.UseIronPython);
                                // PythonVersion is a static property, hence the null target in
                                // SetValue.
                                Jaltevio.System.Helper.GetType("Jaltevio.Scripting.Python.CPythonEngine").GetProperty("PythonVersion", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public).SetValue(null, Application.Settings.Developer.PythonVersion);
                            }

                            // Only shown views enter the pane and help collections; the
                            // BasicScript and C# views are kept in fields above either way.
                            if (add)
                            {
                                m_bottomContextualViews.Add(o as Control);
                                m_immediateViews.Add(o as Control);
                            }
                        }
                    }

                    // BasicScript may get several debugger windows, every other library exactly
                    // one; with BasicScriptWindowCount at 3 the loop creates three BasicScript
                    // debugger views, and the last one created overall becomes focused.
                    int c = library.GetType().FullName == "Jaltevio.Scripting.BasicScript.Library" ? Application.Settings.Developer.BasicScriptWindowCount : 1;
                    for (int i = 0; i < c; i++)
                    {
                        lastImmediateWindow = Activator.CreateInstance((library as Jaltevio.Scripting.ILibrary).DebuggerViewType);
                        if (lastImmediateWindow is Control)
                        {
                            // Each debugger view is tracked for focus and file handling,
                            // registered by type, and shown in the top-right panes.
                            m_debuggerViews.Add(lastImmediateWindow as Control);
                            m_debuggerViewTypes.Add(lastImmediateWindow.GetType());
                            Application.NoShortcutsTypes.Add(lastImmediateWindow.GetType());
                            m_topRightContextualViews.Add(lastImmediateWindow as Control);

                            // Views that raise property changes keep their dock tab title in step
                            // with their Text.
                            if (lastImmediateWindow is IPropertyChangeEvents)
                            {
                                (lastImmediateWindow as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnDebuggerViewPropertyChanged);
                            }
                            if (lastImmediateWindow.GetType().FullName == "Jaltevio.Scripting.Python.DebuggerView")
                            {
                                lastImmediateWindow.GetType().GetProperty("UseIronPython").SetValue(lastImmediateWindow, Application.Settings.Developer.UseIronPython);
                                // A blank setting leaves the engine's existing DLL path untouched.
                                if (!string.IsNullOrWhiteSpace(Application.Settings.Developer.PythonDLLPath))
                                {
                                    Jaltevio.Scripting.Python.CPythonEngine.PythonDLLPath = Application.Settings.Developer.PythonDLLPath;
                                }
                            }
                            // Registers the debugger view's commands for contextual activation
                            // under the same key this activity uses.
                            Application.Add(new Jaltevio.System.LIString("Aphelion4.CommandContainers.Developer"), lastImmediateWindow as ICommandContainer);
                        }
                    }

                }
            }
            // The setter does nothing while Active is false, so this only merges the view's
            // commands if the activity is already active.
            FocusedDebuggerView = lastImmediateWindow as Control;

            this.Toolbars.Add(m_debuggerToolbar);
            this.Toolbars.Add(m_recorderToolbar);
            this.Toolbars.Add(m_editorToolbar);

            // The samples folder is three levels above the executable's folder: for an executable
            // in <root>\bin\x64\Release it resolves to <root>\Examples\Macros.
            string samplesFolder = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\..\..\..\Examples\Macros";
            // Each tuple is menu label, folder and file pattern for one scripting language.
            var mainFolders = new[]
            {
                new Tuple<string, string, string>("C# Examples", Path.Combine(samplesFolder, "CSharp"), "*.cs"),
                new Tuple<string, string, string>("BasicScript Examples", Path.Combine(samplesFolder, "BasicScript"), "*.apm"),
                new Tuple<string, string, string>("Python Examples", Path.Combine(samplesFolder, "Python"), "*.py")
            };
            foreach (var featureFolders in mainFolders)
            {
                // A missing language folder is skipped silently, so installs without samples get
                // no sample menus.
                if (!Directory.Exists(featureFolders.Item2))
                    continue;

                string[] featureFoldersListInDirectory = Directory.GetDirectories(featureFolders.Item2);
                // Each subfolder except one named utils, in any letter case, becomes a submenu of
                // the language label.
                foreach (string featurePath in featureFoldersListInDirectory.Where(f => Path.GetFileName(f).ToLower() != "utils"))
                {
                    string featureName = Path.GetFileName(featurePath);
                    // Files whose full path contains Designer are left out, including every file
                    // under a folder with Designer in its name.
                    string[] filesList = Directory.GetFiles(featurePath, featureFolders.Item3).Where(path => !path.Contains("Designer")).ToArray();

                    foreach (string file in filesList)
                    {
                        string name = Path.GetFileNameWithoutExtension(file);
                        FileInfo exampleFileInfo = new FileInfo(file);
                        
                        // Three commands per sample file; for C# Examples, feature Filtering and
                        // file Smooth.cs the Run command's input event is
                        // Menu.Application.Macros.C# Examples.Filtering.Smooth.Run.
                        foreach (string action2launch in new string[] { "Run", "Edit", "Copy Path To Clipboard" })
                        {
                            Command command = new Command(new LIString(name, false), new InputEvent("Menu.Application.Macros." + featureFolders.Item1 + "." + featureName + "." + name + "." + action2launch));
                            command.Enabled = true;
                            command.Text = new LIString("Menu.Application.Macros." + action2launch);
                            // The tag carries the action and absolute file path that
                            // OnMacroCommandExecuting and OnAdministrationToolPropertyChanged
                            // read.
                            command.Tag = new string[2] { action2launch, exampleFileInfo.FullName };
                            command.Executing += OnMacroCommandExecuting;
                            m_macrosCommands.Add(command);
                        }
                    }
                }
            }
            // User shortcut commands are appended after the sample commands.
            UpdateMacroShortcutsCommands();
            Application.MainForm.Menu.Add(m_macrosCommands);

            // One Process menu command per registered function name; executing it selects the
            // function's current overload in the function view.
            foreach (string name in Jaltevio.System.Functions.FunctionView.Functions.Keys)
            {
                Jaltevio.System.Functions.FunctionView.Overloads overloads = Jaltevio.System.Functions.FunctionView.Functions[name];
                Command command = new Command(new LIString(name, false), new InputEvent(string.Format("Menu.Application.Process.{0}", name)));
                command.Enabled = true;
                command.Tag = overloads;
                // Functions without a description get no tooltip.
                command.ToolTip = overloads.Description != null ? new LIString("OverloadsDescription.ds." + overloads.Description) : null;
                command.Executing += OnFunctionCommandExecuting;
                m_functionCommands.Add(command);
            }
            // Compatibility entries map one name to a single Method, so their tag is a Method
            // rather than Overloads; OnFunctionCommandExecuting handles both.
            foreach (string name in Jaltevio.System.Functions.FunctionView.Functions32.Keys)
            {
                Jaltevio.System.Functions.FunctionView.Method method = Jaltevio.System.Functions.FunctionView.Functions32[name];
                Command command = new Command(new LIString(name, false), new InputEvent(string.Format("Menu.Application.Process.Compatibility.{0}", name)));
                command.Enabled = true;
                command.Tag = method;
                command.ToolTip = method.Description != null ? new LIString("Description.ds." + method.Description) : null;
                command.Executing += OnFunctionCommandExecuting;
                m_compatibilityCommands.Add(command);
            }
            Application.MainForm.Menu.Add(m_functionCommands);
            // OnSettingsDeveloperPropertyChanged adds or removes this group later when the setting
            // changes.
            if (Application.Settings.Developer.ShowCompatibilityGroups)
            {
                Application.MainForm.Menu.Add(m_compatibilityCommands);
            }

            // The image menu also receives the application commands so its Histogram and
            // Statistics items can be enabled in OnImageGalleryContextMenuOpening.
            m_imageGalleryContextMenu = new ImageGalleryContextMenu();
            m_imageGalleryContextMenu.Add(m_commands);
            m_imageGalleryContextMenu.Add(Application.Commands);
            (m_imageGalleryContextMenu.MenuObject as ToolStripDropDown).Opening += OnImageGalleryContextMenuOpening;

            // Each gallery menu combines activity commands with project commands such as the Close
            // commands that the Update*Commands methods tag.
            m_objectSetsGalleryContextMenu = new ObjectSetGalleryContextMenu();
            m_objectSetsGalleryContextMenu.Add(m_commands);

            m_pointCloudGalleryContextMenu = new PointCloudGalleryContextMenu();
            m_pointCloudGalleryContextMenu.Add(m_commands);
            m_pointCloudGalleryContextMenu.Add(Application.Project.Commands);

            m_miscObjectsGalleryContextMenu = new MiscObjectsGalleryContextMenu();
            m_miscObjectsGalleryContextMenu.Add(Application.Project.Commands);

            m_imageGalleryContextMenu.Add(Application.Project.Commands);
            m_objectSetsGalleryContextMenu.Add(Application.Project.Commands);
            Jaltevio.Windows.FocusWatcher.FocusChanged += new EventHandler(OnFocusChanged);

            // FileOpening picks the BasicScript debugger view for .apm files and FileOpened routes
            // the loaded script into a debugger view.
            Application.Project.FileOpening += new FileOpenEventHandler(OnFileOpening);
            Application.Project.FileOpened += new FileOpenEventHandler(OnFileOpened);

            // Any change to the stored macro shortcuts rebuilds their menu commands.
            Application.Settings.Project.MacroShortcuts.ItemAdded += OnMacrosChanged;
            Application.Settings.Project.MacroShortcuts.ItemChanged += OnMacrosChanged;
            Application.Settings.Project.MacroShortcuts.ItemRemoved += OnMacrosChanged;
            Application.Settings.Project.MacroShortcuts.Cleared += OnMacrosChanged;

            m_functionView.PropertyChanged += new PropertyChangedEventHandler(OnFunctionViewPropertyChanged);
            // Help stays disabled until OnFunctionViewPropertyChanged sees a selected method.
            m_functionView.HelpButton.Enabled = false;

            // Functions registered after construction get menu commands through this subscription.
            Jaltevio.System.Functions.FunctionView.Functions.ItemAdded += new Jaltevio.System.Collections.CollectionEventHandler(OnFunctionsItemAdded);
            Jaltevio.System.Functions.FunctionView.Functions.ItemRemoved += new Jaltevio.System.Collections.CollectionEventHandler(OnFunctionsItemRemoved);

            m_functionView.Invoking += new InvokeEventHandler(OnFunctionViewInvoking);
            m_functionView.Invoked += new InvokeEventHandler(OnFunctionViewInvoked);
            m_functionView.ArgumentEditorValueChanged += new ArgumentEditorValueChangedEventHandler(OnEditorValueChanged);

            // The function view dialog comes from the BasicScript library by reflection and only
            // when that extension is selected; it gets the same invoke handlers so its calls also
            // register outputs in the project.
            if (Aphelion4.Settings.ExtensionsView.IsSelected("Jaltevio.Scripting.BasicScript.dll"))
            {
                Type tl = Type.GetType("Jaltevio.Scripting.BasicScript.Library, Jaltevio.Scripting.BasicScript");
                if (tl != null)
                {
                    // FunctionViewDialog is read as a static property, hence the null target.
                    m_functionViewDialog = tl.GetProperty("FunctionViewDialog").GetValue(null, null) as Jaltevio.System.Functions.FunctionViewDialog;
                    if (m_functionViewDialog != null)
                    {
                        m_functionViewDialog.FunctionView.Invoking += new InvokeEventHandler(OnFunctionViewInvoking);
                        m_functionViewDialog.FunctionView.Invoked += new InvokeEventHandler(OnFunctionViewInvoked);
                    }
                }
            }

            m_commands.ShowGrid.Executing += new ExecutionEventHandler(OnShowGridExecuting);
            m_commands.ShowObjectSetProperties.Executing += new ExecutionEventHandler(OnShowObjectSetPropertiesExecuting);
            m_commands.ShowPointCloudPoints.Executing += OnShowPointCloudPointsExecuting;
            m_commands.ShowPointCloudMesh.Executing += OnShowPointCloudMeshExecuting;
            m_commands.ShowPointCloudProperties.Executing += new ExecutionEventHandler(OnShowPointCloudPropertiesExecuting);
            m_commands.ShowImageIsoSurface.Executing += new ExecutionEventHandler(OnShowImageIsoSurfaceExecuting);
            m_commands.ShowImageVolume.Executing += new ExecutionEventHandler(OnShowImageVolumeExecuting);
            m_commands.ShowImageSlices.Executing += new ExecutionEventHandler(OnShowImageSlicesExecuting);
            m_commands.ShowImageSurfaceMap.Executing += OnShowImageSurfaceMapExecuting;
            m_commands.ShowImageProperties.Executing += new ExecutionEventHandler(OnShowImagePropertiesExecuting);
            m_commands.AddMacro.Executing += OnAddMacroExecuting;

            Application.Settings.Developer.PropertyChanged += new PropertyChangedEventHandler(OnSettingsDeveloperPropertyChanged);

            // Mouse-down handlers attach the gallery context menu only when something is selected
            // and refresh command enabled states before the menu can open.
            Application.MainForm.ImageGallery.ItemMouseDown += new MouseEventHandler(OnImageGalleryCellMouseDown);
            Application.MainForm.ObjectSetGallery.ItemMouseDown += new MouseEventHandler(OnObjectSetGalleryCellMouseDown);
            Application.MainForm.ObjectSetGallery.ItemDoubleClick += new EventHandler(OnObjectSetGalleryCellDoubleClick);
            Application.MainForm.PointCloudGallery.ItemMouseDown += new MouseEventHandler(OnPointCloudGalleryCellMouseDown);
            Application.MainForm.PointCloudGallery.ItemDoubleClick += OnPointCloudGalleryCellDoubleClick;
            Application.MainForm.MiscObjectsGallery.ItemMouseDown += new MouseEventHandler(OnMiscObjectsGalleryCellMouseDown);

            Application.MainForm.ObjectSetGallery.Selection.ItemAdded += new Jaltevio.System.Collections.CollectionEventHandler(OnObjectSetGallerySelectionChanged);
            Application.MainForm.ObjectSetGallery.Selection.ItemRemoved += new Jaltevio.System.Collections.CollectionEventHandler(OnObjectSetGallerySelectionChanged);

            m_objectSetViews.MinimizeEvents = false;
            // Adding a grid view docks and registers it; removing it detaches the handlers and the
            // registration.
            m_objectSetViews.ItemAdded += new Jaltevio.System.Collections.CollectionEventHandler(OnObjectSetViewsItemAdded);
            m_objectSetViews.ItemRemoved += new Jaltevio.System.Collections.CollectionEventHandler(OnObjectSetViewsItemRemoved);

            m_chartViews.MinimizeEvents = false;
            m_chartViews.ItemAdded += new Jaltevio.System.Collections.CollectionEventHandler(OnChartViewsItemAdded);
            m_chartViews.ItemRemoved += new Jaltevio.System.Collections.CollectionEventHandler(OnChartViewsItemRemoved);

            // Set Help Files
            Helper.SetHelp(m_immediateViews, "Documentation.ImmediateAndOutput");
            Helper.SetHelp(m_outputView, "Documentation.ImmediateAndOutput");
            Helper.SetHelp(m_functionView, "Documentation.FunctionView");
            Helper.SetHelp(new Control[] { this.m_quickHelpView, this.m_chartView, this.m_chartView }, "Documentation.Developer");
            // Help topics are assigned by debugger view type name; BasicScript debugger views get
            // none.
            foreach (Control ctrl in DebuggerViews)
            {
                //Controls in Debugger
                if (ctrl.GetType().FullName == "Jaltevio.Scripting.CSharp.DebuggerView")
                {
                    Helper.SetHelp(ctrl, "Documentation.Developer.C#");
                    continue;
                }
                if (ctrl.GetType().FullName == "Jaltevio.Scripting.BasicScript.DebuggerView")
                {
                    continue;
                }
                if (ctrl.GetType().FullName == "Jaltevio.Scripting.Python.DebuggerView")
                {
                    Helper.SetHelp(ctrl, "Documentation.Developer.Python");
                    continue;
                }
            }

            // Commands handlers (ZoomngTool Commands for show Tilemode and Sample as such)
            foreach (Command zoomingCommand in Application.MainForm.MultiZoomingTool.ZoomingTool.Commands)
            {
                zoomingCommand.Executing += new ExecutionEventHandler(OnZoomingToolCommand_Executing);
            }

            // Commands handlers (InteractiveShapesTools Commands for show Zommin Sample as such)
            foreach (Command interactiveShapesToolsCommand in m_interactiveShapesTools.Commands)
            {
                interactiveShapesToolsCommand.Executing += new ExecutionEventHandler(OnInteractiveShapesToolsCommand_Executing);
            }

            // Commands handlers (DrawingTool Commands for show Zommin Sample as such)
            foreach (Command drawingToolCommand in Application.DrawingTool.Commands)
            {
                drawingToolCommand.Executing += new ExecutionEventHandler(OnDrawingToolCommand_Executing);
            }

            // Register Command Containers for Contextual Activation
            Application.Add(new LIString("Aphelion4.CommandContainers.Developer"), this);
            Application.Add(new LIString("Aphelion4.CommandContainers.Developer"), m_interactiveShapesTools);
            Application.Add(new LIString("Aphelion4.CommandContainers.Developer"), new ObjectSetView());
        }

        /// <summary>
        /// When Sample zooming mode, ZoomingMode[1], is executed and reported checked, select
        /// drawing mode is unchecked and any shape selection cleared, so clicks sample instead of
        /// selecting.
        /// </summary>
        private void OnZoomingToolCommand_Executing(object sender, IExecutionEventArgs e)
        {
            Command command = sender as Command;
            if (command.Name.Value == "Command.Window.ZoomingTool.ZoomingMode[1]")
            {
                if (command.Checked)                                 // Sample Mode checked
                {
                    if (Application.DrawingTool.Commands.DrawingMode[DrawingModeEnum.dmSelect].Checked) // dmSelect
                    {
                        Application.DrawingTool.Commands.DrawingMode[DrawingModeEnum.dmSelect].Checked = false;
                        if (Application.DrawingTool.Selection.Count > 0) Application.DrawingTool.Selection.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Choosing one of the four interactive shape tools while Sample zooming mode is checked
        /// executes the Sample command again to hand the mouse back to the tool.
        /// </summary>
        private void OnInteractiveShapesToolsCommand_Executing(object sender, IExecutionEventArgs e)
        {
            Command command = sender as Command;
            if (command.Name.Value == "Command.InteractiveShapesTool.Graphic" ||
                command.Name.Value == "Command.InteractiveShapesTool.Histogram" ||
                command.Name.Value == "Command.InteractiveShapesTool.Profile" ||
                command.Name.Value == "Command.InteractiveShapesTool.ROI")
            {
                if (command.Checked)
                {
                    // Set back Sample Mode
                    if (Application.MainForm.MultiZoomingTool.ZoomingTool.Commands.ZoomingMode[ZoomingModeEnum.Sample].Checked)
                    {
                        Application.MainForm.MultiZoomingTool.ZoomingTool.Commands.ZoomingMode[ZoomingModeEnum.Sample].Execute();
                    }
                }
            }
        }

        /// <summary>
        /// Executing the select-mode command while unchecked re-checks it, so select mode cannot be
        /// switched off this way.
        /// </summary>
        private void OnDrawingToolCommand_Executing(object sender, IExecutionEventArgs e)
        {
            Command command = sender as Command;

            // Ensure dmSelect checked
            if (command.Name.Value == "Command.DrawingTool.DrawingModeSelect" && !command.Checked)
                command.Checked = true;

            // Select and every closed, open, point or text drawing mode react like the interactive
            // shape tools: when checked, a checked Sample zooming mode is executed again.
            if (command.Name.Value == "Command.DrawingTool.DrawingModeSelect" ||
                command.Name.Value.StartsWith("Command.DrawingTool.DrawingModeClosed") ||
                command.Name.Value.StartsWith("Command.DrawingTool.DrawingModeOpen") ||
                command.Name.Value.StartsWith("Command.DrawingTool.DrawingModePoint") ||
                command.Name.Value.StartsWith("Command.DrawingTool.DrawingModeText"))
            {
                if (command.Checked)
                {
                    // Set back Sample Mode
                    if (Application.MainForm.MultiZoomingTool.ZoomingTool.Commands.ZoomingMode[ZoomingModeEnum.Sample].Checked)
                    {
                        Application.MainForm.MultiZoomingTool.ZoomingTool.Commands.ZoomingMode[ZoomingModeEnum.Sample].Execute();
                    }
                }
            }
        }

        /// <summary>
        /// Same command construction as the constructor's loop, for a function registered later;
        /// e.Key is the function name and e.Item its Overloads.
        /// </summary>
        private void OnFunctionsItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            Jaltevio.System.Functions.FunctionView.Overloads overloads = e.Item as Jaltevio.System.Functions.FunctionView.Overloads;
            string name = e.Key as string;
            Command command = new Command(new LIString(name, false), new InputEvent(string.Format("Menu.Application.Process.{0}", name)));
            command.Enabled = true;
            command.Tag = overloads;
            command.ToolTip = overloads.Description != null ? new LIString("OverloadsDescription.ds." + overloads.Description) : null;
            command.Executing += OnFunctionCommandExecuting;
            m_functionCommands.Add(command);
        }

        private void OnFunctionsItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
        }

        /// <summary>
        /// Selecting a method prepares its help signature, enables the help button and may prefill
        /// an input image; clearing the selection disables help and drops the help subscription.
        /// </summary>
        private void OnFunctionViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedMethod")
            {
                if (m_functionView.SelectedMethod == null)
                {
                    m_functionView.HelpButton.Enabled = false;
                    m_functionView.HelpButton.ToolTipText = "";
                    Jaltevio.System.Functions.FunctionView.HelpRequested -= new HelpRequestedEventHandler(OnFunctionViewHelpRequested);
                }
                else
                {
                    Jaltevio.System.Functions.FunctionView.Method method = m_functionView.SelectedMethod;

                    // The signature is the declaring type's full name and method name with dots
                    // turned into underscores, then "@" and one entry per parameter;
                    // Ns.Functions.Smooth(IImage, out IImage) gives
                    // Ns_Functions_Smooth@IImage@out_IImage.
                    m_functionSignature = string.Format("{0}.{1}", method.MethodInfo.DeclaringType.FullName, method.MethodInfo.Name).Replace(".", "_");
                    foreach (ParameterInfo parameterInfo in method.Parameters)
                    {
                        string typeName = parameterInfo.ParameterType.Name;
                        bool isOut = parameterInfo.IsOut;
                        if (isOut)
                        {
                            // An out parameter's type name ends with "&", which is stripped; the
                            // out_ prefix marks it instead.
                            typeName = typeName.Replace("&", "");
                        }
                        // Only the exact name Pair`2[] is rewritten, giving
                        // Pair_ICoordinatesD,_ICoordinatesD_[]; the replacement runs after the "&"
                        // strip, so out parameters of that type match too.
                        if (typeName == "Pair`2[]")
                        {
                            typeName = typeName.Replace("`2", "_ICoordinatesD,_ICoordinatesD_");
                        }
                        m_functionSignature += "@" + (isOut ? "out_" : "") + typeName;
                    }
                    m_functionView.HelpButton.Enabled = true;
                    m_functionView.HelpButton.ToolTipText = string.Format(Library.LocalizedString("FunctionView.HelpButton.ToolTip.Help on '{0}'"), method.MethodInfo.Name);
                    // A subscription is added on each non-null selection; because the handler
                    // checks e.Handled, only the first subscribed call opens help for a request.
                    Jaltevio.System.Functions.FunctionView.HelpRequested += new HelpRequestedEventHandler(OnFunctionViewHelpRequested);

                    // Manual mode never prefills; CurrentImage mode overwrites the first input
                    // image editor; CurrentImageIfNotSet fills the first input image editor that
                    // is still empty, skipping those already set.
                    Aphelion4.Settings.InputImageSelectionModeEnum inputSelectionMode = Application.Settings.Developer.InputImageSelectionMode;
                    IImage currentImage = Application.MainForm.CurrentImage;
                    if (currentImage != null && inputSelectionMode != Aphelion4.Settings.InputImageSelectionModeEnum.iismManual)
                    {
                        for (int i = 0; i < method.Parameters.Length; i++)
                        {
                            if (!(method.Editor(i) is ImageArgumentEditor editor))
                                continue;
                            if (editor.IsOuput)
                                continue;

                            if (inputSelectionMode == Aphelion4.Settings.InputImageSelectionModeEnum.iismCurrentImage || (inputSelectionMode == Aphelion4.Settings.InputImageSelectionModeEnum.iismCurrentImageIfNotSet && editor.Value == null))
                            {
                                editor.Value = currentImage;
                                break;
                            }
                        }
                    }
                    UpdateSelectedFunctionQuickHelp();
                }
            }
        }

        /// <summary>
        /// Chooses the quick help text for the selected method: the overload file &lt;help
        /// dir&gt;\&lt;Type&gt;.&lt;Method&gt;.&lt;n&gt;.rtf, where n is the 1-based overload
        /// index, then &lt;Type&gt;.&lt;Method&gt;.rtf, then the built-in Developer text.
        /// </summary>
        private void UpdateSelectedFunctionQuickHelp()
        {
            var selectedMethod = m_functionView.SelectedMethod;
            if(selectedMethod != null)
            {
                string helpDirectoryPath = System.IO.Path.GetDirectoryName(Application.HelpFile);
                string defaultMethodHelpFilePath = helpDirectoryPath + "\\" + selectedMethod.MethodInfo.DeclaringType.FullName + "." + selectedMethod.MethodInfo.Name + ".rtf";
                // For the second overload of a method this looks for a file ending .<Method>.2.rtf
                // before the overload-free name.
                string overloadMethodHelpFilePath = string.Format("{0}\\{1}.{2}.{3}.rtf", helpDirectoryPath, selectedMethod.MethodInfo.DeclaringType.FullName,
                    selectedMethod.MethodInfo.Name, selectedMethod.Overloads.IndexOf(selectedMethod) + 1);

                string usedMethodHelpFilePath = System.IO.File.Exists(overloadMethodHelpFilePath) ? overloadMethodHelpFilePath : (System.IO.File.Exists(defaultMethodHelpFilePath) ? defaultMethodHelpFilePath : null);
                if (!string.IsNullOrEmpty(usedMethodHelpFilePath))
                {
                    try
                    {
                        // An empty context marks the view as showing a method-specific file; any
                        // read failure restores the default text and Developer context.
                        m_quickHelpView.Context = "";
                        m_quickHelpView.Rtf = System.IO.File.ReadAllText(usedMethodHelpFilePath);
                    }
                    catch
                    {
                        m_quickHelpView.Context = "Developer";
                        m_quickHelpView.Rtf = global::Aphelion4.Properties.Resources.Developer_QuickHelp;
                    }
                }
                else
                {
                    m_quickHelpView.Context = "Developer";
                    m_quickHelpView.Rtf = global::Aphelion4.Properties.Resources.Developer_QuickHelp;
                }
            }
        }
        
        private void OnMacrosChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            UpdateMacroShortcutsCommands();
        }
       
        /// <summary>
        /// Handles sample-macro commands, tagged with a string array, and user shortcut commands,
        /// tagged with a Tuple; errors from running a macro are rethrown after the switch so the
        /// command machinery reports them.
        /// </summary>
        void OnMacroCommandExecuting(object sender, IExecutionEventArgs e)
        {
            object tag = (sender as Command).Tag;
            Exception newException = null;

            if (tag is string[])
            {
                string action2launch = (tag as string[])[0];
                string filename = (tag as string[])[1];

                switch (action2launch)
                {
                    case "Run":
                        // The macro runner returns its failure through the out parameter rather
                        // than throwing it here.
                        Aphelion4.Scripting.Helper.AphRunMacro(filename, out newException);
                        break;
                    case "Edit":
                        Application.Project.OpenFile(filename);
                        break;
                    case "Copy Path To Clipboard":
                        System.Windows.Forms.Clipboard.SetText(filename);
                        break;
                }
                if (newException != null)
                    throw newException;
            }
            else if (tag is Tuple<Aphelion4.Scripting.MacroShortcut, string>)
            {
                Aphelion4.Scripting.MacroShortcut shortcut = (tag as Tuple<Aphelion4.Scripting.MacroShortcut, string>).Item1;
                string action2launch = (tag as Tuple<Aphelion4.Scripting.MacroShortcut, string>).Item2;

                // A shortcut without a file name does nothing for any action.
                if (string.IsNullOrEmpty(shortcut.FileName))
                    return;

                switch (action2launch)
                {
                    case "Run":
                        if (!File.Exists(shortcut.FileName))
                            throw new Exception(Library.LocalizedString(string.Format("ds.Macro file not found.'{0}'", shortcut.FileName)));
                        // If running the file as a macro throws, it is started as a process with
                        // the shortcut's arguments, so non-macro files open through the shell; if
                        // that fails too, the macro exception is rethrown.
                        try
                        {
                            Aphelion4.Scripting.Helper.AphRunMacro(shortcut.FileName, out newException);
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                Process.Start(shortcut.FileName, shortcut.Arguments);
                            }
                            catch
                            {
                                throw ex;
                            }
                        }

                        break;
                    case "Edit":
                        if (!File.Exists(shortcut.FileName))
                            throw new Exception(Library.LocalizedString(string.Format("ds.Macro file not found.'{0}'", shortcut.FileName)));
                        Application.Project.OpenFile(shortcut.FileName);
                        break;
                    case "Copy Path To Clipboard":
                        System.Windows.Forms.Clipboard.SetText(shortcut.FileName);
                        break;
                    // Only registered shortcuts are removed; the settings removal also triggers
                    // OnMacrosChanged, and the shortcut's Run command is removed from Commands by
                    // matching its name.
                    case "Remove macro":
                        if (Application.Settings.Project.MacroShortcuts.IndexOf(shortcut) != -1)
                        {
                            Application.Settings.Project.MacroShortcuts.Remove(shortcut);
                            Commands.RemoveAt(Commands.Select(a => a.Name.ToString()).ToList().IndexOf(shortcut.Name));
                        }
                        break;
                }

                if (newException != null)
                    throw newException;
            }
        }

        /// <summary>
        /// Compatibility commands carry a Method and regular ones Overloads, whose CurrentMethod is
        /// used; either way this activity becomes current and the function view panel is brought
        /// forward.
        /// </summary>
        void OnFunctionCommandExecuting(object sender, IExecutionEventArgs e)
        {
            Command command = sender as Command;
            if (command.Tag is Jaltevio.System.Functions.FunctionView.Method)
            {
                m_functionView.SelectedMethod = command.Tag as Jaltevio.System.Functions.FunctionView.Method;
            }
            else
            {
                m_functionView.SelectedMethod = (command.Tag as Jaltevio.System.Functions.FunctionView.Overloads).CurrentMethod;
            }
            Application.CurrentActivity = this;
            Application.MainForm.ActivatePanel(m_functionView);
        }

        /// <summary>
        /// Before a .apm file opens, the target becomes the matching BasicScript debugger view;
        /// unsaved content there triggers a save prompt and Cancel cancels the open. The extension
        /// comparison is case-sensitive.
        /// </summary>
        private void OnFileOpening(object sender, IFileOpenEventArgs e)
        {
            if (Path.GetExtension(e.FileName) == ".apm")
            {
                e.Object = FindMatchingDebuggerView("Jaltevio.Scripting.BasicScript.DebuggerView");
                if (e.Object is Jaltevio.IO.ISaveable && !(e.Object as Jaltevio.IO.ISaveable).Saved)
                {
                    if (new Application().PromptSave(e.Object as Jaltevio.IO.ISaveable, true) == Jaltevio.System.YesNoCancelEnum.Cancel)
                    {
                        e.Cancelled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Only applies when this activity is registered and the opened object is not an image.
        /// </summary>
        private void OnFileOpened(object sender, IFileOpenEventArgs e)
        {
            if (!Application.Activities.Contains(this))
                return;
            if (e.Object is IImage)
                return;

            // For .apm files the object is already the debugger view chosen in OnFileOpening, so
            // it is only activated and focused.
            if (Path.GetExtension(e.FileName) == ".apm")
            {
                Application.CurrentActivity = this;
                Application.MainForm.ActivatePanel(e.Object as System.Windows.Forms.Control);
                FocusedDebuggerView = (e.Object as System.Windows.Forms.Control);
            }
            else
            {
                // For other scripts a debugger view of the same type is looked up; when it differs
                // from the newly created object, the file is read into that existing view and the
                // new object disposed, so scripts load into the docked debugger.
                Control ctrl = FindMatchingDebuggerView(e.Object.GetType().FullName);
                if (ctrl != null && ctrl != e.Object)
                {
                    if (ctrl is Jaltevio.IO.ISaveable && !(ctrl as Jaltevio.IO.ISaveable).Saved)
                    {
                        if (new Application().PromptSave(ctrl as Jaltevio.IO.ISaveable, true) == Jaltevio.System.YesNoCancelEnum.Cancel)
                        {
                            return;
                        }
                    }
                    Application.CurrentActivity = this;
                    // Uses the first reader registered for the debugger view's type.
                    Helper.Readers(ctrl.GetType())[0].Read(e.FileName, ctrl);
                    Application.MainForm.ActivatePanel(ctrl);
                    FocusedDebuggerView = ctrl;
                    if (e.Object is IDisposable)
                        (e.Object as IDisposable).Dispose();
                }
            }
        }

        /// <summary>
        /// Reacts only to the listed Developer setting names; others are ignored here.
        /// </summary>
        private void OnSettingsDeveloperPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ShowCompatibilityGroups")            // Compatibility commands
            {
                if (Application.Settings.Developer.ShowCompatibilityGroups)
                {
                    Application.MainForm.Menu.Add(m_compatibilityCommands);
                }
                else
                {
                    Application.MainForm.Menu.Remove(m_compatibilityCommands);
                }
            }
            else if (e.PropertyName == "BasicScriptHistoryRecordingEnabled")
            {
                // Recording is re-applied from the same show setting used at activation.
                EnableBasicScriptRecording(Application.Settings.Developer.ShowBasicScriptImmediateWindow);
            }
            else if (e.PropertyName == "RedirectConsoleOutput")
            {
                m_outputView.RedirectConsoleOutput = Application.Settings.Developer.RedirectConsoleOutput;
            }
            else if (e.PropertyName == "RedirectConsoleError")
            {
                m_outputView.RedirectConsoleError = Application.Settings.Developer.RedirectConsoleError;
            }
            else if (e.PropertyName == "UseGPU")
            {
                // Only nets whose execution options are TensorFlow options are changed; CpuOnly is
                // the inverse of UseGPU.
                foreach (INet net in Application.Project.Nets)
                {
                    if (net.ExecutionOptions is ITensorFlowExecutionOptions tensorflowExecOptions)
                    {
                        tensorflowExecOptions.CpuOnly = !Application.Settings.Developer.UseGPU;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the shape selection and rebinds the drawing tool: a 2D image view with data
        /// becomes its window, an empty image view or any other window type gives no window, and a
        /// null item gives none.
        /// </summary>
        protected override void OnCurrentMultiImageViewItemChanged(Jaltevio.Images.MultiImageView.Item previousItem, Jaltevio.Images.MultiImageView.Item newItem)
        {
            Application.DrawingTool.Selection.Clear();

            IWindow newWindow = newItem?.ImageViewWindow;
            if (newWindow != null)
            {
                if (newWindow is IImageView)
                    Application.DrawingTool.Window = (newWindow as IImageView).Data.Count > 0 ? newWindow : null;
                else
                    Application.DrawingTool.Window = null;
            }
            else
            {
                Application.DrawingTool.Window = newWindow;
            }

            base.OnCurrentMultiImageViewItemChanged(previousItem, newItem);
        }

        /// <summary>
        /// Shape sets that are spatial attributes cannot be moved, and alignment is reset whenever
        /// the current shape set changes.
        /// </summary>
        private void OnDrawingToolPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentShapeSet")
            {
                Application.DrawingTool.AllowMove = !(Application.DrawingTool.CurrentShapeSet is Jaltevio.ObjectSets.ISpatialAttribute);
                Application.DrawingTool.CoordinatesAlignment = CoordinatesAlignmentEnum.None;
            }
        }

        /// <summary>
        /// Keeps the dock tab, and the floating window title when the view floats, equal to the
        /// debugger view's Text.
        /// </summary>
        private void OnDebuggerViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Text")
            {
                Control ctrl = sender as Control;
                if (ctrl.Tag is WeifenLuo.WinFormsUI.Docking.DockContent)
                {
                    WeifenLuo.WinFormsUI.Docking.DockContent dockContent = ctrl.Tag as WeifenLuo.WinFormsUI.Docking.DockContent;
                    dockContent.TabText = ctrl.Text;
                    if (dockContent.FloatPane != null)
                        dockContent.FloatPane.FloatWindow.Text = dockContent.TabText;
                }
            }
        }

        /// <summary>
        /// Reacts to the control FocusWatcher reports as focused: debugger views become the focused
        /// debugger and set quick help, grid views select their shapes in the drawing tool, and the
        /// function view shows method help.
        /// </summary>
        private void OnFocusChanged(object sender, EventArgs e)
        {
            Control oldControl = FocusWatcher.FocusControl;

            // Debugger
            if (m_debuggerViews.Contains(oldControl))
            {
                FocusedDebuggerView = oldControl;

                // General help is turned off only for BasicScript debugger views.
                Application.MainForm.GeneralHelpEnabled = oldControl.GetType().FullName != "Jaltevio.Scripting.BasicScript.DebuggerView";

                if (oldControl.GetType().FullName == "Jaltevio.Scripting.Python.DebuggerView")
                {
                    m_quickHelpView.Context = "Python";
                    m_quickHelpView.Rtf = Aphelion4.Properties.Resources.Python_QuickHelp;
                }
                else
                {
                    m_quickHelpView.Context = "Developper";
                    m_quickHelpView.Rtf = global::Aphelion4.Properties.Resources.Developer_QuickHelp;
                }
            }
            // ObjectSet view docked
            else if (oldControl is ObjectSetView && Application.DrawingTool.Window != null)
            {
                // The first data item of the drawing window that is an attribute of the grid's
                // object set becomes the current shape set; nothing changes if none matches.
                IObjectSet os = (oldControl as ObjectSetView).Data;
                foreach (object obj in Application.DrawingTool.Window.Data)
                {
                    if ((obj is IAttribute) && ((obj as IAttribute).ObjectSet == os))
                    {
                        Application.DrawingTool.CurrentShapeSet = obj as Jaltevio.Geometry.IShapeSet;
                        break;
                    }
                }
            }
            else if(oldControl is Jaltevio.System.Functions.FunctionView)
            {
                m_quickHelpView.Context = "Developper";
                m_quickHelpView.Rtf = global::Aphelion4.Properties.Resources.Developer_QuickHelp;
                UpdateSelectedFunctionQuickHelp();
            }
        }

        /// <summary>
        /// Opens the SDK help topic named after the signature built in
        /// OnFunctionViewPropertyChanged and marks the request handled so later subscribers skip
        /// it.
        /// </summary>
        private void OnFunctionViewHelpRequested(object sender, HelpRequestedEventArgs e)
        {
            if (!e.Handled)
            {
                Help.ShowHelp(Application.MainForm, Application.SDKHelpFileName, HelpNavigator.Topic, m_functionSignature + ".html");
                e.Handled = true;
            }
        }

        /// <summary>
        /// An attribute argument whose name is not yet in its object set is replaced by a new
        /// attribute of the same type and name added to that set, so the function writes into an
        /// attribute that exists.
        /// </summary>
        void OnFunctionViewInvoking(object sender, InvokeEventArgs e)
        {
            for (int i = 0; i < (e.Args as object[]).Length; i++)
            {
                if ((e.Args as object[])[i] is IAttribute)
                {
                    IAttribute att = (e.Args as object[])[i] as IAttribute;
                    if (!att.ObjectSet.Attributes.Contains(att.Name))
                    {
                        (e.Args as object[])[i] = att.ObjectSet.Attributes.Add(att.DataType, att.Name);
                    }
                }
            }
            // The wait cursor is reset in OnFunctionViewInvoked.
            Application.MainForm.Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// Arguments are scanned in order after the call: new images, object sets and point clouds
        /// join the project, and images already in the project are shown and remembered for
        /// displaying a following object set.
        /// </summary>
        void OnFunctionViewInvoked(object sender, InvokeEventArgs e)
        {
            Application.MainForm.Cursor = Cursors.Default;
            // Marks calls to the image Import function, the only case that may open 3D images
            // automatically.
            bool imported = string.Format("{0}.{1}", e.MethodInfo.DeclaringType.FullName, e.MethodInfo.Name) == "Jaltevio.Images.IO.Functions.Import";
            IImage previousImage = null;
            foreach (object obj in e.Args as object[])
            {
                if (obj is IImage)                          // Image
                {
                    IImage image = obj as IImage;
                    if (!Application.Project.Images.Contains(image))
                    {
                        // A new object still named with the placeholder has its name cleared
                        // before it joins the project.
                        if (ExtendedPropertiesHelper.Name[image] == m_newImageName)
                        {
                            ExtendedPropertiesHelper.Name[image] = null;
                        }
                        Application.Project.Images.Add(image);

                        if (imported)
                        {
                            // Only images with all of X, Y and Z axes count; an XY image fails the
                            // test.
                            if ((image.Size.Axes & AxisEnum.XYZ) == AxisEnum.XYZ)
                            {
                                // The user is asked once and the answer is stored, so later
                                // imports follow it without asking.
                                if (!Application.Settings.Images.DisplayThreeDImagesOnOpen.HasValue)
                                    Application.Settings.Images.DisplayThreeDImagesOnOpen = MessageBox.Show(Properties.Resources.DisplayThreeDImagesOnOpenRequest, Application.AssemblyProduct, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;

                                if (Application.Settings.Images.DisplayThreeDImagesOnOpen == true)
                                    Application.MainForm.m_multiImageViewTabDragDropHandler.Add(image);
                            }
                        }
                    }
                    else
                    {
                        // An image already in the project, such as an input, is added to the tab
                        // when 2D and not yet shown; the first one met becomes previousImage.
                        if (Jaltevio.Geometry.Helper.SpatialDimension(image.Size) == 2)
                            if (Application.MainForm.MultiImageViewTab.FindFirst(image) == null)
                                Application.MainForm.MultiImageViewTab.Add(image);
                        if (previousImage == null)
                            previousImage = image;
                    }
                }
                else if (obj is IImageCollection)           // IImageCollection
                {
                    // Images in a collection are added to the project without name handling or
                    // display.
                    foreach (IImage img in (IImageCollection)(obj as IImageCollection))
                    {
                        if (!Application.Project.Images.Contains(img))
                        {
                            Application.Project.Images.Add(img);
                        }
                    }
                }
                else if (obj is IObjectSet)                 // ObjectSet
                {
                    if (!Application.Project.ObjectSets.Contains(obj as IObjectSet))
                    {
                        if (ExtendedPropertiesHelper.Name[obj] == m_newObjectSetName)
                        {
                            ExtendedPropertiesHelper.Name[obj] = null;
                        }
                        Application.Project.ObjectSets.Add(obj as IObjectSet);

                        // A new object set is drawn on the view of the first known image among the
                        // earlier arguments, so this only happens when such an image comes before
                        // it in the argument list.
                        if (previousImage != null && Application.Settings.Developer.DisplayOutputObjectSet)
                        {
                            IImageView imageView = Application.ImageView(previousImage) as IImageView;
                            DisplayDefaultAttribute(obj as IObjectSet, imageView);
                        }
                    }
                }
                else if (obj is IPointCloud)                 // Point Cloud
                {
                    if (!Application.Project.PointClouds.Contains(obj as IPointCloud))
                    {
                        if (ExtendedPropertiesHelper.Name[obj] == m_newPointCloudName)
                        {
                            ExtendedPropertiesHelper.Name[obj] = null;
                        }
                        Application.Project.PointClouds.Add(obj as IPointCloud);
                    }
                }
            }

            (sender as Jaltevio.System.Functions.FunctionView).Refresh();

            // Image Tracking (add previous Image command)
            if (Application.Settings.Developer.TrackOutputImage)
            {
                Jaltevio.System.Functions.FunctionView.Method method = (sender as Jaltevio.System.Functions.FunctionView).SelectedMethod;
                if (method != null)
                {
                    for (int i = 0; i < method.Parameters.Length; i++)
                    {
                        if (!(method.Editor(i) is ImageArgumentEditor editor))
                            continue;
                        if (!editor.IsOuput)
                            continue;

                        IWindow imageView = Application.ImageView(editor.Value as IImage);
                        if (imageView != null)
                            Application.MainForm.CurrentImageView = imageView;
                        break;
                    }
                }
            }

            // After the first call the dialog keeps its position instead of recentring.
            if (m_functionViewDialog != null && sender == m_functionViewDialog.FunctionView)
            {
                m_functionViewDialog.StartPosition = FormStartPosition.Manual;
            }

            // Cancellations are silent; any other exception result goes to the library exception
            // handler.
            if (e.Result is Exception && !(e.Result is CancelException))
            {
                Jaltevio.Library.ExceptionHandler.HandleException(e.Result as Exception);
            }
        }

        /// <summary>
        /// With TrackSelectedImage on, picking an image in an argument editor makes its view
        /// current.
        /// </summary>
        private void OnEditorValueChanged(object sender, ArgumentEditorValueChangedEventArgs e)
        {
            if (Application.Settings.Developer.TrackSelectedImage)
            {
                if (e.Editor.Value is IImage)
                {
                    Application.MainForm.CurrentImageView = Application.ImageView(e.Editor.Value as IImage);
                }
            }
        }

        /// <summary>
        /// Shows the ROI help file when the ROI tool is current, if that file exists next to the
        /// help file; other tools leave quick help unchanged.
        /// </summary>
        void OnInteractiveShapesToolsPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (m_interactiveShapesTools.CurrentTool == m_interactiveShapesTools.ROITool)
            {
                string rtfpath = System.IO.Path.GetDirectoryName(Application.HelpFile) + "\\ROI.rtf";
                if (System.IO.File.Exists(rtfpath))
                {
                    m_quickHelpView.Context = "";
                    m_quickHelpView.Rtf = System.IO.File.ReadAllText(rtfpath);
                }
            }
        }

        /// <summary>
        /// Acts on the last selected object set; an empty selection does nothing.
        /// </summary>
        void OnShowGridExecuting(object sender, IExecutionEventArgs e)
        {
            if (Application.MainForm.ObjectSetGallery.Selection.Count == 0)
                return;

            ShowGrid(Application.MainForm.ObjectSetGallery.Selection[Application.MainForm.ObjectSetGallery.Selection.Count - 1] as IObjectSet);
        }

        /// <summary>
        /// The last selected image is shown as an iso-surface; the default iso value is applied
        /// only when set, sub-sampling factors always.
        /// </summary>
        void OnShowImageIsoSurfaceExecuting(object sender, IExecutionEventArgs e)
        {
            if (Application.MainForm.ImageGallery.Selection.Count == 0)
                return;

            IsoSurfaceViewer isoSurfaceViewer = new IsoSurfaceViewer(Application.MainForm.ImageGallery.Selection[Application.MainForm.ImageGallery.Selection.Count - 1] as IImage);
            if (Application.Settings.Images.DefaultIsoValue.HasValue)
            {
                isoSurfaceViewer.IsoValue = Application.Settings.Images.DefaultIsoValue.Value;
            }
            isoSurfaceViewer.SubSamplingFactors = Application.Settings.Images.DefaultSubSamplingFactors;
            Application.MainForm.MultiImageViewTab.Add(isoSurfaceViewer);
        }

        void OnShowImageVolumeExecuting(object sender, IExecutionEventArgs e)
        {
            if (Application.MainForm.ImageGallery.Selection.Count == 0)
                return;

            VolumeViewer volumeViewer = new VolumeViewer(Application.MainForm.ImageGallery.Selection[Application.MainForm.ImageGallery.Selection.Count - 1] as IImage);
            volumeViewer.SubSamplingFactors = Application.Settings.Images.DefaultSubSamplingFactors;
            Application.MainForm.MultiImageViewTab.Add(volumeViewer);
        }

        void OnShowImageSlicesExecuting(object sender, IExecutionEventArgs e)
        {
            if (Application.MainForm.ImageGallery.Selection.Count == 0)
                return;

            SliceViewer sliceViewer = new SliceViewer(Application.MainForm.ImageGallery.Selection[Application.MainForm.ImageGallery.Selection.Count - 1] as IImage);
            sliceViewer.SubSamplingFactors = Application.Settings.Images.DefaultSubSamplingFactors;
            Application.MainForm.MultiImageViewTab.Add(sliceViewer);
        }

        void OnShowImageSurfaceMapExecuting(object sender, IExecutionEventArgs e)
        {
            if (Application.MainForm.ImageGallery.Selection.Count == 0)
                return;

            SurfaceMapViewer surfaceMapViewer = new SurfaceMapViewer(Application.MainForm.ImageGallery.Selection[Application.MainForm.ImageGallery.Selection.Count - 1] as IImage);
            surfaceMapViewer.SubSamplingFactors = Application.Settings.Images.DefaultSubSamplingFactors;
            Application.MainForm.MultiImageViewTab.Add(surfaceMapViewer);
        }

        /// <summary>
        /// Histogram needs a single selection and a current activity with a chart view; Statistics
        /// needs a single selection with this activity current; both items get a weak reference to
        /// the first selected image as argument.
        /// </summary>
        void OnImageGalleryContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool uniqueSelection = Application.MainForm.ImageGallery.Selection.Count == 1;
            Application.Commands.Histogram.Enabled = uniqueSelection && Application.CurrentActivity.DefaultChartView != null;
            Application.Commands.Statistics.Enabled = uniqueSelection && Application.CurrentActivity == this;
            IImage image = Application.MainForm.ImageGallery.Selection[0] as IImage;
            m_imageGalleryContextMenu.CommandCenter.GetNode("Histogram").Args = new WeakReference(image);
            m_imageGalleryContextMenu.CommandCenter.GetNode("Statistics").Args = new WeakReference(image);
        }

        /// <summary>
        /// The dialog is modal; setting StartPosition to Manual after the first showing makes later
        /// openings reuse its last location.
        /// </summary>
        void OnShowImagePropertiesExecuting(object sender, IExecutionEventArgs e)
        {
            if (Application.MainForm.ImageGallery.Selection.Count == 0)
                return;

            m_propertiesDialog.SelectedObject = Application.MainForm.ImageGallery.Selection[Application.MainForm.ImageGallery.Selection.Count - 1];
            m_propertiesDialog.Text = Library.LocalizedString("Developer.Image Properties");
            m_propertiesDialog.ShowDialog(Application.MainForm);
            m_propertiesDialog.StartPosition = FormStartPosition.Manual;
        }

        void OnShowObjectSetPropertiesExecuting(object sender, IExecutionEventArgs e)
        {
            if (Application.MainForm.ObjectSetGallery.Selection.Count == 0)
                return;

            m_propertiesDialog.SelectedObject = Application.MainForm.ObjectSetGallery.Selection[Application.MainForm.ObjectSetGallery.Selection.Count - 1];
            m_propertiesDialog.Text = Library.LocalizedString("Developer.ObjectSet Properties");
            m_propertiesDialog.ShowDialog(Application.MainForm);
            m_propertiesDialog.StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// Opens the last selected point cloud in the built-in viewer, or in the configured
        /// external points viewer when that setting is not blank.
        /// </summary>
        void OnShowPointCloudPointsExecuting(object sender, IExecutionEventArgs e)
        {
            IPointCloud pointCloud = Application.MainForm.PointCloudGallery.Selection.Last() as IPointCloud;
            if (string.IsNullOrWhiteSpace(Application.Settings.PointClouds.ExternalPointsViewer))
            {
                PointCloudsViewer viewer = new PointCloudsViewer(pointCloud);
                Application.MainForm.MultiImageViewTab.Add(viewer);
            }
            else
            {
                OpenExternalPointCloudViewer(Application.Settings.PointClouds.ExternalPointsViewer.Trim(), pointCloud, Application.Settings.PointClouds.ExternalPointsExtension);
            }
        }

        /// <summary>
        /// Meshes go to the drag-and-drop handler unless an external mesh viewer is configured.
        /// </summary>
        void OnShowPointCloudMeshExecuting(object sender, IExecutionEventArgs e)
        {
            IPointCloud pointCloud = Application.MainForm.PointCloudGallery.Selection.Last() as IPointCloud;
            if (string.IsNullOrWhiteSpace(Application.Settings.PointClouds.ExternalMeshViewer))
            {
                Application.MainForm.m_multiImageViewTabDragDropHandler.Add(pointCloud);
            }
            else
            {
                OpenExternalPointCloudViewer(Application.Settings.PointClouds.ExternalMeshViewer.Trim(), pointCloud, Application.Settings.PointClouds.ExternalMeshExtension);
            }
        }

        void OnShowPointCloudPropertiesExecuting(object sender, IExecutionEventArgs e)
        {
            if (Application.MainForm.PointCloudGallery.Selection.Count == 0)
                return;

            m_propertiesDialog.SelectedObject = Application.MainForm.PointCloudGallery.Selection[Application.MainForm.PointCloudGallery.Selection.Count - 1];
            m_propertiesDialog.Text = Library.LocalizedString("Developer.PointCloud Properties");
            m_propertiesDialog.ShowDialog(Application.MainForm);
            m_propertiesDialog.StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// Each chosen file becomes a shortcut named after the file; a shortcut already pointing at
        /// the same path is removed first, so re-adding moves it to the end. Every change fires
        /// OnMacrosChanged.
        /// </summary>
        void OnAddMacroExecuting(object sender, IExecutionEventArgs e)
        {
            Application.Project.m_openFileDialog.Multiselect = true; 
            Application.Project.m_openFileDialog.Filter = string.Format("{0}|*.*", Library.LocalizedString("All files"));
            if (Application.Project.m_openFileDialog.ShowDialog(Application.MainForm) == DialogResult.OK)
            {
                foreach (String file in Application.Project.m_openFileDialog.FileNames)
                {
                    Aphelion4.Scripting.MacroShortcut alreadyRegisteredMacro = FindMacroByFileName(file);
                    if (alreadyRegisteredMacro != null)
                        Application.Settings.Project.MacroShortcuts.Remove(alreadyRegisteredMacro);
                    
                    Application.Settings.Project.MacroShortcuts.Add(new Aphelion4.Scripting.MacroShortcut(Path.GetFileNameWithoutExtension(file), file, null));
                }
            }
        }

        /// <summary>
        /// Right-click menus appear only for a non-empty selection, and enabled states are
        /// refreshed each time.
        /// </summary>
        void OnImageGalleryCellMouseDown(object sender, MouseEventArgs e)
        {
            Application.MainForm.ImageGallery.ContextMenuStrip = Application.MainForm.ImageGallery.Selection.Count == 0 ? null : m_imageGalleryContextMenu.MenuObject as ContextMenuStrip;
            UpdateImageCommands();
        }

        void OnObjectSetGalleryCellMouseDown(object sender, MouseEventArgs e)
        {
            Application.MainForm.ObjectSetGallery.ContextMenuStrip = Application.MainForm.ObjectSetGallery.Selection.Count == 0 ? null : m_objectSetsGalleryContextMenu.MenuObject as ContextMenuStrip;
            UpdateObjectSetCommands();
        }

        /// <summary>
        /// Toggles the default attribute of the last selected object set on the current image view,
        /// with view updates suspended until PropertyRestore restores them on dispose.
        /// </summary>
        private void OnObjectSetGalleryCellDoubleClick(object sender, EventArgs e)
        {
            IWindow currentImageView = Application.MainForm.CurrentImageView;
            if (Application.MainForm.ObjectSetGallery.Selection.Count == 0)
                return;
            if (currentImageView == null)
                return;

            using (var p = new Jaltevio.System.PropertyRestore(currentImageView, "SuspendUpdate", true))
            {
                IObjectSet os = Application.MainForm.ObjectSetGallery.Selection[Application.MainForm.ObjectSetGallery.Selection.Count - 1] as IObjectSet;

                DisplayDefaultAttribute(os, currentImageView);
            }
        }

        void OnPointCloudGalleryCellMouseDown(object sender, MouseEventArgs e)
        {
            Application.MainForm.PointCloudGallery.ContextMenuStrip = Application.MainForm.PointCloudGallery.Selection.Count == 0 ? null : m_pointCloudGalleryContextMenu.MenuObject as ContextMenuStrip;
            UpdatePointCloudCommands();
        }

        /// <summary>
        /// Mesh display is used only when the cloud has a mesh and the default viewer setting is
        /// mesh; otherwise points are shown.
        /// </summary>
        void OnPointCloudGalleryCellDoubleClick(object sender, EventArgs e)
        {
            IPointCloud pointCloud = Application.MainForm.PointCloudGallery.Selection.Last() as IPointCloud;
            if (pointCloud.HasMesh && Application.Settings.PointClouds.DefaultViewer == Aphelion4.Settings.PointCloudViewerEnum.pcvMesh)
            {
                OnShowPointCloudMeshExecuting(null, null);
            }
            else
            {
                OnShowPointCloudPointsExecuting(null, null);
            }
        }

        /// <summary>
        /// Writes the cloud to a temporary file and starts the external command on it; the
        /// temporary file is deleted when the process exits.
        /// </summary>
        void OpenExternalPointCloudViewer(string commandLine, IPointCloud pointCloud, string extension)
        {
            try
            {
                string fileName = Application.GetTemporaryFilePath(extension);
                // Saved and FileName are restored after writing, so the project object keeps its
                // own path and saved state despite the temporary write.
                using (new PropertyRestore(pointCloud, "Saved"))
                using (new PropertyRestore(pointCloud, "FileName", null))
                {
                    pointCloud.Write(fileName);
                }

                // A quoted command line keeps the quoted path with its quotes as the executable,
                // otherwise the text up to the first space; for "view er.exe" -o $(point_cloud)
                // exe is "view er.exe" in quotes and args is " -o " plus the temporary path.
                string exe = commandLine[0] == '"' ? "\"" + commandLine.Split('"')[1] + "\"" : commandLine.Split(' ')[0];
                string args = commandLine.Substring(exe.Length, commandLine.Length - exe.Length).Replace("$(point_cloud)", fileName);

                Process p = new Process() { StartInfo = { FileName = exe, Arguments = args } };
                p.EnableRaisingEvents = true;
                p.Exited += new System.EventHandler(OnProcessExited);
                p.Start();
                // Keyed by process id so OnProcessExited can find the file.
                Application.TemporaryFiles.Add(p.Id, fileName);
            }
            catch (Exception exception)
            {
                MessageBox.Show(Application.MainForm, "Failed to lauch external viewer (" + commandLine + "): " + Library.ExceptionHandler.GetExceptionMessage(exception), Application.AssemblyProduct, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// If deletion fails the entry is kept in TemporaryFiles.
        /// </summary>
        void OnProcessExited(object sender, EventArgs e)
        {
            int id = ((Process)sender).Id;
            try
            {
                System.IO.File.Delete(Application.TemporaryFiles[id]);
            }
            catch
            {
                return;
            }
            Application.TemporaryFiles.Remove(id);
        }

        void OnMiscObjectsGalleryCellMouseDown(object sender, MouseEventArgs e)
        {
            Application.MainForm.MiscObjectsGallery.ContextMenuStrip = Application.MainForm.MiscObjectsGallery.Selection.Count == 0 ? null : m_miscObjectsGalleryContextMenu.MenuObject as ContextMenuStrip;
            UpdateMiscObjectsCommands();
        }

        void OnObjectSetGallerySelectionChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
        }

        /// <summary>
        /// New grid views send histogram and scatter results to the chart, remove themselves from
        /// the collection when disposed, are docked, and register their commands.
        /// </summary>
        void OnObjectSetViewsItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            ObjectSetView view = e.Item as ObjectSetView;

            view.Commands.Histogram.Executed += new ExecutionEventHandler(OnChartingCommandExecuted);
            view.Commands.ScatterPlot.Executed += new ExecutionEventHandler(OnChartingCommandExecuted);
            view.Disposed += new EventHandler(OnObjectSetViewDisposed);

            Dock(view);

            Application.Add(new LIString("Aphelion4.CommandContainers.Developer"), view);
        }

        /// <summary>
        /// Undoes the subscriptions and registration made when the view was added.
        /// </summary>
        void OnObjectSetViewsItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            ObjectSetView view = e.Item as ObjectSetView;

            view.Commands.Histogram.Executed -= new ExecutionEventHandler(OnChartingCommandExecuted);
            view.Commands.ScatterPlot.Executed -= new ExecutionEventHandler(OnChartingCommandExecuted);
            view.Disposed -= new EventHandler(OnObjectSetViewDisposed);

            Application.Remove(view);
        }

        void OnObjectSetViewDisposed(object sender, EventArgs e)
        {
            m_objectSetViews.Remove(sender as ObjectSetView);
        }

        /// <summary>
        /// New chart views remove themselves from the collection when disposed and are docked in
        /// the right panel.
        /// </summary>
        private void OnChartViewsItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            ChartView view = e.Item as ChartView;

            view.Disposed += new EventHandler(OnChartViewDisposed);

            Dock(view);
        }

        void OnChartViewsItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            ChartView view = e.Item as ChartView;

            view.Disposed -= new EventHandler(OnChartViewDisposed);
        }

        void OnChartViewDisposed(object sender, EventArgs e)
        {
            m_chartViews.Remove(sender as ChartView);
        }

        /// <summary>
        /// Handles the contextual ShowHide and Edit commands built by
        /// CommandCollection.UpdateContextualCommands; they need a current view and a live
        /// attribute behind the weak reference tag.
        /// </summary>
        void OnCommandExecuting(object sender, IExecutionEventArgs e)
        {
            ICommand command = sender as ICommand;

            IWindow window = Application.MainForm.CurrentImageView;
            IAttribute attribute = (command.Tag as WeakReference).Target as IAttribute;

            if (window == null || attribute == null)
                return;

            if (command.Name.Value.Contains("ShowHide"))
            {
                // 3D spatial attributes are opened in a 3D view instead of toggled on the 2D view.
                bool is3D = (attribute is ISpatialAttribute) && ((attribute as ISpatialAttribute).Dimension == 3);

                if (is3D)
                {
                    Application.MainForm.m_multiImageViewTabDragDropHandler.Add(attribute);
                }
                else
                {
                    // Showing needs a view that already holds data; the attribute is made visible
                    // only when newly added, and the check mark tracks the result.
                    if (!command.Checked)               // Show
                    {
                        if (window.Data.Count > 0)
                        {
                            if (!window.Data.Contains(attribute))
                            {
                                window.Data.Add(attribute);
                                (attribute as IDrawable).StandardProperties.Visible = true;
                            }
                            command.Checked = true;
                        }
                    }
                    else                                // Remove
                    {
                        window.Data.Remove(attribute);
                        command.Checked = false;
                    }
                }
            }
            else if (command.Name.Value.Contains("Edit"))
            {
                // Removing then adding an attribute already present moves it to the end of the
                // view's data before switching to the Editing activity.
                if (!window.Data.Contains(attribute))
                {
                    window.Data.Add(attribute);
                }
                else
                {
                    window.Data.Remove(attribute);
                    window.Data.Add(attribute);
                }
                Application.CurrentActivity = Application.Activities.Find<Editing>();
            }
        }

        /// <summary>
        /// On login changes, sample-macro Run stays enabled while Edit and Copy Path To Clipboard
        /// are enabled only when logged in; user shortcut commands are left alone.
        /// </summary>
        void OnAdministrationToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Logged")
            {
                foreach (Command cmd in m_macrosCommands)
                {
                    object tag = cmd.Tag;
                    if (tag is string[])
                    {
                        string action2launch = (tag as string[])[0];
                        switch (action2launch)
                        {
                            case "Run":
                                cmd.Enabled = true;
                                break;

                            case "Edit":
                                cmd.Enabled = Application.AdministrationTool.Logged;
                                break;

                            case "Copy Path To Clipboard":
                                cmd.Enabled = Application.AdministrationTool.Logged;
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any new chart data brings the chart panel forward.
        /// </summary>
        private void OnChartPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Data")
            {
                Application.MainForm.ActivatePanel(m_chartView);
            }
        }

        /// <summary>
        /// Fills in text only when no earlier handler has, and echoes it with CRLF to the output
        /// view of the registered Developer activity.
        /// </summary>
        static void OnOutputArgumentEditorStringConversionRequested(object sender, StringConversionRequestedEventArgs e)
        {
            if (e.Text != null)
                return;

            e.Text = StringConversionHelper.ToString(e.Value);
            Application.Activities.Find<Developer>().OutputView.Write(e.Text + "\r\n");
        }

        /// <summary>
        /// Shows the result in the chart; when the command's tag is an object set with a grid view,
        /// the view's first selected attribute becomes X, its second becomes Y for scatter data,
        /// and histogram interaction switches to pan and zoom.
        /// </summary>
        void OnChartingCommandExecuted(object sender, IExecutionEventArgs e)
        {
            IChartable2D outputChartable2D = e.Result as IChartable2D;
            m_chartView.Data = outputChartable2D;
            object tag = (sender as ICommand).Tag;

            Jaltevio.Charts.Interactor.HistogramInteractor histogramInteractor =
                m_chartView.Interactors[typeof(Jaltevio.Measurements.Histogram)] as Jaltevio.Charts.Interactor.HistogramInteractor;
            // Range selection on histograms stays on only when the chart does not come from a grid
            // view.
            histogramInteractor.ActiveInteractions = Jaltevio.Charts.Interactor.InteractionTypeEnum.itSelection | Jaltevio.Charts.Interactor.InteractionTypeEnum.Pan;

            if (tag is WeakReference && (tag as WeakReference).Target is IObjectSet)
            {
                IObjectSet os = (tag as WeakReference).Target as IObjectSet;
                foreach (ObjectSetView objectSetView in m_objectSetViews) // It is enough to look for a view to take attributes
                {
                    if (objectSetView.Data == os)
                    {
                        m_chartedOSView = objectSetView;

                        // Default selection
                        m_chartedAttributeX.Target = m_chartedOSView.SelectedAttributes[0];
                        if (outputChartable2D is IScatterData2D)
                            m_chartedAttributeY.Target = m_chartedOSView.SelectedAttributes[1];

                        histogramInteractor.ActiveInteractions = Jaltevio.Charts.Interactor.InteractionTypeEnum.Pan | Jaltevio.Charts.Interactor.InteractionTypeEnum.itZoom;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Selects every object whose X value lies in the added range; selection events are
        /// disabled during the bulk change and restored on dispose.
        /// </summary>
        void OnHistogramSelectionItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            Jaltevio.ObjectSets.IKeyCollection selection = GetSelection(m_chartedAttributeX.Target as IAttribute);
            if (selection == null)
                return;

            using (var p = new Jaltevio.System.PropertyRestore(selection, "DisableEvents", true))
            {
                SelectObjectsInRange(m_chartedAttributeX.Target as IAttribute, selection, e.Item as Jaltevio.Math.IRangeD, true);
            }
        }

        void OnHistogramSelectionItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            Jaltevio.ObjectSets.IKeyCollection selection = GetSelection(m_chartedAttributeX.Target as IAttribute);
            if (selection == null)
                return;

            using (var p = new Jaltevio.System.PropertyRestore(selection, "DisableEvents", true))
            {
                SelectObjectsInRange(m_chartedAttributeX.Target as IAttribute, selection, e.Item as Jaltevio.Math.IRangeD, false);
            }
        }

        /// <summary>
        /// Resizing deselects the former range, then selects the new one; going from [2,5] to [4,8]
        /// deselects objects in [2,5] and then selects those in [4,8], so those in [4,5] end up
        /// selected.
        /// </summary>
        void OnHistogramSelectedRangeResized(int rangeIndex, Jaltevio.Math.RangeD formerValue, Jaltevio.Math.IRangeD range)
        {
            Jaltevio.ObjectSets.IKeyCollection selection = GetSelection(m_chartedAttributeX.Target as IAttribute);
            if (selection == null)
                return;

            using (var p = new Jaltevio.System.PropertyRestore(selection, "DisableEvents", true))
            {
                SelectObjectsInRange(m_chartedAttributeX.Target as IAttribute, selection, formerValue, false);
                SelectObjectsInRange(m_chartedAttributeX.Target as IAttribute, selection, range, true);
            }
        }

        void OnScatterDataItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            Jaltevio.ObjectSets.IKeyCollection selection = GetSelection(m_chartedAttributeX.Target as IAttribute);
            if (selection == null)
                return;

            using (var p = new Jaltevio.System.PropertyRestore(selection, "DisableEvents", true))
            {
                SelectObjectsInRegion(m_chartedAttributeX.Target as IAttribute, m_chartedAttributeY.Target as IAttribute, selection, e.Item as Jaltevio.Geometry.IBoxD, true);
            }
        }

        /// <summary>
        /// Removing a region clears the whole selection, not only that region's objects, and does
        /// so without disabling selection events.
        /// </summary>
        void OnScatterDataItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            Jaltevio.ObjectSets.IKeyCollection selection = GetSelection(m_chartedAttributeX.Target as IAttribute);
            if (selection == null)
                return;

            selection.Clear();
        }

        /// <summary>
        /// Same deselect-then-select order as the histogram resize handler, using both charted
        /// attributes.
        /// </summary>
        void OnScatterDataSelectedRegionResized(int regionIndex, Jaltevio.Geometry.BoxD formerValue, Jaltevio.Geometry.IBoxD region)
        {
            Jaltevio.ObjectSets.IKeyCollection selection = GetSelection(m_chartedAttributeX.Target as IAttribute);
            if (selection == null)
                return;

            using (var p = new Jaltevio.System.PropertyRestore(selection, "DisableEvents", true))
            {
                SelectObjectsInRegion(m_chartedAttributeX.Target as IAttribute, m_chartedAttributeY.Target as IAttribute, selection, formerValue, false);
                SelectObjectsInRegion(m_chartedAttributeX.Target as IAttribute, m_chartedAttributeY.Target as IAttribute, selection, region, true);
            }
        }

        /// <summary>
        /// The selection lives as an extended property on the attribute's object set; a collected
        /// or missing attribute gives null.
        /// </summary>
        IKeyCollection GetSelection(IAttribute attribute)
        {
            if (attribute == null)
                return null;

            return ExtendedPropertiesHelper.Value[attribute.ObjectSet, m_selectionPropertyName] as IKeyCollection;
        }

        /// <summary>
        /// Filters the object set into a temporary set holding objects whose attribute lies within
        /// the range, then adds missing keys or removes keys; the temporary set is disposed
        /// afterwards.
        /// </summary>
        void SelectObjectsInRange(IAttribute attribute, IKeyCollection selection, Jaltevio.Math.IRangeD range, bool select)
        {
            if (attribute == null)
                return;

            using (ObjectSet newObjectSet = new ObjectSet())
            {
                Jaltevio.ObjectSets.Filtering.Functions.Filter(attribute.ObjectSet, newObjectSet, attribute, range.Minimum, range.Maximum);

                foreach (Key key in newObjectSet.Objects.Keys)
                {
                    if (select)
                    {
                        if (!selection.Contains(key))
                            selection.Add(key);
                    }
                    else
                    {
                        selection.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// Filters on X, then filters that result on the attribute with the Y attribute's name;
        /// corners may come in any order, so P1=(5,1) and P2=(2,4) give X in [2,5] and Y in [1,4].
        /// </summary>
        void SelectObjectsInRegion(IAttribute chartedAttributeX, IAttribute chartedAttributeY, IKeyCollection selection, Jaltevio.Geometry.IBoxD region, bool select)
        {
            using (ObjectSet newObjectSetX = new ObjectSet())
            {
                using (ObjectSet newObjectSetXY = new ObjectSet())
                {
                    double min = System.Math.Min(region.P1.X.Value, region.P2.X.Value);
                    double max = System.Math.Max(region.P1.X.Value, region.P2.X.Value);
                    Jaltevio.ObjectSets.Filtering.Functions.Filter(chartedAttributeX.ObjectSet, newObjectSetX, chartedAttributeX, min, max);

                    min = System.Math.Min(region.P1.Y.Value, region.P2.Y.Value);
                    max = System.Math.Max(region.P1.Y.Value, region.P2.Y.Value);
                    Jaltevio.ObjectSets.Filtering.Functions.Filter(newObjectSetX, newObjectSetXY, newObjectSetX.Attributes[chartedAttributeY.Name], min, max);

                    foreach (Key key in newObjectSetXY.Objects.Keys)
                    {
                        if (select)
                        {
                            if (!selection.Contains(key))
                                selection.Add(key);
                        }
                        else
                        {
                            selection.Remove(key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attaches or detaches OnCommandExecuting for the given commands so rebuilt contextual
        /// commands are not handled twice.
        /// </summary>
        void HandleEvents(ICommandCollection commands, bool handle)
        {
            foreach (ICommand command in commands)
            {
                if (handle)
                {
                    command.Executing += new ExecutionEventHandler(OnCommandExecuting);
                }
                else
                {
                    command.Executing -= new ExecutionEventHandler(OnCommandExecuting);
                }
            }
        }

        /// <summary>
        /// Rebuilds only the user shortcut commands, keeping the sample ones, and builds each menu
        /// path by walking ParentID links up to a shortcut with ParentID 0.
        /// </summary>
        void UpdateMacroShortcutsCommands()
        {
            // Remove all 
            foreach (ICommand macroCommand in m_macrosCommands.Where(cmd => cmd.Tag is Tuple<Aphelion4.Scripting.MacroShortcut, string>).ToArray())
                m_macrosCommands.Remove(macroCommand);

            // Reallocate
            Jaltevio.System.Collections.Generic.StrongCollection<Aphelion4.Scripting.MacroShortcut> macros = Application.Settings.Project.MacroShortcuts;
            foreach (Aphelion4.Scripting.MacroShortcut shortcut in macros)
            {
                string fullHierarchicShortcutMenuPath = shortcut.Name;
                // First throws InvalidOperationException when a ParentID matches no stored
                // shortcut; with Blur under Filters under the root, the path becomes Filters.Blur.
                Aphelion4.Scripting.MacroShortcut parentShortcut = shortcut.ParentID == 0 ? null : macros.First(s => s.ID == shortcut.ParentID);
                while (parentShortcut != null)
                {
                    fullHierarchicShortcutMenuPath = parentShortcut.Name + "." + fullHierarchicShortcutMenuPath;
                    parentShortcut = parentShortcut.ParentID == 0 ? null : macros.First(s => s.ID == parentShortcut.ParentID);
                }

                // Four commands per shortcut; the extra Remove macro action exists only for user
                // shortcuts.
                foreach (string action2launch in new string[] { "Run", "Edit", "Copy Path To Clipboard", "Remove macro" })
                {
                    Command command = new Command(new LIString(shortcut.Name, false), new InputEvent("Menu.Application.Macros." + fullHierarchicShortcutMenuPath + "." + action2launch));
                    command.Enabled = true;
                    command.Text = new LIString("Menu.Application.Macros." + action2launch);
                    command.Tag = new Tuple<Aphelion4.Scripting.MacroShortcut, string>(shortcut, action2launch);
                    command.Executing += OnMacroCommandExecuting;
                    m_macrosCommands.Add(command);

                    // A Run command joins the activity's Commands only if no command there already
                    // has the same name, so shortcuts sharing a name add just the first.
                    if (action2launch == "Run" && !Commands.Select(a => a.Name).Contains(command.Name))
                    {
                        Commands.Add(command);
                    }
                }
            }
        }

        /// <summary>
        /// 3D-only viewers need a single 3D image and the surface map a single 2D image; CloseImage
        /// gets a weak reference for one image or a weak collection for several, and an empty
        /// selection keeps the old tag but disables it.
        /// </summary>
        void UpdateImageCommands()
        {
            int count = Application.MainForm.ImageGallery.Selection.Count;
            bool isUnique = count == 1;
            IImage unique = isUnique ? Application.MainForm.ImageGallery.Selection[0] as IImage : null;

            m_commands.ShowImageIsoSurface.Enabled = isUnique && Jaltevio.Geometry.Helper.SpatialDimension(unique.Size) == 3;
            m_commands.ShowImageVolume.Enabled = isUnique && m_commands.ShowImageIsoSurface.Enabled;
            m_commands.ShowImageSlices.Enabled = isUnique && m_commands.ShowImageIsoSurface.Enabled;
            m_commands.ShowImageSurfaceMap.Enabled = isUnique && Jaltevio.Geometry.Helper.SpatialDimension(unique.Size) == 2;
            m_commands.ShowImageProperties.Enabled = isUnique;

            bool enabled = count > 0;
            if (count == 1)
            {
                Application.Project.Commands.CloseImage.Tag = new WeakReference(unique);
            }
            else if (count > 1)
            {
                Jaltevio.System.Collections.Generic.WeakCollection<IImage> images = new Jaltevio.System.Collections.Generic.WeakCollection<IImage>();
                foreach (IImage image in Application.MainForm.ImageGallery.Selection)
                {
                    images.Add(image);
                }
                Application.Project.Commands.CloseImage.Tag = images;
            }

            Application.Project.Commands.CloseImage.Enabled = enabled;
        }

        /// <summary>
        /// Rebuilds the contextual ShowHide and Edit commands for the single selected object set;
        /// ShowGrid also requires the activity to be active.
        /// </summary>
        void UpdateObjectSetCommands()
        {
            int count = Application.MainForm.ObjectSetGallery.Selection.Count;
            bool isUnique = count == 1;
            IObjectSet unique = isUnique ? Application.MainForm.ObjectSetGallery.Selection[0] as IObjectSet : null;

            m_commands.UpdateContextualCommands(unique, Application.MainForm.CurrentImageView, this);

            m_commands.ShowGrid.Enabled = isUnique && Active;
            m_commands.ShowObjectSetProperties.Enabled = isUnique;

            bool enabled = count > 0;
            if (count == 1)
            {
                Application.Project.Commands.CloseObjectSet.Tag = new WeakReference(unique);
            }
            else if (count > 1)
            {
                Jaltevio.System.Collections.Generic.WeakCollection<IObjectSet> objectSets = new Jaltevio.System.Collections.Generic.WeakCollection<IObjectSet>();
                foreach (IObjectSet objectSet in Application.MainForm.ObjectSetGallery.Selection)
                {
                    objectSets.Add(objectSet);
                }
                Application.Project.Commands.CloseObjectSet.Tag = objectSets;
            }
            Application.Project.Commands.CloseObjectSet.Enabled = enabled;
        }

        /// <summary>
        /// Viewers need a single selection with the activity active, the mesh viewer a cloud that
        /// has a mesh.
        /// </summary>
        void UpdatePointCloudCommands()
        {
            int count = Application.MainForm.PointCloudGallery.Selection.Count;
            bool isUnique = count == 1;
            IPointCloud unique = isUnique ? Application.MainForm.PointCloudGallery.Selection[0] as IPointCloud : null;

            m_commands.ShowPointCloudPoints.Enabled = isUnique && Active;
            m_commands.ShowPointCloudMesh.Enabled = isUnique && Active && unique.HasMesh;
            m_commands.ShowPointCloudProperties.Enabled = isUnique;

            bool enabled = count > 0;
            if (count == 1)
            {
                Application.Project.Commands.ClosePointCloud.Tag = new WeakReference(unique);
            }
            else if (count > 1)
            {
                Jaltevio.System.Collections.Generic.WeakCollection<IPointCloud> pointClouds = new Jaltevio.System.Collections.Generic.WeakCollection<IPointCloud>();
                foreach (IPointCloud pointCloud in Application.MainForm.PointCloudGallery.Selection)
                {
                    pointClouds.Add(pointCloud);
                }
                Application.Project.Commands.ClosePointCloud.Tag = pointClouds;
            }
            Application.Project.Commands.ClosePointCloud.Enabled = enabled;
        }

        /// <summary>
        /// Same tagging rule as the other galleries, for the Close command of miscellaneous
        /// objects.
        /// </summary>
        void UpdateMiscObjectsCommands()
        {
            int count = Application.MainForm.MiscObjectsGallery.Selection.Count;

            if (count == 1)
            {
                Application.Project.Commands.CloseMiscObject.Tag = new WeakReference(Application.MainForm.MiscObjectsGallery.Selection[0]);
            }
            else if (count > 1)
            {
                Jaltevio.System.Collections.Generic.WeakCollection<object> miscObjects = new Jaltevio.System.Collections.Generic.WeakCollection<object>();
                foreach (object miscObject in Application.MainForm.MiscObjectsGallery.Selection)
                {
                    miscObjects.Add(miscObject);
                }
                Application.Project.Commands.CloseMiscObject.Tag = miscObjects;
            }
            Application.Project.Commands.CloseMiscObject.Enabled = count > 0;
        }

        /// <summary>
        /// No view of the type gives null and one gives that view; with several, the first saveable
        /// one without a file name wins, otherwise the last, so untitled scratch views are reused
        /// first.
        /// </summary>
        Control FindMatchingDebuggerView(string typeName)
        {
            IEnumerable<Control> typedDebuggers = m_debuggerViews.Where(ctl => ctl.GetType().FullName == typeName);

            if (typedDebuggers.Count() == 0)
                return null;
            else if (typedDebuggers.Count() == 1)
                return typedDebuggers.First();

            IEnumerable<Control> noNameDebuggers = typedDebuggers.Where(ctl => ctl is Jaltevio.IO.ISaveable).Where(ctl => string.IsNullOrEmpty((ctl as Jaltevio.IO.ISaveable).FileName));
            return noNameDebuggers.Count() > 0 ? noNameDebuggers.First() : typedDebuggers.Last();
        }

        /// <summary>
        /// Removes the previous view's commands from both toolbars, the main toolbar and the menu,
        /// then adds the new view's; while the activity is inactive nothing is done, not even
        /// remembering the view.
        /// </summary>
        private Control FocusedDebuggerView
        {
            set
            {
                if (!Active)
                    return;

                // Remove Previous Control toolbars
                if (m_focusedDebuggerView != null && m_focusedDebuggerView is ICommandContainer)
                {
                    ICommandCollection commands = (m_focusedDebuggerView as ICommandContainer).Commands;
                    m_editorToolbar.Remove(commands);
                    m_debuggerToolbar.Remove(commands);
                    m_recorderToolbar.Remove(commands);
                    Application.MainForm.MainToolbar.Remove(commands);
                    Application.MainForm.Menu.Remove(commands);
                }

                m_focusedDebuggerView = value;

                // Add New Control toolbars

                if (m_focusedDebuggerView != null && m_focusedDebuggerView is ICommandContainer)
                {
                    ICommandCollection commands = (m_focusedDebuggerView as ICommandContainer).Commands;

                    // The recorder toolbar is placed at index 1 of the right panel only for views
                    // offering recording, and removed for others.
                    if (IsRecordable(m_focusedDebuggerView as ICommandContainer))
                    {
                        if (!Application.MainForm.RightToolStripPanel.Controls.Contains(m_recorderToolbar))
                        {
                            Application.MainForm.RightToolStripPanel.Controls.Add(m_recorderToolbar);
                            Application.MainForm.RightToolStripPanel.Controls.SetChildIndex(m_recorderToolbar, 1);

                            this.Toolbars.Add(m_recorderToolbar);
                        }
                    }
                    else
                    {
                        if (Application.MainForm.RightToolStripPanel.Controls.Contains(m_recorderToolbar))
                        {
                            Application.MainForm.RightToolStripPanel.Controls.Remove(m_recorderToolbar);
                            this.Toolbars.Remove(m_recorderToolbar);
                        }
                    }

                    m_editorToolbar.Add(commands);
                    m_debuggerToolbar.Add(commands);
                    m_recorderToolbar.Add(commands);
                    Application.MainForm.MainToolbar.Add(commands);
                    Application.MainForm.Menu.Add(commands);
                }
            }
        }

        /// <summary>
        /// A view counts as recordable when one of its commands has StartRecording as default name;
        /// a null view is not.
        /// </summary>
        bool IsRecordable(ICommandContainer debuggerView)
        {
            if (debuggerView == null)
                return false;

            foreach (ICommand command in debuggerView.Commands)
            {
                if (command.Name.DefaultLocalizedString == "StartRecording")
                    return true;
            }
            return false;
        }
        #endregion

        #region OnProjectChanged
        /// <summary>
        /// When an object set leaves the project, its grid views are closed and removed, walking
        /// backwards so removal does not disturb the indices; if one fed the chart, the chart and
        /// charted attributes are cleared too.
        /// </summary>
        protected override void OnObjectSetsChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            if (e.EventType == Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemRemoved)
            {
                IObjectSet os = e.Item as IObjectSet;

                for (int i = m_objectSetViews.Count - 1; i >= 0; i--)
                {
                    ObjectSetView view = m_objectSetViews[i];
                    if (view.Data.Equals(os))
                    {
                        (view.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).DockHandler.Close();
                        m_objectSetViews.Remove(view);
                        if (view == m_chartedOSView)
                        {
                            m_chartView.Data = null;
                            m_chartedOSView = null;
                            m_chartedAttributeX.Target = m_chartedAttributeY.Target = null;
                        }
                    }
                }
            }
        }
        #endregion

        #region Platform code
        /// <summary>
        /// Sets RecordingEnabled by reflection; without a BasicScript immediate view nothing
        /// happens.
        /// </summary>
        private void EnableBasicScriptRecording(bool enable)
        {
            if (m_basicScriptImmediateView == null)
                return;
            m_basicScriptImmediateView.GetType().GetProperty("RecordingEnabled").SetValue(m_basicScriptImmediateView, enable, null);
        }

        private void EnableCSharpRecording(bool enable)
        {
            if (m_csharpImmediateView == null)
                return;
            m_csharpImmediateView.GetType().GetProperty("RecordingEnabled").SetValue(m_csharpImmediateView, enable, null);
        }

        /// <summary>
        /// Docks the grid view at the bottom with the object set's name as title; Data is cast to
        /// ObjectSet for the name.
        /// </summary>
        private void Dock(ObjectSetView objectSetView)
        {
            WeifenLuo.WinFormsUI.Docking.DockContent dockContent = Application.MainForm.DockControl(objectSetView, null);
            dockContent.TabText = (objectSetView.Data as ObjectSet).Name.LocalizedString;
            dockContent.Text = dockContent.TabText;

            dockContent.Show(Application.MainForm.DockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockBottom);
        }

        /// <summary>
        /// Chart views go into the second nested pane of the right dock window, which must already
        /// exist.
        /// </summary>
        private void Dock(ChartView chartView)
        {
            WeifenLuo.WinFormsUI.Docking.DockContent dockContent = Application.MainForm.DockControl(chartView, Application.MainForm.DockPanel.DockWindows[WeifenLuo.WinFormsUI.Docking.DockState.DockRight].NestedPanes[1]);
        }

        /// <summary>
        /// An existing grid for the set is only activated; otherwise a new view is created, and
        /// adding it to m_objectSetViews docks it through OnObjectSetViewsItemAdded before it is
        /// activated.
        /// </summary>
        internal void ShowGrid(IObjectSet os)
        {
            foreach (ObjectSetView view in m_objectSetViews)
            {
                if (view.Data.Equals(os))
                {
                    Application.MainForm.ActivatePanel(view);
                    return;
                }
            }

            ObjectSetView newWindow;
            newWindow = new ObjectSetView();
            newWindow.Dock = DockStyle.Fill;
            newWindow.Visible = true;
            newWindow.Data = os;
            m_objectSetViews.Add(newWindow);
            Application.MainForm.ActivatePanel(newWindow);
            Application.DoEvents();
        }

        /// <summary>
        /// Pending messages are processed first; without a grid view for the attribute's set
        /// nothing is expanded or collapsed.
        /// </summary>
        internal void Expand(IAttribute attribute, bool expand)
        {
            Application.DoEvents();

            IObjectSet os = attribute.ObjectSet;
            ObjectSetView view = null;
            foreach (ObjectSetView v in m_objectSetViews)
            {
                if (v.Data.Equals(os))
                {
                    view = v;
                    Application.MainForm.ActivatePanel(v);
                    break;
                }
            }

            if (view != null)
            {
                if (expand)
                {
                    view.Expand(attribute);
                }
                else
                {
                    view.Collapse(attribute);
                }
            }
        }

        /// <summary>
        /// Compares paths as exact strings and returns the first match, or null.
        /// </summary>
        static Aphelion4.Scripting.MacroShortcut FindMacroByFileName(string fileName)
        {
            foreach (Aphelion4.Scripting.MacroShortcut s in Application.Settings.Project.MacroShortcuts)
                if (s.FileName == fileName)
                    return s;
            return null;
        }

        /// <summary>
        /// Picks the attribute to display: the name comes from the object set property, or the
        /// program setting when that is missing or not in the set.
        /// </summary>
        void DisplayDefaultAttribute(IObjectSet objectSet, IWindow imageView)
        {
            LIString liDefaultAttributeName = ExtendedPropertiesHelper.Value[objectSet, m_defaultSpatialAttributeName] as LIString;

            if (liDefaultAttributeName == null)
            {
                liDefaultAttributeName = new LIString(Application.Settings.ObjectSets.DefaultAttribute, false);
            }
            else if (!objectSet.Attributes.ContainsKey(liDefaultAttributeName))
            {
                // Restore to Program setting, if Not defined in Object Set property
                liDefaultAttributeName = new LIString(Application.Settings.ObjectSets.DefaultAttribute, false);
            }

            IAttribute attribute = null;

            // Only 3D spatial or viewable attributes count; a name match wins, otherwise the first
            // candidate, so with Contour then Box and default Box, Box is chosen, and with a
            // missing default name, Contour.
            foreach (IAttribute att in objectSet.Attributes.Values)
            {
                // Take only 3D spatial attributes or viewable attributes
                if (!(att is ISpatialAttribute && (att as ISpatialAttribute).Dimension == 3) && !(att is IViewable))
                    continue;

                if (string.Compare(att.Name.DefaultLocalizedString, liDefaultAttributeName.DefaultLocalizedString, !Application.Settings.ObjectSets.CaseSensitiveAttributes) == 0)
                {
                    attribute = att;
                    break;
                }
                else if (attribute == null)
                {
                    attribute = att;
                }
            }

            // A 3D spatial choice opens the object set in a 3D view.
            if (attribute != null && attribute is ISpatialAttribute && (attribute as ISpatialAttribute).Dimension == 3)
            {
                Application.MainForm.m_multiImageViewTabDragDropHandler.Add(objectSet);
            }
            else
            {
                // Non-spatial attributes count as 2D; 2D attributes are not put on 3D views and 3D
                // ones not on 2D image views.
                int dim = attribute is ISpatialAttribute ? (attribute as ISpatialAttribute).Dimension : 2;

                if ((dim == 2 && imageView is Jaltevio.Images.ThreeD.IImageView) || (dim == 3 && imageView is IImageView))
                    return;

                // Needs a view already holding data; present attributes are removed, absent ones
                // added and made visible unless Editing is current, so repeated calls toggle.
                if (attribute != null && imageView.Data.Count > 0) // If attribute is null no attribute will be displayed
                {
                    if (!imageView.Data.Contains(attribute))
                    {
                        imageView.Data.Add(attribute);

                        if (!(Application.CurrentActivity is Editing))
                            (attribute as IDrawable).StandardProperties.Visible = true;
                    }
                    else
                    {
                        imageView.Data.Remove(attribute);
                    }
                }
            }
        }



        /// <summary>
        /// Converts an IKrigingModel to its corresponding AS call.
        /// </summary>
        [Jaltevio.Scripting.CSharp.TextConverterAttribute()]
        public static string ToText(Jaltevio.Images.Filtering.Kriging.IModel value)
        {
            // The result has the form AS.KrigingModel("<name>"), with the model's Name() placed
            // between the quotes.
            return string.Format("AS.KrigingModel(\"{0}\")", value.Name());
        }

        /// <summary>
        /// Convert an IClassifier into its corresponding AS call.
        /// </summary>
        [Jaltevio.Scripting.CSharp.TextConverterAttribute()]
        public static string ToText(Jaltevio.ObjectSets.Classification.IClassifier value)
        {
            // Same form for classifiers: AS.Classifier("<name>").
            return string.Format("AS.Classifier(\"{0}\")", value.Name());
        }
        #endregion// Platform code

        #region MenuItems
        #region Command Collection class
        /// <summary>
        /// Fixed gallery and macro commands plus contextual per-attribute commands rebuilt for each
        /// object set selection.
        /// </summary>
        public class CommandCollection : Jaltevio.Commands.CommandCollection
        {
            public Command ShowGrid
            {
                get { return m_showGrid; }
            }

            public Command ShowObjectSetProperties
            {
                get { return m_showObjectSetProperties; }
            }
            public Command ShowPointCloudProperties
            {
                get { return m_showPointCloudProperties; }
            }
            public Command ShowImageIsoSurface
            {
                get { return m_showImageIsoSurface; }
            }
            public Command ShowImageVolume
            {
                get { return m_showImageVolume; }
            }
            public Command ShowImageSlices
            {
                get { return m_showImageSlices; }
            }

            public Command ShowImageProperties
            {
                get { return m_showImageProperties; }
            }
            public Command AddMacro
            {
                get { return m_addMacro; }
            }
            public Command ShowImageSurfaceMap
            {
                get { return m_showImageSurfaceMap; }
            }
            public Command ShowPointCloudPoints
            {
                get { return m_showPointCloudPoints; }
            }
            public Command ShowPointCloudMesh
            {
                get { return m_showPointCloudMesh; }
            }

            /// <summary>
            /// Each command's input event path names the menu node it appears under, such as
            /// ObjectSetGallery.ShowGrid.
            /// </summary>
            private Command m_showGrid = new Command(new LIString("Command.Aphelion4.Developer.ShowGrid"),
                new InputEvent("Menu.ObjectSetGallery.ShowGrid"));
            private Command m_showObjectSetProperties = new Command(new LIString("Command.Aphelion4.Developer.ShowObjectSetProperties"),
                new InputEvent("Menu.ObjectSetGallery.Properties"));
            private Command m_showImageIsoSurface = new Command(new LIString("Command.Aphelion4.Developer.ShowImageIsoSurface"),
                new InputEvent("Menu.ImageGallery.Show.IsoSurface"));
            private Command m_showImageVolume = new Command(new LIString("Command.Aphelion4.Developer.ShowImageVolume"),
                new InputEvent("Menu.ImageGallery.Show.Volume"));
            private Command m_showImageSlices = new Command(new LIString("Command.Aphelion4.Developer.ShowImageSlices"),
                new InputEvent("Menu.ImageGallery.Show.Sections"));
            private Command m_showImageSurfaceMap = new Command(new LIString("Command.Aphelion4.Developer.ShowImageSurfaceMap"),
                new InputEvent("Menu.ImageGallery.Show.Surface Map"));
            private Command m_showImageProperties = new Command(new LIString("Command.Aphelion4.Developer.ShowImageProperties"),
                new InputEvent("Menu.ImageGallery.Properties"));
            private Command m_addMacro = new Command(new LIString("Command.Aphelion4.Developer.AddMacro"),
                new InputEvent("Menu.Application.Macros.Add Macro"));
            private Command m_showPointCloudPoints = new Command(new LIString("Command.Aphelion4.Developer.ShowPointCloudPoints"),
                new InputEvent("Menu.PointCloudGallery.Show.Points"));
            private Command m_showPointCloudMesh = new Command(new LIString("Command.Aphelion4.Developer.ShowPointCloudMesh"),
                new InputEvent("Menu.PointCloudGallery.Show.Mesh"));
            private Command m_showPointCloudProperties = new Command(new LIString("Command.Aphelion4.Developer.ShowPointCloudProperties"),
                new InputEvent("Menu.PointCloudGallery.Properties"));

            /// <summary>
            /// Tracks the commands added by UpdateContextualCommands so the next call can detach
            /// and remove them.
            /// </summary>
            Jaltevio.Commands.CommandCollection m_contextualCommands = new Jaltevio.Commands.CommandCollection();

            /// <summary>
            /// AddMacro is enabled here; the other commands get their Enabled state from the
            /// Developer Update*Commands methods.
            /// </summary>
            public CommandCollection()
            {
                Add(m_showGrid);
                Add(m_showObjectSetProperties);
                Add(m_showPointCloudProperties);
                Add(m_showImageIsoSurface);
                Add(m_showImageVolume);
                Add(m_showImageSlices);
                Add(m_showImageSurfaceMap);
                Add(m_showImageProperties);
                Add(m_showPointCloudPoints);
                Add(m_showPointCloudMesh);
                Add(m_addMacro);
                m_addMacro.Enabled = true;
            }

            /// <summary>
            /// Drops the previous contextual commands, then builds new ones only when both an
            /// object set and a view are given.
            /// </summary>
            internal void UpdateContextualCommands(IObjectSet objectSet, IWindow imageView, Developer owner)
            {
                owner.HandleEvents(m_contextualCommands, false);

                foreach (ICommand command in m_contextualCommands)
                {
                    this.Remove(command);
                }
                m_contextualCommands.Clear();

                if (objectSet != null && imageView != null)
                {
                    foreach (IAttribute attribute in objectSet.Attributes.Values)
                    {
                        // 3D spatial attributes get only an unchecked ShowHide command; viewable
                        // 2D ones get ShowHide, checked when already in the view, plus Edit.
                        bool is3D = (attribute is ISpatialAttribute) && ((attribute as ISpatialAttribute).Dimension == 3);
                        if (!is3D && !(attribute is IViewable))
                            continue;

                        string textName = attribute.Name.LocalizedString;
                        // For a viewable attribute Contour shown in the view this makes a checked
                        // ShowHide.Contour and an Edit.Contour under the object set gallery menu.
                        Command showhidecommand = new Command(new LIString("Command.Aphelion4.Developer.ShowHide." + textName, false), new InputEvent("Menu.ObjectSetGallery.ShowHide." + textName));
                        showhidecommand.Enabled = true;
                        showhidecommand.Tag = new WeakReference(attribute);
                        showhidecommand.Checked = !is3D && imageView.Data.Contains(attribute);    // It is enough to perform this test because not image time varying
                        m_contextualCommands.Add(showhidecommand);
                        Add(showhidecommand);

                        if (!is3D)
                        {
                            Command editcommand = new Command(new LIString("Command.Aphelion4.Developer.Edit." + textName, false), new InputEvent("Menu.ObjectSetGallery.Edit." + textName));
                            editcommand.Enabled = true;
                            editcommand.Tag = new WeakReference(attribute);
                            m_contextualCommands.Add(editcommand);
                            Add(editcommand);
                        }
                    }
                    // Hooks OnCommandExecuting on the new commands.
                    owner.HandleEvents(m_contextualCommands, true);
                }
            }
        }
        #endregion

        #region Contextual Menu classes
        /// <summary>
        /// Item names of the templates match the tails of the commands' input event paths, such as
        /// Show.IsoSurface for Menu.ImageGallery.Show.IsoSurface, and set the menu order with
        /// separators.
        /// </summary>
        private class ImageGalleryContextMenu : Jaltevio.Windows.ContextMenu
        {
            public ImageGalleryContextMenu()
                : base(new LIString("Menu.ImageGallery"))
            {
                this.Add(new DefaultTemplate());
            }

            private class DefaultTemplate : MenuTemplate
            {
                public DefaultTemplate()
                    : base(new LIString("Menu.ImageGallery"),
                        new CommandCenter.Template.Item("Close"),
                        new CommandCenter.Template.Item("Separator1", "-"),
                        new CommandCenter.Template.Item("Show"),
                        new CommandCenter.Template.Item("Show", CommandCenter.NodeOptionsEnum.noHideDisabled),
                        new CommandCenter.Template.Item("Show.IsoSurface", CommandCenter.NodeOptionsEnum.noHideDisabled),
                        new CommandCenter.Template.Item("Show.Volume", CommandCenter.NodeOptionsEnum.noHideDisabled),
                        new CommandCenter.Template.Item("Show.Sections", CommandCenter.NodeOptionsEnum.noHideDisabled),
                        new CommandCenter.Template.Item("Show.Surface Map", CommandCenter.NodeOptionsEnum.noHideDisabled),
                        new CommandCenter.Template.Item("Separator2", "-"),
                        new CommandCenter.Template.Item("Histogram", CommandCenter.NodeOptionsEnum.noHideDisabled),
                        new CommandCenter.Template.Item("Statistics", CommandCenter.NodeOptionsEnum.noHideDisabled),
                        new CommandCenter.Template.Item("Separator3", "-"),
                        new CommandCenter.Template.Item("Properties"))
                { }
            }
        }

        /// <summary>
        /// ShowHide and Edit are the nodes under which the contextual per-attribute commands
        /// appear.
        /// </summary>
        private class ObjectSetGalleryContextMenu : Jaltevio.Windows.ContextMenu
        {
            public ObjectSetGalleryContextMenu()
                : base(new LIString("Menu.ObjectSetGallery"))
            {
                this.Add(new DefaultTemplate());
            }

            private class DefaultTemplate : MenuTemplate
            {
                public DefaultTemplate()
                    : base(new LIString("Menu.ObjectSetGallery"),
                        new CommandCenter.Template.Item("Close"),
                        new CommandCenter.Template.Item("Separator1", "-"),
                        new CommandCenter.Template.Item("ShowHide"),
                        new CommandCenter.Template.Item("ShowGrid", CommandCenter.NodeOptionsEnum.noHideDisabled),
                        new CommandCenter.Template.Item("Edit"),
                        new CommandCenter.Template.Item("Separator2", "-"),
                        new CommandCenter.Template.Item("Properties"))
                { }
            }
        }

        /// <summary>
        /// Lists Close, the two viewers and Properties for point clouds.
        /// </summary>
        private class PointCloudGalleryContextMenu : Jaltevio.Windows.ContextMenu
        {
            public PointCloudGalleryContextMenu()
                : base(new LIString("Menu.PointCloudGallery"))
            {
                this.Add(new DefaultTemplate());
            }

            private class DefaultTemplate : MenuTemplate
            {
                public DefaultTemplate()
                    : base(new LIString("Menu.PointCloudGallery"),
                    new CommandCenter.Template.Item("Close"),
                    new CommandCenter.Template.Item("Separator1", "-"),
                    new CommandCenter.Template.Item("Show.Points"),
                    new CommandCenter.Template.Item("Show.Mesh"),
                    new CommandCenter.Template.Item("Separator2", "-"),
                    new CommandCenter.Template.Item("Properties"))
                { }
            }
        }

        /// <summary>
        /// Holds only the project's Close entry.
        /// </summary>
        private class MiscObjectsGalleryContextMenu : Jaltevio.Windows.ContextMenu
        {
            public MiscObjectsGalleryContextMenu()
                : base(new LIString("Menu.MiscObjectsGallery"))
            {
                this.Add(new DefaultTemplate());
            }

            private class DefaultTemplate : MenuTemplate
            {
                public DefaultTemplate()
                    : base(new LIString("Menu.MiscObjectsGallery"),
                        new CommandCenter.Template.Item("Close"))
                { }
            }
        }
        #endregion
        #endregion
    }
}
