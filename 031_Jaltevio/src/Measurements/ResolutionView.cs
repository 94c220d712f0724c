/*
 * Implements an editor control for a collection of resolutions. A resolution holds a per-axis
 * value and unit. A combo box picks the current resolution, and one AxisView row is built for each
 * axis it defines. A resolution can be marked as a multiple of another one through a base and a
 * factor. Two resizable line shapes drawn on an image window let the user set an axis scale by
 * typing the real length of the span they cover. Changes are tracked by comparing a fresh XML
 * serialization of the current resolution with a snapshot taken when it was selected or validated,
 * which drives the Undo and Validate commands. Setting Window installs the rulers and the drawing
 * tool; setting CurrentResolution rebuilds the axis rows and refreshes every enabled state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio.Commands;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.Measurements;
using Jaltevio.Images.Capture;
using Jaltevio.Images.ThreeD;
using Jaltevio.System.Collections;
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio.System.Serialization.Xml;
using System.Xml;
using System.IO;
using IImageView = Jaltevio.Images.IImageView;

namespace Jaltevio.Measurements
{
    #region Class ResolutionView

    // --- attributes ---

    [ToolboxBitmap(typeof(ResolutionView))]
    public class ResolutionView : UserControl, IPropertyChangeEvents, ICommandContainer
    {
        #region 'DefaultValues' class

        /// <summary>
        /// Holds defaults shared by all views through the static DefaultValues instance.
        /// m_rulerColor copies RulerColor when each view is constructed, so a later change only
        /// affects views created afterwards.
        /// </summary>
        public class DefaultValuesClass
        {
            #region Private members

            private Color m_defaultRulercolor;

            #endregion

            #region Constructors

            public DefaultValuesClass()
            {
                // Green matches the back colour the designer gives the colour-chooser label.
                // SetRulerColor is not run at construction, so the label and this default stay in
                // step only while they agree.
                m_defaultRulercolor = Color.Green;
            }

            #endregion

            #region Public properties

            public Color RulerColor
            {
                get { return m_defaultRulercolor; }
                set { m_defaultRulercolor = value; }
            }

            #endregion
        }

        #endregion

        #region 'CommandCollection' class

        /// <summary>
        /// Only New starts enabled. Delete is enabled once a resolution that no other resolution is
        /// based on is displayed. Undo and Validate are enabled while the current resolution's XML
        /// differs from the stored snapshot.
        /// </summary>
        public class CommandCollection : Jaltevio.Commands.CommandCollection
        {
            #region Private members

            /// <summary>
            /// Each command pairs a localized label key with an input event name; the
            /// ResolutionView constructor attaches the handlers through the Executing events.
            /// </summary>
            private Command m_new
                = new Command
                (
                    new LIString("Command.Measurements.ResolutionView.New", true),
                    new InputEvent("Toolbar.Measurements.ResolutionView.New")
                );

            private Command m_delete
                = new Command
                (
                    new LIString("Command.Measurements.ResolutionView.Delete", true),
                    new InputEvent("Toolbar.Measurements.ResolutionView.Delete")
                );

            private Command m_undo
                = new Command
                (
                    new LIString("Command.Measurements.ResolutionView.Undo", true),
                    new InputEvent("Toolbar.Measurements.ResolutionView.Undo")
                );

            private Command m_validate
                = new Command
                (
                    new LIString("Command.Measurements.ResolutionView.Validate", true),
                    new InputEvent("Toolbar.Measurements.ResolutionView.Validate")
                );

            #endregion

            #region Constructors

            public CommandCollection()
            {
                m_new.Enabled = true;
                m_delete.Enabled = false;
                m_undo.Enabled = false;
                m_validate.Enabled = false;

                // The four commands are added as a group, and the constructor hands the whole
                // collection to the toolbar in one call.
                Add(m_new);
                Add(m_delete);
                Add(m_undo);
                Add(m_validate);
            }

            #endregion

            #region Public properties

            /// <summary>
            /// These typed accessors let the view reach each command directly, for example to
            /// toggle Undo and Validate together.
            /// </summary>
            public Command New { get { return m_new; } }
            public Command Delete { get { return m_delete; } }
            public Command Undo { get { return m_undo; } }
            public Command Validate { get { return m_validate; } }

            #endregion
        }

        #endregion

        #region 'Toolbar' class

        /// <summary>
        /// Exists only to give the toolbar its localized title key; the designer code instantiates
        /// it.
        /// </summary>
        private class Toolbar : CollectionEditorToolbar
        {
            #region Constructors

            public Toolbar()
                :
                base(new LIString("Toolbar.Measurements.ResolutionView"))
            {
            }

            #endregion
        }

        #endregion

        #region Static members

        /// <summary>
        /// Static, so every ResolutionView reads the same defaults object.
        /// </summary>
        private static DefaultValuesClass m_defaultValues = new DefaultValuesClass();

        /// <summary>
        /// Keys for ExtendedPropertiesHelper: the first finds the device's current configuration,
        /// the second stores the ruler set on a window so it is reused each time that window is
        /// attached again.
        /// </summary>
        private static LIString m_currentConfigurationPropertyName = new LIString("Property.Device.CurrentConfiguration");
        private static LIString m_rulersPropertyName = new LIString("Property.Window.Rulers");

        /// <summary>
        /// Runs the library initialisation once, before the first instance is built or any static
        /// member is used.
        /// </summary>
        static ResolutionView()
        {
            Jaltevio.UI.One.Library.Initialize();
        }

        #endregion

        #region Private members

        /// <summary>
        /// Never null after construction: the Resolutions setter replaces null with an empty
        /// collection. The combo boxes only see this collection once Resolutions is assigned.
        /// </summary>
        private IResolutionCollection m_resolutions = new ResolutionCollection();
        /// <summary>
        /// Null means no resolution is selected; many UI-update methods dereference this field and
        /// are only reached when it is set.
        /// </summary>
        private IResolution m_currentResolution = null;
        /// <summary>
        /// XML snapshot of the current resolution taken on selection or validation, or "" when none
        /// is selected; Undo reloads it and the command states compare against it.
        /// </summary>
        private string m_currentResolutionXml = "";

        private IWindow m_window = null;

        /// <summary>
        /// Set of exactly two LineF shapes: index 0 is the horizontal ruler measuring X, index 1
        /// the vertical ruler measuring Y.
        /// </summary>
        private ShapeSet m_rulers = null;
        private LineF m_xRuler = null;
        private LineF m_yRuler = null;

        /// <summary>
        /// Initialized from the shared defaults; changed only through the RulerColor property,
        /// which routes to SetRulerColor.
        /// </summary>
        private Color m_rulerColor = DefaultValues.RulerColor;

        /// <summary>
        /// The drawing tool's selection viewed as ICollectionEvents, kept so the Cleared handler
        /// can be detached and reattached around programmatic clears.
        /// </summary>
        private ICollectionEvents m_selectionEvents = null;

        /// <summary>
        /// Number of inputs currently showing an error: incremented when an error appears where
        /// none was, decremented when one is cleared, so each field counts at most once.
        /// </summary>
        private int m_errorCount = 0;

        /// <summary>
        /// The shape sets handed to the drawing tool; it holds the ruler set while a window with
        /// data is attached.
        /// </summary>
        private ShapeSetCollection m_shapeSets = new ShapeSetCollection();

        private DrawingTool m_drawingTool = new DrawingTool();

        /// <summary>
        /// Top-level controls switched together by ControlsEnabled; filled in the constructor
        /// without the selector, its label and the toolbar panel.
        /// </summary>
        private List<Control> m_controls = new List<Control>();

        /// <summary>
        /// Set by UpdateControlsState when the image axes differ from the resolution axes; while
        /// true, UpdateRulerProperties does nothing.
        /// </summary>
        private bool m_axesMismatch = false;
        /// <summary>
        /// Raised through PropertyRestore while code changes a check box or repopulates the base
        /// combo, so their handlers ignore those changes.
        /// </summary>
        private bool m_skipEvent = false;
        /// <summary>
        /// True only while OnDeleteExecuting removes the current resolution, so a CurrentResolution
        /// change raised meanwhile skips the "modified" prompt.
        /// </summary>
        private bool m_deleting = false;

        private CommandCollection m_commands = new CommandCollection();

        /// <summary>
        /// Created on the first New command and reused afterwards.
        /// </summary>
        private ResolutionCreationDialog m_resolutionCreationDialog = null;

        #endregion

        #region Events

        /// <summary>
        /// Subscribers are held in a WeakMulticastDelegate created on first subscription; removing
        /// a handler before any was added does nothing.
        /// </summary>
        private WeakMulticastDelegate m_propertyChanging = null;
        public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove { if (m_propertyChanging != null) m_propertyChanging.Remove(value); }
        }

        /// <summary>
        /// Same lazy weak storage as PropertyChanging; both are passed to
        /// PropertyChangeEventsHelper.Assign by every public setter.
        /// </summary>
        private WeakMulticastDelegate m_propertyChanged = null;
        public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove { if (m_propertyChanged != null) m_propertyChanged.Remove(value); }
        }

        #endregion

        #region Windows designer generated code

        /// <summary>
        /// Builds the child controls and wires their handlers. The X radio starts checked and the
        /// rulers panel starts expanded. The ruler unit combo gets no handler; it only displays the
        /// chosen axis unit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ResolutionView));
            this.m_labelResolutionName = new global::System.Windows.Forms.Label();
            this.m_comboBoxResolutions = new Jaltevio.System.EnumerableComboBox();
            this.m_checkBoxMultipleResolution = new global::System.Windows.Forms.CheckBox();
            this.m_textBoxFactor = new global::System.Windows.Forms.TextBox();
            this.m_labelTimes = new global::System.Windows.Forms.Label();
            this.m_comboBoxBaseResolution = new Jaltevio.System.EnumerableComboBox();
            this.m_errorProvider = new global::System.Windows.Forms.ErrorProvider(this.components);
            this.m_checkBoxSquarePixel = new global::System.Windows.Forms.CheckBox();
            this.m_tableLayoutPanelAxes = new global::System.Windows.Forms.TableLayoutPanel();
            this.m_toolbarPanel = new global::System.Windows.Forms.Panel();
            this.m_toolbar = new Jaltevio.Measurements.ResolutionView.Toolbar();
            this.m_rulersPanel = new Jaltevio.ExpandablePanel();
            this.m_radioYAxis = new global::System.Windows.Forms.RadioButton();
            this.m_labelRulerColorChooser = new global::System.Windows.Forms.Label();
            this.m_labelRulerAxis = new global::System.Windows.Forms.Label();
            this.m_textBoxRulerSize = new global::System.Windows.Forms.TextBox();
            this.m_radioXAxis = new global::System.Windows.Forms.RadioButton();
            this.m_labelRulerColor = new global::System.Windows.Forms.Label();
            this.m_comboBoxRulerUnit = new global::System.Windows.Forms.ComboBox();
            this.m_labelRulerSize = new global::System.Windows.Forms.Label();
            this.m_checkBoxAttachToConfiguration = new global::System.Windows.Forms.CheckBox();
            this.m_colorDialog = new global::System.Windows.Forms.ColorDialog();
            this.m_panel = new global::System.Windows.Forms.Panel();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.m_toolbarPanel.SuspendLayout();
            this.m_rulersPanel.SuspendLayout();
            this.m_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_labelResolutionName
            // 
            resources.ApplyResources(this.m_labelResolutionName, "m_labelResolutionName");
            this.m_labelResolutionName.Name = "m_labelResolutionName";
            // 
            // m_comboBoxResolutions
            // 
            resources.ApplyResources(this.m_comboBoxResolutions, "m_comboBoxResolutions");
            this.m_comboBoxResolutions.AutoPopulate = false;
            this.m_comboBoxResolutions.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxResolutions.Enumerable = null;
            this.m_comboBoxResolutions.FormattingEnabled = true;
            this.m_comboBoxResolutions.Name = "m_comboBoxResolutions";
            this.m_comboBoxResolutions.SelectedValueChanged += new global::System.EventHandler(this.OnComboBoxResolutionsSelectedValueChanged);
            // 
            // m_checkBoxMultipleResolution
            // 
            resources.ApplyResources(this.m_checkBoxMultipleResolution, "m_checkBoxMultipleResolution");
            this.m_checkBoxMultipleResolution.Name = "m_checkBoxMultipleResolution";
            this.m_checkBoxMultipleResolution.UseVisualStyleBackColor = true;
            this.m_checkBoxMultipleResolution.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxMultipleResolutionCheckedChanged);
            // 
            // m_textBoxFactor
            // 
            resources.ApplyResources(this.m_textBoxFactor, "m_textBoxFactor");
            this.m_textBoxFactor.Name = "m_textBoxFactor";
            this.m_textBoxFactor.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.OnTextBoxFactorKeyPress);
            this.m_textBoxFactor.Validating += new global::System.ComponentModel.CancelEventHandler(this.OnTextBoxFactorValidating);
            this.m_textBoxFactor.Validated += new global::System.EventHandler(this.OnTextBoxFactorValidated);
            // 
            // m_labelTimes
            // 
            resources.ApplyResources(this.m_labelTimes, "m_labelTimes");
            this.m_labelTimes.Name = "m_labelTimes";
            // 
            // m_comboBoxBaseResolution
            // 
            resources.ApplyResources(this.m_comboBoxBaseResolution, "m_comboBoxBaseResolution");
            this.m_comboBoxBaseResolution.AutoPopulate = false;
            this.m_comboBoxBaseResolution.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxBaseResolution.Enumerable = null;
            this.m_comboBoxBaseResolution.FormattingEnabled = true;
            this.m_comboBoxBaseResolution.Name = "m_comboBoxBaseResolution";
            this.m_comboBoxBaseResolution.SelectedValueChanged += new global::System.EventHandler(this.OnComboBoxBaseResolutionSelectedValueChanged);
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.ContainerControl = this;
            // 
            // m_checkBoxSquarePixel
            // 
            resources.ApplyResources(this.m_checkBoxSquarePixel, "m_checkBoxSquarePixel");
            this.m_checkBoxSquarePixel.Name = "m_checkBoxSquarePixel";
            this.m_checkBoxSquarePixel.UseVisualStyleBackColor = true;
            this.m_checkBoxSquarePixel.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxSquarePixelCheckedChanged);
            // 
            // m_tableLayoutPanelAxes
            // 
            resources.ApplyResources(this.m_tableLayoutPanelAxes, "m_tableLayoutPanelAxes");
            this.m_tableLayoutPanelAxes.Name = "m_tableLayoutPanelAxes";
            // 
            // m_toolbarPanel
            // 
            resources.ApplyResources(this.m_toolbarPanel, "m_toolbarPanel");
            this.m_toolbarPanel.Controls.Add(this.m_toolbar);
            this.m_toolbarPanel.Name = "m_toolbarPanel";
            // 
            // m_toolbar
            // 
            resources.ApplyResources(this.m_toolbar, "m_toolbar");
            this.m_toolbar.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolbar.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_toolbar.Name = "m_toolbar";
            this.m_toolbar.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // m_rulersPanel
            // 
            resources.ApplyResources(this.m_rulersPanel, "m_rulersPanel");
            this.m_rulersPanel.Controls.Add(this.m_radioYAxis);
            this.m_rulersPanel.Controls.Add(this.m_labelRulerColorChooser);
            this.m_rulersPanel.Controls.Add(this.m_labelRulerAxis);
            this.m_rulersPanel.Controls.Add(this.m_textBoxRulerSize);
            this.m_rulersPanel.Controls.Add(this.m_radioXAxis);
            this.m_rulersPanel.Controls.Add(this.m_labelRulerColor);
            this.m_rulersPanel.Controls.Add(this.m_comboBoxRulerUnit);
            this.m_rulersPanel.Controls.Add(this.m_labelRulerSize);
            this.m_rulersPanel.Expanded = true;
            this.m_rulersPanel.Name = "m_rulersPanel";
            this.m_rulersPanel.PanelExpanded += new global::System.EventHandler(this.OnRulersPanelExpandedOrShrinked);
            this.m_rulersPanel.PanelShrinked += new global::System.EventHandler(this.OnRulersPanelExpandedOrShrinked);
            // 
            // m_radioYAxis
            // 
            resources.ApplyResources(this.m_radioYAxis, "m_radioYAxis");
            this.m_radioYAxis.Name = "m_radioYAxis";
            this.m_radioYAxis.UseVisualStyleBackColor = true;
            this.m_radioYAxis.CheckedChanged += new global::System.EventHandler(this.OnRadioAxisChanged);
            // 
            // m_labelRulerColorChooser
            // 
            this.m_labelRulerColorChooser.BackColor = global::System.Drawing.Color.Green;
            this.m_labelRulerColorChooser.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.m_labelRulerColorChooser, "m_labelRulerColorChooser");
            this.m_labelRulerColorChooser.Name = "m_labelRulerColorChooser";
            this.m_labelRulerColorChooser.Click += new global::System.EventHandler(this.OnLabelRulerColorChooserClick);
            // 
            // m_labelRulerAxis
            // 
            resources.ApplyResources(this.m_labelRulerAxis, "m_labelRulerAxis");
            this.m_labelRulerAxis.Name = "m_labelRulerAxis";
            // 
            // m_textBoxRulerSize
            // 
            resources.ApplyResources(this.m_textBoxRulerSize, "m_textBoxRulerSize");
            this.m_textBoxRulerSize.Name = "m_textBoxRulerSize";
            this.m_textBoxRulerSize.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.OnTextBoxRulerSizeKeyPress);
            this.m_textBoxRulerSize.Validating += new global::System.ComponentModel.CancelEventHandler(this.OnTextBoxRulerSizeValidating);
            this.m_textBoxRulerSize.Validated += new global::System.EventHandler(this.OnTextBoxRulerSizeValidated);
            // 
            // m_radioXAxis
            // 
            resources.ApplyResources(this.m_radioXAxis, "m_radioXAxis");
            this.m_radioXAxis.Checked = true;
            this.m_radioXAxis.Name = "m_radioXAxis";
            this.m_radioXAxis.TabStop = true;
            this.m_radioXAxis.UseVisualStyleBackColor = true;
            this.m_radioXAxis.CheckedChanged += new global::System.EventHandler(this.OnRadioAxisChanged);
            // 
            // m_labelRulerColor
            // 
            resources.ApplyResources(this.m_labelRulerColor, "m_labelRulerColor");
            this.m_labelRulerColor.Name = "m_labelRulerColor";
            // 
            // m_comboBoxRulerUnit
            // 
            resources.ApplyResources(this.m_comboBoxRulerUnit, "m_comboBoxRulerUnit");
            this.m_comboBoxRulerUnit.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxRulerUnit.FormattingEnabled = true;
            this.m_comboBoxRulerUnit.Name = "m_comboBoxRulerUnit";
            // 
            // m_labelRulerSize
            // 
            resources.ApplyResources(this.m_labelRulerSize, "m_labelRulerSize");
            this.m_labelRulerSize.Name = "m_labelRulerSize";
            // 
            // m_checkBoxAttachToConfiguration
            // 
            resources.ApplyResources(this.m_checkBoxAttachToConfiguration, "m_checkBoxAttachToConfiguration");
            this.m_checkBoxAttachToConfiguration.Name = "m_checkBoxAttachToConfiguration";
            this.m_checkBoxAttachToConfiguration.UseVisualStyleBackColor = true;
            this.m_checkBoxAttachToConfiguration.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxAttachToConfigurationCheckedChanged);
            // 
            // m_colorDialog
            // 
            this.m_colorDialog.AllowFullOpen = false;
            this.m_colorDialog.AnyColor = true;
            // 
            // m_panel
            // 
            resources.ApplyResources(this.m_panel, "m_panel");
            this.m_panel.Controls.Add(this.m_checkBoxMultipleResolution);
            this.m_panel.Controls.Add(this.m_textBoxFactor);
            this.m_panel.Controls.Add(this.m_labelTimes);
            this.m_panel.Controls.Add(this.m_comboBoxBaseResolution);
            this.m_panel.Controls.Add(this.m_checkBoxSquarePixel);
            this.m_panel.Name = "m_panel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_panel);
            this.Controls.Add(this.m_checkBoxAttachToConfiguration);
            this.Controls.Add(this.m_rulersPanel);
            this.Controls.Add(this.m_toolbarPanel);
            this.Controls.Add(this.m_comboBoxResolutions);
            this.Controls.Add(this.m_labelResolutionName);
            this.Controls.Add(this.m_tableLayoutPanelAxes);
            this.Name = "ResolutionView";
            ((global::System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.m_toolbarPanel.ResumeLayout(false);
            this.m_toolbarPanel.PerformLayout();
            this.m_rulersPanel.ResumeLayout(false);
            this.m_rulersPanel.PerformLayout();
            this.m_panel.ResumeLayout(false);
            this.m_panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the designer components container, which owns the error provider, before the
        /// base control disposes its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private UI members

        private Label m_labelResolutionName;
        private EnumerableComboBox m_comboBoxResolutions;
        private CheckBox m_checkBoxMultipleResolution;
        private TextBox m_textBoxFactor;
        private Label m_labelTimes;
        private EnumerableComboBox m_comboBoxBaseResolution;
        private ErrorProvider m_errorProvider;
        private CheckBox m_checkBoxSquarePixel;
        private ColorDialog m_colorDialog;
        private ExpandablePanel m_rulersPanel;
        private Label m_labelRulerColorChooser;
        private Label m_labelRulerColor;
        private global::System.Windows.Forms.ComboBox m_comboBoxRulerUnit;
        private global::System.Windows.Forms.TextBox m_textBoxRulerSize;
        private global::System.Windows.Forms.Label m_labelRulerSize;
        private global::System.Windows.Forms.RadioButton m_radioYAxis;
        private global::System.Windows.Forms.RadioButton m_radioXAxis;
        private TableLayoutPanel m_tableLayoutPanelAxes;
        private Label m_labelRulerAxis;
        private Toolbar m_toolbar;
        private Panel m_toolbarPanel;
        private CheckBox m_checkBoxAttachToConfiguration;
        private Panel m_panel;

        /// <summary>
        /// Container that owns the error provider created in InitializeComponent.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Constructors
        
        /// <summary>
        /// Builds the designer controls and collects the top-level ones into m_controls. It then
        /// sets up the base-resolution list filter, the toolbar commands, the selection hooks and
        /// the drawing tool, and finally draws the empty state.
        /// </summary>
        public ResolutionView()
        {
            InitializeComponent();

            // all controls in designer are enabled by default

            foreach (Control c in this.Controls)
            {
                // m_controls starts with every direct child of the control; entries that must stay
                // usable are taken out next.
                m_controls.Add(c);
            }
            // The name label, resolution selector and toolbar panel are removed so that
            // ControlsEnabled never disables them, leaving the user able to pick or create a
            // resolution.
            m_controls.Remove(m_labelResolutionName);
            m_controls.Remove(m_comboBoxResolutions);
            m_controls.Remove(m_toolbarPanel);
            m_controls.Remove(m_textBoxFactor);
            m_controls.Remove(m_labelTimes);
            m_controls.Remove(m_comboBoxBaseResolution);

            // Do not show selected resolution in its BaseResolution combo box

            m_comboBoxBaseResolution.GetItemString
                = delegate(object item)
                  {
                      // Maps each item to its display text. It returns null for the current
                      // resolution and for items without a name. Because m_currentResolution is
                      // read at display time, SetCurrentResolution resets the base combo's
                      // Enumerable to refresh the list.
                      return (item == m_currentResolution)
                                 ? null
                                 : item.Name() == null
                                       ? null
                                       : item.Name().LocalizedString;
                  };

            // Initialize Toolbar 

            m_toolbar.Add(m_commands);

            // Commands reach this view only through these Executing handlers; the same handlers
            // are also called directly, with null arguments, by the CurrentResolution setter.
            m_commands.New.Executing += OnNewExecuting;
            m_commands.Delete.Executing += OnDeleteExecuting;
            m_commands.Undo.Executing += OnUndoExecuting;
            m_commands.Validate.Executing += OnValidateExecuting;

            // Intercept drawing tool events

            m_selectionEvents = m_drawingTool.Selection as ICollectionEvents;
            // ItemAdded puts any newly selected shape into resize mode. Cleared re-selects the
            // active ruler, so one ruler is always selected for editing.
            m_selectionEvents.ItemAdded += OnSelectionItemAdded;
            m_selectionEvents.Cleared += OnSelectionCleared;

            // Setup initial conditions for drawing tool

            m_drawingTool.UseShadow = false;
            // Allows a 10-unit tolerance when hit-testing shapes; single selection means only one
            // ruler is edited at a time.
            m_drawingTool.HitDistance = 10.0F;
            m_drawingTool.MultipleSelectionEnabled = false;
            m_drawingTool.ShapeSets = m_shapeSets;

            // Initialize display

            UpdateResolutionsDisplay();
            // With no resolution yet this hides the axes table, collapses the rulers panel and
            // disables Delete.
            UpdateCurrentResolutionDisplay();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Read by the field initializer of every new instance; it returns the one static object,
        /// so changes to it affect all later views.
        /// </summary>
        public static DefaultValuesClass DefaultValues
        {
            get
            {
                return m_defaultValues;
            }
        }

        /// <summary>
        /// Hidden from the designer; the host supplies the collection at run time.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IResolutionCollection Resolutions
        {
            get 
            { 
                return m_resolutions; 
            }
            set 
            {
                // A null value is replaced by a new empty collection, so m_resolutions and both
                // combo enumerables are never null after assignment.
                if (value == null) value = new ResolutionCollection();
                
                // The helper receives the setter method by its name string, so SetResolutions must
                // keep that exact name. The change events passed in are raised around the
                // assignment.
                PropertyChangeEventsHelper.Assign(this, "Resolutions", "SetResolutions", value, m_propertyChanging, m_propertyChanged); 
            }
        }

        /// <summary>
        /// Both combo boxes share the same collection. The current resolution is left as it is,
        /// even if it is absent from the new collection.
        /// </summary>
        private void SetResolutions(IResolutionCollection value)
        {
            m_comboBoxResolutions.Enumerable = value;
            m_comboBoxBaseResolution.Enumerable = value;
            m_resolutions = value;
            UpdateResolutionsDisplay();
        }
        

        /// <summary>
        /// Hidden from the designer; set from the resolution combo, the New command, or the host.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IResolution CurrentResolution
        {
            get 
            { 
                return m_currentResolution; 
            }
            set 
            {
                // Assigning the same reference does nothing: no prompt and no events.
                // SetCurrentResolution relies on this when it selects the value in the combo box.
                if (m_currentResolution == value) return;

                // if the current resolution has changed but not validated, ask the user what to do       

                if (      m_currentResolution != null 
                    &&    CurrentResolutionXml != m_currentResolutionXml
                    &&    m_deleting == false)
                {
                    // The prompt appears only when a resolution was selected, its XML differs from
                    // the snapshot, and no deletion is running. Yes makes the edits the new
                    // snapshot; No reloads the snapshot. Both act on the old resolution, so they
                    // must run before the switch.
                    if (MessageBox.Show(string.Format(Library.LocalizedString("ResolutionView.ds.Resolution '{0}' has been modified.\nDo you want to validate the changes ?"), m_currentResolution), Jaltevio.System.Helper.AssemblyProduct, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        OnValidateExecuting(null, null);
                    }
                    else
                    {
                        OnUndoExecuting(null, null);
                    }
                }                              
               
               // Assign calls SetCurrentResolution by name, inside the PropertyChanging and
               // PropertyChanged notifications.
               PropertyChangeEventsHelper.Assign(this, "CurrentResolution", "SetCurrentResolution", value, m_propertyChanging, m_propertyChanged); 
            }
        }

        /// <summary>
        /// The order of steps matters. The field is set first so the combo's change event returns
        /// early. Next the base list is refreshed and the XML snapshot is taken. Then the device
        /// configuration may be attached, and the displays and command states are updated last.
        /// </summary>
        private void SetCurrentResolution(IResolution value)
        {
            // stop listenning on PropertyChanged event for old value

            if (m_currentResolution != null)
            {
                (m_currentResolution as IPropertyChangeEvents).PropertyChanged -= OnCurrentResolutionPropertyChanged;
            }

            // set new value

            m_currentResolution = value;

            // Selecting the value raises SelectedValueChanged, which calls the CurrentResolution
            // setter; it returns at once because the field already holds this value.
            m_comboBoxResolutions.SelectedValue = m_currentResolution;
            // Clearing and resetting Enumerable forces the base combo to rebuild, so the display
            // delegate now hides the new current resolution. m_skipEvent keeps the base-change
            // handler from writing a BaseResolution during the rebuild.
            using (new PropertyRestore(this, "m_skipEvent", true))
            {
                m_comboBoxBaseResolution.Enumerable = null;
                m_comboBoxBaseResolution.Enumerable = m_comboBoxResolutions.Enumerable;
            }

            // start listenning on PropertyChanged event for new value

            if (m_currentResolution != null)
            {
                (m_currentResolution as IPropertyChangeEvents).PropertyChanged += OnCurrentResolutionPropertyChanged;
            }

            // store the xml expression of the new value 

            m_currentResolutionXml = CurrentResolutionXml;

            // update the configuration file

            if (    m_currentResolution != null
                 && DeviceConfiguration != null)
            {
                // Attaches the new resolution automatically only when a device configuration
                // exists (the check box is enabled) and that configuration has no resolution name
                // yet.
                if (m_checkBoxAttachToConfiguration.Enabled && DeviceConfiguration.ResolutionName == null)
                {
                    DeviceConfiguration.ResolutionName = m_currentResolution.Name();                
                }
            }

            // Run before the display update so m_axesMismatch is current when the ruler properties
            // are read. Run again after it, because the display update re-enables controls that
            // the mismatch rule may need to disable.
            UpdateControlsState();
            UpdateCurrentResolutionDisplay();
            UpdateControlsState();
            // The snapshot was just taken, so there is nothing to undo or validate.
            m_commands.Undo.Enabled = m_commands.Validate.Enabled = false;
        }

        /// <summary>
        /// Setting a window attaches the rulers and the drawing tool to it; a window without image
        /// data detaches them.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWindow Window
        {
            get 
            { 
                return m_window; 
            }
            set 
            {
                PropertyChangeEventsHelper.Assign(this, "Window", "SetWindow", value, m_propertyChanging, m_propertyChanged);
            }
        }

        /// <summary>
        /// Rulers and the drawing tool need an IImageView with at least one data item; otherwise
        /// rulers are removed and the tool is detached.
        /// </summary>
        private void SetWindow(IWindow value)
        {
            m_window = value;

            IImageView imageView = m_window as IImageView;

            if (imageView != null && imageView.Data.Count > 0)
            {
                // Get interactive rulers

                ShapeSet rulers = ExtendedPropertiesHelper.Value[m_window, m_rulersPropertyName] as ShapeSet;
                // Rulers are stored on the window as an extended property, so each window keeps
                // its own pair; they are created the first time the window is attached.
                if (rulers == null)
                {
                    rulers = CreateRulers(imageView);
                }
                SetRulers(rulers);

                // Initialize drawing tool

                m_drawingTool.Window = imageView;
                m_drawingTool.ShapeSets = m_shapeSets;
                // Lets the user select and resize the ruler lines on the image.
                m_drawingTool.DrawingMode = DrawingModeEnum.SelectEditAndInsert;

                // Update rulers panel

                m_rulersPanel.Expanded = m_currentResolution != null;
            }
            else
            {
                // Get interactive rulers

                SetRulers(null);

                // Initialize drawing tool

                m_drawingTool.Window = null;

                // Update rulers panel

                m_rulersPanel.Expanded = false;
            }

            // Refreshes the axis radios and the unit list, and shows or hides the rulers to match
            // the new window.
            UpdateInteractiveRulers();
            UpdateControlsState();
        }

        
        

        /// <summary>
        /// Routed through PropertyChangeEventsHelper to SetRulerColor, which updates the chooser
        /// label and the ruler set.
        /// </summary>
        public Color RulerColor
        {
            get
            {
                return m_rulerColor;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, "RulerColor", "SetRulerColor", value, m_propertyChanging, m_propertyChanged);
            }
        }

        

        /// <summary>
        /// Exposes the typed command set so a host can reach New, Delete, Undo and Validate
        /// directly.
        /// </summary>
        public Jaltevio.Measurements.ResolutionView.CommandCollection Commands
        {
            get
            {
                return m_commands;
            }
        }

        /// <summary>
        /// Explicit interface form returning the same collection, for hosts that only know
        /// ICommandContainer.
        /// </summary>
        ICommandCollection ICommandContainer.Commands
        {
            get
            {
                return m_commands;
            }
        }

        #endregion

        #region Private properties

        /// <summary>
        /// True when any other resolution in the collection reports IsMultipleOf the current one.
        /// Deleting the current resolution is then disallowed.
        /// </summary>
        private bool IsBaseResolution
        {
            get 
            {
                foreach(IResolution res in m_resolutions)
                {
                    if (res == m_currentResolution) 
                        continue;
                    else if (res.IsMultipleOf(m_currentResolution)) 
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Null unless the window has data and its first item is an IDevice. Otherwise it reads the
        /// device's current-configuration extended property, which is also null if that property is
        /// missing or not a DeviceConfiguration.
        /// </summary>
        private DeviceConfiguration DeviceConfiguration
        {
            get
            {
                if (m_window == null) return null;
                if (m_window.Data.Count == 0) return null;
                if (m_window.Data[0] as IDevice == null) return null;

                // The lookup is repeated on every read, so a later change of the device's
                // configuration is seen without caching.
                return ExtendedPropertiesHelper.Value[m_window.Data[0], m_currentConfigurationPropertyName] as DeviceConfiguration;
            }
        }

        #endregion
        
        #region Protected methods

        /// <summary>
        /// Keeps the attach check box 15 pixels below the rulers panel, which moves when the axes
        /// table changes size or is hidden.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            // update label that says whether the resolution is to be attached to a configuration

            base.OnLayout(e);
            m_checkBoxAttachToConfiguration.Top = m_rulersPanel.Bottom + 15;
        }

        #endregion

        #region Private methods (Update UI)

        /// <summary>
        ///  Update area defined in Axis panels according to data type
        /// </summary>

        private void UpdateSquarePixelDisplay()
        {
            // Requires a current resolution. When square pixels are on and the resolution is not a
            // multiple, the Y and Z rows are disabled and copy the X row's value and unit.
            if ((m_currentResolution.Axes & AxisEnum.Y) == AxisEnum.Y)
            {
                if (m_checkBoxMultipleResolution.Checked == false)
                {
                    AxisView AxisYView = GetAxisView(AxisEnum.Y);
                    AxisView AxisXView = GetAxisView(AxisEnum.X);

                    AxisYView.Enabled = !m_checkBoxSquarePixel.Checked;
                    if (m_checkBoxSquarePixel.Checked)
                    {
                        AxisYView.Value = AxisXView.Value;
                        AxisYView.Unit = AxisXView.Unit;
                    }

                    // Measuring along Y only makes sense when the Y unit is not "pixel". If Y was
                    // selected and becomes unavailable, the ruler falls back to X.
                    m_radioYAxis.Enabled = AxisYView != null && AxisYView.Unit != null && AxisYView.Unit.Name.Value != "pixel";
                    if (m_radioYAxis.Checked && !m_radioYAxis.Enabled)
                    {
                        m_radioXAxis.Checked = true;
                    }
                }
            }

            if ((m_currentResolution.Axes & AxisEnum.Z) == AxisEnum.Z)
            {
                if (m_checkBoxMultipleResolution.Checked == false)
                {
                    AxisView AxisZView = GetAxisView(AxisEnum.Z);
                    AxisView AxisXView = GetAxisView(AxisEnum.X);

                    AxisZView.Enabled = !m_checkBoxSquarePixel.Checked;
                    if (m_checkBoxSquarePixel.Checked)
                    {
                        AxisZView.Value = AxisXView.Value;
                        AxisZView.Unit = AxisXView.Unit;
                    }
                }
            }

            // Square pixels need at least two rows in the axes table and are unavailable in
            // multiple mode.
            m_checkBoxSquarePixel.Enabled = !m_checkBoxMultipleResolution.Checked && m_tableLayoutPanelAxes.Controls.Count > 1;
        }

        /// <summary>
        /// Derives the square-pixel box from the rows: checked only when the resolution has both X
        /// and Y and their values and units are equal (units compared with ==). For example, X 0.05
        /// mm and Y 0.05 mm gives checked.
        /// </summary>
        private void UpdateSquarePixelStatus()
        {
            if ((m_currentResolution.Axes & AxisEnum.X) == AxisEnum.X && (m_currentResolution.Axes & AxisEnum.Y) == AxisEnum.Y)
            {
                AxisView AxisXView = GetAxisView(AxisEnum.X);
                AxisView AxisYView = GetAxisView(AxisEnum.Y);

                if (AxisXView.Value == AxisYView.Value && AxisXView.Unit == AxisYView.Unit)
                {
                    // Changing Checked raises CheckedChanged, which already calls
                    // UpdateSquarePixelDisplay.
                    m_checkBoxSquarePixel.Checked = true;
                }
                else
                {
                    m_checkBoxSquarePixel.Checked = false;
                }
            }
            else
            {
                m_checkBoxSquarePixel.Checked = false;
            }

            // Called explicitly because no CheckedChanged event fires when the box state did not
            // change.
            UpdateSquarePixelDisplay();
        }

        /// <summary>
        ///   Update display of current resolutions
        /// </summary>

        private void UpdateCurrentResolutionDisplay()
        {
            // The axis rows are rebuilt from scratch on every call, so any edit that reaches here
            // shows fresh AxisView instances.
            m_tableLayoutPanelAxes.Controls.Clear();

            if (m_currentResolution != null)
            {
                // Fill panels according to resolution

                AddAxisIfNeeded(m_currentResolution, AxisEnum.X);
                AddAxisIfNeeded(m_currentResolution, AxisEnum.Y);
                AddAxisIfNeeded(m_currentResolution, AxisEnum.Z);
                AddAxisIfNeeded(m_currentResolution, AxisEnum.T);

                // Update rulers

                m_rulersPanel.Expand(m_window != null);

                // Is this resolution the base of another one ?

                m_checkBoxMultipleResolution.Enabled = m_resolutions.Count > 1;
                if (m_currentResolution.BaseResolution == null)
                {
                    //  m_currentResolution is a base resolution

                    m_checkBoxMultipleResolution.CheckState = CheckState.Unchecked;
                    // Setting the check state can raise CheckedChanged, whose handler sets
                    // BaseResolution to null here, which the resolution already has.
                    m_textBoxFactor.Text = "1";
                    UpdateMultipleDisplay(false);
                    UpdatePropertiesDisplay(true);
                }
                else
                {
                    //  m_currentResolution is a multiple resolution

                    m_comboBoxBaseResolution.SelectedValue = m_currentResolution.BaseResolution;
                    m_textBoxFactor.Text = m_currentResolution.MultiplierFactor.ToString();
                    m_checkBoxMultipleResolution.CheckState = CheckState.Checked;
                    UpdateMultipleDisplay(true);
                    UpdatePropertiesDisplay(false);
                }

                // Updates the square-pixel box from the newly built rows.
                UpdateSquarePixelStatus();


                // Activate delete command

                m_commands.Delete.Enabled = true;

                // Hide empty space

                this.SuspendLayout();
                m_tableLayoutPanelAxes.Visible = true;
                // Places the rulers panel 6 pixels under the resized axes table; layout is
                // suspended so the move and the visibility change apply together.
                m_rulersPanel.Location = new Point(3, m_tableLayoutPanelAxes.Top + m_tableLayoutPanelAxes.Height + 6);
                this.ResumeLayout(true);
            }
            else
            {
                // Update rulers

                m_rulersPanel.Expand(false);

                // Is this resolution the base of another one ?

                m_checkBoxMultipleResolution.Enabled = false;
                UpdateMultipleDisplay(false);
                UpdatePropertiesDisplay(false);

                // Deactivate delete command

                m_commands.Delete.Enabled = false;

                // Hide empty space

                this.SuspendLayout();
                m_tableLayoutPanelAxes.Visible = false;
                // With no resolution the table is hidden and the rulers panel moves up to where
                // the table's top was.
                m_rulersPanel.Location = new Point(3, m_tableLayoutPanelAxes.Top + 6);
                this.ResumeLayout(true);
            }
            // Overrides both earlier Delete settings: enabled only when a resolution is shown and
            // no other resolution is based on it.
            m_commands.Delete.Enabled = m_currentResolution != null && !IsBaseResolution;
        }

        /// <summary>
        ///  Activate controls related to multiple resolution
        /// </summary>

        private void UpdateMultipleDisplay(bool enabled)
        {
            // The factor box needs multiple mode and a base already assigned; the "times" label
            // follows it, while the base combo follows the flag alone.
            m_textBoxFactor.Enabled = enabled && m_currentResolution != null && m_currentResolution.BaseResolution != null;
            m_labelTimes.Enabled = m_textBoxFactor.Enabled;
            m_comboBoxBaseResolution.Enabled = enabled;
        }

        /// <summary>
        ///  Compute ruler size in (pixels)
        /// </summary>
        /// <returns>
        ///   Ruler size (pixels)
        /// </returns>

        private double GetRulerSize()
        {
            // Returns the active ruler's length along its axis, in the line's own coordinates, or
            // 0 when no shape sets are installed or the window size is empty. Example: X ruler
            // with X1 = 100 and X2 = 40 gives 60.
            if (m_drawingTool.ShapeSets.Count > 0 && m_window.Size.IsEmpty == false)
            {
                LineF RulerLine = m_radioXAxis.Checked ? m_xRuler : m_yRuler;

                if (m_radioXAxis.Checked)
                {
                    return global::System.Math.Max(RulerLine.X1, RulerLine.X2) - global::System.Math.Min(RulerLine.X1, RulerLine.X2);
                }
                else
                {
                    return global::System.Math.Max(RulerLine.Y1, RulerLine.Y2) - global::System.Math.Min(RulerLine.Y1, RulerLine.Y2);
                }
            }
            return 0.0;
        }

        /// <summary>
        /// Shows the active ruler and its length in the chosen axis unit. It is skipped during an
        /// axes mismatch, and it only acts on resolutions whose axes lie within X, Y and B.
        /// </summary>
        private void UpdateRulerProperties()
        {
            // While the resolution's axes do not match the image, the rulers are left untouched.
            if (m_axesMismatch) return;

            if (m_currentResolution == null)
            {
                // Without a resolution both rulers are hidden and the length box is emptied.
                if (m_xRuler != null) GraphicProperties<IStandardProperties>(m_xRuler).Visible = false;
                if (m_yRuler != null) GraphicProperties<IStandardProperties>(m_yRuler).Visible = false;
                m_textBoxRulerSize.Text = "";
            }
            else
            {
                // Any axis beyond X, Y and B, such as Z or T, stops the update and leaves the
                // rulers as they were.
                if ((m_currentResolution.Axes & ~(AxisEnum.XY | AxisEnum.B)) != 0) return;

                AxisView RulerAxisView = GetAxisView(m_radioXAxis.Checked ? AxisEnum.X : AxisEnum.Y);

                // The unit combo has no handler; its text just mirrors the unit of the axis being
                // measured.
                m_comboBoxRulerUnit.Text = RulerAxisView.Unit.Name.LocalizedString;

                // Rulers are usable only with a window attached and outside multiple mode, where
                // axis values come from the base.
                m_rulersPanel.Enabled = m_window != null && !m_checkBoxMultipleResolution.Checked;
                if (m_rulersPanel.Enabled)
                {
                    m_textBoxRulerSize.Enabled = true;
                }

                AxisView AxisYView = GetAxisView(AxisEnum.Y);
                m_radioYAxis.Enabled = AxisYView != null && AxisYView.Unit != null && AxisYView.Unit.Name.Value != "pixel";
                if (m_radioYAxis.Checked && !m_radioYAxis.Enabled)
                {
                    m_radioXAxis.Checked = true;

                    RulerAxisView = GetAxisView(m_radioXAxis.Checked ? AxisEnum.X : AxisEnum.Y);
                }

                // Detached while clearing, because OnSelectionCleared would at once re-add a ruler
                // and defeat the clear; it is reattached at the end.
                m_selectionEvents.Cleared -= OnSelectionCleared;
                m_drawingTool.Selection.Clear();

                // Rulers are shown only when installed, when the panel is expanded and enabled,
                // and when the measured unit is not "pixel".
                if (m_rulers != null && m_rulersPanel.Expanded && m_rulersPanel.Enabled && RulerAxisView.Unit.Name.Value != "pixel")
                {
                    if (m_xRuler != null) GraphicProperties<IStandardProperties>(m_xRuler).Visible = m_radioXAxis.Checked;
                    if (m_yRuler != null) GraphicProperties<IStandardProperties>(m_yRuler).Visible = m_radioYAxis.Checked;
                    if (m_radioXAxis.Checked)
                    {
                        m_drawingTool.Selection.Add(m_xRuler);
                    }
                    else
                    {
                        m_drawingTool.Selection.Add(m_yRuler);
                    }
                    // The length equals the per-unit axis value times the ruler span. Example:
                    // 0.05 mm per unit times a 200-unit ruler shows 10.
                    m_textBoxRulerSize.Text = (RulerAxisView.Value * GetRulerSize()).ToString();
                }
                else
                {
                    if (m_xRuler != null) GraphicProperties<IStandardProperties>(m_xRuler).Visible = false;
                    if (m_yRuler != null) GraphicProperties<IStandardProperties>(m_yRuler).Visible = false;
                    m_textBoxRulerSize.Text = "";
                }

                m_selectionEvents.Cleared += OnSelectionCleared;
            }
        }
        
        /// <summary>
        ///   Update controls for interactive rulers display
        /// </summary>

        private void UpdateInteractiveRulers()
        {

            // Disable radio button if axis is not enabled

            m_radioXAxis.Enabled = m_currentResolution != null && (m_currentResolution.Axes & AxisEnum.X) == AxisEnum.X;
            // Each radio is enabled only when the resolution defines its axis;
            // UpdateRulerProperties may then disable Y again for a pixel unit.
            m_radioYAxis.Enabled = m_currentResolution != null && (m_currentResolution.Axes & AxisEnum.Y) == AxisEnum.Y;

            // Add units to combo box

            m_comboBoxRulerUnit.Items.Clear();
            // The unit list is rebuilt from Globals.Units on each call, so it always reflects the
            // global set.
            foreach (IUnit unit in Globals.Units)
            {
                m_comboBoxRulerUnit.Items.Add(unit.Name.LocalizedString);
            }

            // Update values displayed for the rulers

            if (m_currentResolution != null) UpdateRulerProperties();
        }

        /// <summary>
        /// Enables or disables every axis row and the square-pixel box together; the rulers panel
        /// also requires a window.
        /// </summary>
        private void UpdatePropertiesDisplay(bool enabled)
        {
            // Activate controls with enabled parameter

            foreach (Control control in m_tableLayoutPanelAxes.Controls)
            {
                control.Enabled = enabled;
            }

            m_checkBoxSquarePixel.Enabled = enabled;
            m_rulersPanel.Enabled = m_window != null && enabled;

            if (m_currentResolution != null)
            {
                // Re-syncs the radios, unit list and ruler display with the new enabled state.
                UpdateInteractiveRulers();
            }
        }

        /// <summary>
        /// Enabling depends only on whether the combo holds items. With none, the combo is disabled
        /// and emptied, and the rulers panel is disabled.
        /// </summary>
        private void UpdateResolutionsDisplay()
        {
            // Add resolutions to the combo box

            if (m_comboBoxResolutions.Items.Count > 0)
            {
                m_comboBoxResolutions.Enabled = true;
            }
            else
            {
                m_comboBoxResolutions.Enabled = false;
                m_comboBoxResolutions.Text = "";
                m_rulersPanel.Enabled = false;
            }
        }

        /// <summary>
        ///   Gets the "AxisView" panel that corresponds to the given axis
        /// </summary>
        /// <param name="axis">
        ///   axis
        /// </param>
        /// <returns></returns>

        private AxisView GetAxisView(AxisEnum axis)
        {
            // Returns null when the axis has no row. Several callers dereference the result
            // directly and rely on the resolution defining that axis.
            foreach (Control control in m_tableLayoutPanelAxes.Controls)
            {
                // The table holds the AxisViews and, under Mono, the error provider's icon window
                // beside each one, which is skipped.
                if ((control as AxisView)?.Axis == axis)
                {
                    return control as AxisView;
                }
            }
            return null;
        }

        #endregion

        #region Private methods (Command events handlers)

        #region NEW

        /// <summary>
        /// Shows the creation dialog with the collection and current resolution. On OK the last
        /// item of the collection is selected, through the setter, so unsaved edits to the previous
        /// one are prompted for.
        /// </summary>
        private void OnNewExecuting(object sender, IExecutionEventArgs e)
        {
            // Display define resolution dialog.

            if (m_resolutionCreationDialog == null)
            {
                // Centered on this control the first time; later openings use the manual position
                // set below.
                m_resolutionCreationDialog = new ResolutionCreationDialog();
                m_resolutionCreationDialog.StartPosition = FormStartPosition.CenterParent;
            }

            m_resolutionCreationDialog.Resolutions = m_resolutions;
            m_resolutionCreationDialog.CurrentResolution = m_currentResolution;
            if(m_resolutionCreationDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Assumes the dialog appended the new resolution at the end of the collection.
                this.CurrentResolution = m_resolutions[m_resolutions.Count - 1];
                UpdateResolutionsDisplay();
            }

            // From now on the dialog reopens at its own saved location rather than being
            // re-centered.
            m_resolutionCreationDialog.StartPosition = FormStartPosition.Manual;
        }

        #endregion
        #region DELETE

        /// <summary>
        /// Removes the current resolution after a Yes answer; No and Cancel both leave it. If the
        /// device configuration was attached to it, the attachment is cleared first.
        /// </summary>
        private void OnDeleteExecuting(object sender, IExecutionEventArgs e)
        {
            if (m_currentResolution == null) return;
            // The question uses YesNoCancel, but only Yes goes on to delete.
            if (MessageBox.Show(Library.LocalizedString("ResolutionView.Do you want to delete the current resolution ?"), Jaltevio.System.Helper.AssemblyProduct, MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                using (new PropertyRestore(this, "m_deleting", true))
                {
                    // Names are compared with == against the configuration's stored name, so the
                    // attachment is dropped only when it points at this resolution.
                    if (DeviceConfiguration != null && DeviceConfiguration.ResolutionName == m_currentResolution.Name())
                    {
                        DeviceConfiguration.ResolutionName = null;
                    }
                    // m_deleting is set during removal, so a selection change caused by it goes
                    // through the setter without the "modified" prompt.
                    m_resolutions.Remove(m_currentResolution);
                }    
                UpdateResolutionsDisplay();
            }
        }

        #endregion
        #region UNDO

        /// <summary>
        /// Restores the current resolution from the snapshot. It skips to the wrapping element
        /// written by CurrentResolutionXml, lets the resolution read its content, then consumes the
        /// end tag. It relies on a non-empty snapshot, which exists whenever a resolution is
        /// selected.
        /// </summary>
        private void OnUndoExecuting(object sender, IExecutionEventArgs e)
        {            
            using (XmlReader xmlReader = XmlReader.Create(new StringReader(m_currentResolutionXml)))
            {
                xmlReader.MoveToContent();
                xmlReader.ReadStartElement();
                (m_currentResolution as ISerializable).ReadXml(xmlReader);
                xmlReader.ReadEndElement();
            }

            // Same before/after UpdateControlsState sequence as in SetCurrentResolution, so the
            // rebuilt rows get the mismatch rule applied.
            UpdateControlsState();
            UpdateCurrentResolutionDisplay();
            UpdateControlsState();

            // After a successful reload the XML matches the snapshot again, so both commands
            // normally turn off.
            m_commands.Undo.Enabled = CurrentResolutionXml != m_currentResolutionXml;
            m_commands.Validate.Enabled = m_commands.Undo.Enabled;
        }
        #endregion
        #region VALIDATE

        /// <summary>
        /// Makes the current state the new snapshot, which Undo will return to.
        /// </summary>
        private void OnValidateExecuting(object sender, IExecutionEventArgs e)
        {
            m_currentResolutionXml = CurrentResolutionXml;

            // Recomputed the same way as elsewhere, so both commands go off once the fresh XML
            // equals the snapshot.
            m_commands.Undo.Enabled = CurrentResolutionXml != m_currentResolutionXml;
            m_commands.Validate.Enabled = m_commands.Undo.Enabled;
        }


        #endregion

        #endregion
        #region Private methods (Event handlers)

        /// <summary>
        ///   Select current resolution
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnComboBoxResolutionsSelectedValueChanged(object sender, EventArgs e)
        {
            // A non-resolution or empty selection becomes null, which clears the current
            // resolution through the setter.
            CurrentResolution = m_comboBoxResolutions.SelectedValue as IResolution; 
        }

        /// <summary>
        ///   Current resolution changed, update undo/validate commands
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnCurrentResolutionPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Each property change re-serializes the resolution. Editing a value and then setting
            // it back makes the strings equal again, which disables Undo and Validate.
            m_commands.Undo.Enabled = CurrentResolutionXml != m_currentResolutionXml;
            m_commands.Validate.Enabled = m_commands.Undo.Enabled;

            // A base change alters which rows are editable and the multiple controls, so the whole
            // display is rebuilt.
            if (e.PropertyName == "BaseResolution")
            {
                UpdateCurrentResolutionDisplay();
            }
        }

        /// <summary>
        /// Handles user clicks that attach the device configuration to the current resolution or
        /// detach it.
        /// </summary>
        private void OnCheckBoxAttachToConfigurationCheckedChanged(object sender, EventArgs e)
        {
            // Ignores the programmatic Checked changes made by UpdateControlsState and by the
            // revert below.
            if (m_skipEvent) return;

            // the user clicked the check box

            if (m_checkBoxAttachToConfiguration.Checked && DeviceConfiguration.ResolutionName != null)
            {
                // the configuration is already attached to a resolution, ask the user what to do

                if (MessageBox.Show(string.Format(Library.LocalizedString("ResolutionView.ds.The camera configuration is currently attached to resolution '{0}'.\nDo you want to attach it to this resolution instead ?"), DeviceConfiguration.ResolutionName), Jaltevio.System.Helper.AssemblyProduct, MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                {
                    using (new PropertyRestore(this, "m_skipEvent", true))
                    {
                        // Reverted under m_skipEvent so this handler does not run again for its
                        // own change.
                        m_checkBoxAttachToConfiguration.Checked = false;
                    }
                    return;
                }
            }

            // attach the configuration to the current resolution or not

            DeviceConfiguration.ResolutionName = m_checkBoxAttachToConfiguration.Checked ? CurrentResolution.Name() : null;
        }

        private void OnRulersPanelExpandedOrShrinked(object sender, EventArgs e)
        {
            // Expanding shows the rulers again and collapsing hides them, by recomputing their
            // state.
            UpdateRulerProperties();
        }

        /// <summary>
        /// Checking makes the resolution a multiple of the base selected in the combo, which may be
        /// null if nothing is selected; unchecking makes it a base again. The enabled controls
        /// follow.
        /// </summary>
        private void OnCheckBoxMultipleResolutionCheckedChanged(object sender, EventArgs e)
        {
            // Activate controls needed to multiple resolution management

            if (m_checkBoxMultipleResolution.Checked)
            {
                // Writing BaseResolution raises the resolution's PropertyChanged, and
                // OnCurrentResolutionPropertyChanged then rebuilds the display.
                m_currentResolution.BaseResolution = m_comboBoxBaseResolution.SelectedValue as IResolution;

                UpdateMultipleDisplay(true);
                UpdatePropertiesDisplay(false);
            }
            else
            {
                m_currentResolution.BaseResolution = null;

                UpdateMultipleDisplay(false);
                UpdatePropertiesDisplay(true);
            }

            // Update square pixel check box

            UpdateSquarePixelStatus();
        }

        /// <summary>
        ///   Manage keyboard actions on multiple factor text box (ESCAPE)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnTextBoxFactorKeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape restores the text from before the last edit. ClearUndo follows because a
            // second TextBox.Undo would redo it. Enter only runs the check; the factor is stored
            // by the Validated handler when focus leaves.
            switch (e.KeyChar)
            {
                case (char)27:  // ESCAPE
                    m_textBoxFactor.Undo();
                    m_textBoxFactor.ClearUndo();
                    e.Handled = true;
                    break;

                case '\r':  // ENTER
                    OnTextBoxFactorValidating(this, new CancelEventArgs());
                    e.Handled = true;
                    break;

            }
        }

        /// <summary>
        ///   Validate multiple factor, check for a number > 0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnTextBoxFactorValidating(object sender, CancelEventArgs e)
        {
            // Checks the text as a number above 0 (culture-dependent parsing). Example: "0" gives
            // "positive value expected", "abc" gives "numeric value expected". e.Cancel is never
            // set, so focus can leave with an error shown.
            try
            {
                double Factor = double.Parse(m_textBoxFactor.Text);
                if (Factor > 0.0)
                {
                    // The count drops only when an error was showing, keeping one count per field.
                    if (string.IsNullOrEmpty(m_errorProvider.GetError(m_textBoxFactor)) == false)
                    {
                        m_errorProvider.SetError(m_textBoxFactor, "");
                        m_errorCount -= 1;
                    }
                }
                else
                {
                    // The count rises only when no error was showing, so repeated failures on the
                    // same field count once.
                    if (string.IsNullOrEmpty(m_errorProvider.GetError(m_textBoxFactor)))
                        m_errorCount += 1;
                    m_errorProvider.SetError(m_textBoxFactor, Library.LocalizedString("AxisView.Positive value expected"));
                }
            }
            catch (global::System.Exception)
            {
                if (string.IsNullOrEmpty(m_errorProvider.GetError(m_textBoxFactor)))
                    m_errorCount += 1;
                m_errorProvider.SetError(m_textBoxFactor, Library.LocalizedString("AxisView.Numeric value expected"));
            }
        }

        /// <summary>
        /// Stores the factor only when validation left no error, then rebuilds the display so the
        /// rows reflect it.
        /// </summary>
        private void OnTextBoxFactorValidated(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(m_errorProvider.GetError(m_textBoxFactor)))
            {
                m_currentResolution.MultiplierFactor = double.Parse(m_textBoxFactor.Text);
                UpdateCurrentResolutionDisplay();
            }
        }

        /// <summary>
        ///   Manage change in base resolution selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnComboBoxBaseResolutionSelectedValueChanged(object sender, EventArgs e)
        {
            // Ignored during the base combo rebuild in SetCurrentResolution and when multiple mode
            // is off.
            if (m_skipEvent) return;

            if (m_checkBoxMultipleResolution.Checked == false) return;

            // In multiple mode a new selection immediately becomes the resolution's base.
            m_currentResolution.BaseResolution = m_comboBoxBaseResolution.SelectedValue as IResolution;

            // Re-evaluates the factor box, which needs a non-null base to be enabled.
            UpdateMultipleDisplay(m_checkBoxMultipleResolution.Checked);
        }

        private void OnCheckBoxSquarePixelCheckedChanged(object sender, EventArgs e)
        {
            // Disables or re-enables the Y and Z rows, copying X's value and unit when checked.
            UpdateSquarePixelDisplay();
        }

        /// <summary>
        ///   Axis changed, refresh ruler display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnRadioAxisChanged(object sender, EventArgs e)
        {
            // Both radios share this handler, so a switch runs it for the one unchecked and the
            // one checked.
            UpdateRulerProperties();
        }

        /// <summary>
        ///   Manage keyboard actions on Ruler length text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnTextBoxRulerSizeKeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape works as in the factor box. Enter runs both validation steps, so a typed
            // length is applied at once without leaving the box.
            switch (e.KeyChar)
            {
                case (char)27:  // ESCAPE
                    m_textBoxRulerSize.Undo();
                    m_textBoxRulerSize.ClearUndo();
                    e.Handled = true;
                    break;

                case '\r':  // ENTER
                    OnTextBoxRulerSizeValidating(this, new CancelEventArgs());
                    OnTextBoxRulerSizeValidated(this, new CancelEventArgs());
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        ///  validate size, check for a number > 0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnTextBoxRulerSizeValidating(object sender, CancelEventArgs e)
        {
            // Same number-above-zero check and error counting as the factor box, applied to the
            // ruler length.
            try
            {
                double RulerSize = double.Parse(m_textBoxRulerSize.Text);
                if (RulerSize > 0.0)
                {
                    if (string.IsNullOrEmpty(m_errorProvider.GetError(m_textBoxRulerSize)) == false)
                    {
                        m_errorProvider.SetError(m_textBoxRulerSize, "");
                        m_errorCount -= 1;
                    }
                }
                else
                {
                    // GetError returns an empty string when the field has no error, so == ""
                    // detects the no-error state here.
                    if (m_errorProvider.GetError(m_textBoxRulerSize) == "")
                        m_errorCount += 1;
                    m_errorProvider.SetError(m_textBoxRulerSize, Library.LocalizedString("AxisView.Positive value expected"));
                }
            }
            catch (global::System.Exception)
            {
                if (m_errorProvider.GetError(m_textBoxRulerSize) == "")
                    m_errorCount += 1;
                m_errorProvider.SetError(m_textBoxRulerSize, Library.LocalizedString("AxisView.Numeric value expected"));
            }

        }

        /// <summary>
        ///   Update resolution according to ruler size
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnTextBoxRulerSizeValidated(object sender, EventArgs e)
        {
            // New per-unit value = typed real length / ruler span. Example: 10 typed over a
            // 200-unit ruler gives 0.05. Nothing changes when the span is 0.
            if (string.IsNullOrEmpty(m_errorProvider.GetError(m_textBoxRulerSize)))
            {
                double RulerSize = GetRulerSize();

                if (RulerSize > 0.0)
                {
                    // Setting the row's Value raises its "Value" change, which stores the
                    // reciprocal in a base resolution and refreshes the length text.
                    GetAxisView(m_radioXAxis.Checked ? AxisEnum.X : AxisEnum.Y).Value = Convert.ToDouble(m_textBoxRulerSize.Text) / RulerSize;
                }
            }
        }

        /// <summary>
        ///   Manage property changed events issued from associated axis
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnAxisViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Only AxisView rows created by AddAxisIfNeeded subscribe, so the cast holds.
            AxisView aView = (AxisView)sender;

            switch (e.PropertyName)
            {
                // The count drops when the row's error clears and rises only when an error appears
                // after an empty previous one.
                case "Error":
                    if (string.IsNullOrEmpty(aView.Error))
                    {
                        m_errorCount -= 1;
                    }
                    else if (string.IsNullOrEmpty(e.PreviousValue as string))
                    {
                        m_errorCount += 1;
                    }
                    break;

                case "Value":
                    // The length text follows the new value only for the axis the ruler is
                    // measuring.
                    if (m_rulersPanel.Expanded)
                    {
                        // all the rulers are displayed in pixels

                        double RulerSize = aView.Value * GetRulerSize();   // mm

                        if (    aView.Axis == AxisEnum.X && m_radioXAxis.Checked
                             || aView.Axis == AxisEnum.Y && m_radioYAxis.Checked)
                        {
                            m_textBoxRulerSize.Text = RulerSize.ToString();  // mm
                        }
                    }
                    // With square pixels, a change on X is copied to Y, and a change on any other
                    // axis is copied to X.
                    if (m_checkBoxSquarePixel.Checked)
                    {
                        if (aView.Axis == AxisEnum.X)
                        {
                            GetAxisView(AxisEnum.Y).Value = aView.Value;
                        }
                        else
                        {
                            GetAxisView(AxisEnum.X).Value = aView.Value;
                        }
                    }

                    // Only a base resolution stores its own values. The row shows a per-unit size
                    // and the resolution stores its reciprocal: a row value of 0.05 writes 20.
                    if (m_currentResolution.BaseResolution == null)
                    {
                        m_currentResolution.Value[aView.Axis] = 1.0 / GetAxisView(aView.Axis).Value;
                    }
                    break;

                // A unit change re-checks whether the rulers are usable, syncs the unit combo, and
                // may turn off the Y radio when Y becomes "pixel".
                case "Unit":
                    if (m_rulersPanel.Expanded)
                    {
                        m_rulersPanel.Enabled = m_window != null && !m_checkBoxMultipleResolution.Checked;
                        if (m_rulersPanel.Enabled)
                        {
                            m_textBoxRulerSize.Enabled = true;
                        }

                        if (    aView.Axis == AxisEnum.X && m_radioXAxis.Checked
                             || aView.Axis == AxisEnum.Y && m_radioYAxis.Checked)
                        {
                            m_comboBoxRulerUnit.Text = aView.Unit.Name.LocalizedString;
                            // Re-run because a "pixel" unit hides the rulers and any other unit
                            // shows them.
                            UpdateRulerProperties();
                        }

                        AxisView AxisYView = GetAxisView(AxisEnum.Y);
                        m_radioYAxis.Enabled = AxisYView != null && AxisYView.Unit != null && AxisYView.Unit.Name.Value != "pixel";
                        if (m_radioYAxis.Checked && !m_radioYAxis.Enabled)
                        {
                            m_radioXAxis.Checked = true;
                        }
                    }

                    // With square pixels, a unit chosen on X is copied to Y and, when present, to
                    // Z.
                    if (aView.Axis == AxisEnum.X && m_checkBoxSquarePixel.Checked)
                    {
                        GetAxisView(AxisEnum.Y).Unit = aView.Unit;
                        if ((m_currentResolution.Axes & AxisEnum.Z) == AxisEnum.Z)
                        {
                            GetAxisView(AxisEnum.Z).Unit = aView.Unit;
                        }
                    }

                    if (m_currentResolution.BaseResolution == null)
                    {
                        // As with values, only a base resolution stores the unit; a multiple keeps
                        // the one it derives from its base.
                        m_currentResolution.Unit[aView.Axis] = GetAxisView(aView.Axis).Unit;
                    }
                    break;

            }

        }

        

        /// <summary>
        /// Ruler color chooser was clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnLabelRulerColorChooserClick(object sender, EventArgs e)
        {
            // The dialog opens on the colour currently shown. OK goes through RulerColor, so
            // property events fire and SetRulerColor repaints the label and rulers.
            m_colorDialog.Color = m_labelRulerColorChooser.BackColor;

            DialogResult result = m_colorDialog.ShowDialog(this);
            if(result == DialogResult.OK)
            {
                RulerColor = m_colorDialog.Color;
            }
        }

        /// <summary>
        ///   Selection was cleared
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnSelectionCleared(object sender, ICollectionEventArgs e)
        {
            // Puts the active ruler back into the selection whenever it is emptied, so the user
            // cannot deselect it by clicking elsewhere.
            m_drawingTool.Selection.Add(m_radioXAxis.Checked ? m_xRuler : m_yRuler);
        }

        /// <summary>
        ///   Ruler selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnSelectionItemAdded(object sender, ICollectionEventArgs e)
        {
            (e.Item as IEditableShape).EditingMode = EditingModeEnum.emResize;  // authorize resizing of selected elements
        }

        /// <summary>
        ///   Interactive ruler X changed, update UI
        /// </summary>

        private void OnXRulerPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Refreshes the length text only when X is being measured and X1 or X2 really changed;
            // Y changes on this ruler are held fixed by the changing handler.
            if (m_radioXAxis.Checked
               &&
                 (
                    (e.PropertyName == "X1" && (float)e.PreviousValue != m_xRuler.X1)
                    ||
                    (e.PropertyName == "X2" && (float)e.PreviousValue != m_xRuler.X2)
                 )   
               )
            {
                AxisView aView = GetAxisView(AxisEnum.X);
                if (aView != null)
                {
                    double RulerSize = aView.Value * GetRulerSize();

                    // Length = X row value times the new span; for example, 0.05 times a 120-unit
                    // span shows 6.
                    m_textBoxRulerSize.Text = RulerSize.ToString();
                }
            }
        }

        /// <summary>
        ///   Interactive ruler Y changed, update UI
        /// </summary>

        private void OnYRulerPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Same as the X handler for the vertical ruler's Y1 and Y2.
            if (m_radioYAxis.Checked
                &&
                 (
                    (e.PropertyName == "Y1" && (float)e.PreviousValue != m_yRuler.Y1)
                    ||
                    (e.PropertyName == "Y2" && (float)e.PreviousValue != m_yRuler.Y2)
                 )
               )
            {
                AxisView aView = GetAxisView(AxisEnum.Y);
                if (aView != null)
                {
                    double RulerSize = aView.Value * GetRulerSize();

                    m_textBoxRulerSize.Text = RulerSize.ToString();
                }
            }
        }

        /// <summary>
        ///   Interactive ruler X changing
        /// </summary>

        private void OnXRulerPropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            // Keeps the X ruler horizontal: a new Y for one end is replaced by the other end's Y.
            // Example: with both at 50, dragging Y1 to 80 keeps it at 50.
            if(e.PropertyName == "Y1") e.NewValue = m_xRuler.Y2;
            if(e.PropertyName == "Y2") e.NewValue = m_xRuler.Y1;
        }

        /// <summary>
        ///   Interactive ruler Y changing
        /// </summary>

        private void OnYRulerPropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            // Keeps the Y ruler vertical in the same way, using the X coordinates.
            if (e.PropertyName == "X1") e.NewValue = m_yRuler.X2;
            if (e.PropertyName == "X2") e.NewValue = m_yRuler.X1;
        }

        #endregion
        #region Private methods (Other methods)

        /// <summary>
        /// Adds a row only when every bit of the axis is in the resolution's axes. The row shows
        /// the reciprocal of the stored value; for example, a stored 20 shows 0.05. Rows are
        /// editable only for base resolutions. The table height is then resized.
        /// </summary>
        private void AddAxisIfNeeded(IResolution resolution, AxisEnum axis)
        {
            m_tableLayoutPanelAxes.SuspendLayout();
            if ((resolution.Axes & axis) == axis)
            {
                AxisView aView = new AxisView();
                aView.SuspendLayout();

                aView.Dock = DockStyle.Fill;
                aView.Units = Globals.Units;
                aView.Axis = axis;
                // Inverting here matches OnAxisViewPropertyChanged, which stores 1 / row value
                // back into the resolution.
                aView.Value = 1.0 / resolution.Value[axis];
                aView.Unit = resolution.Unit[axis];
                // Row edits reach the resolution and the rulers only through this subscription.
                aView.PropertyChanged += OnAxisViewPropertyChanged;
                aView.Enabled = m_currentResolution != null && m_currentResolution.BaseResolution == null;

                m_tableLayoutPanelAxes.Controls.Add(aView);

                aView.ResumeLayout(true);
            }

            if (m_tableLayoutPanelAxes.Controls.Count > 0)
            {
                // Height = rows × (first row height + its vertical margin). Example: 2 rows of 30
                // with a margin of 6 give 72.
                m_tableLayoutPanelAxes.Size = new Size(m_tableLayoutPanelAxes.Width, m_tableLayoutPanelAxes.Controls.Count * (m_tableLayoutPanelAxes.Controls[0].Height + m_tableLayoutPanelAxes.Controls[0].Margin.Vertical));
            }
            else
            {
                m_tableLayoutPanelAxes.Size = new Size(0, m_tableLayoutPanelAxes.Width);
            }
            m_tableLayoutPanelAxes.ResumeLayout(true);
        }

        /// <summary>
        /// Updates the field, the chooser label and the line colour of the ruler set when one is
        /// installed.
        /// </summary>
        private void SetRulerColor(Color value)
        {
            m_rulerColor = value;
            m_labelRulerColorChooser.BackColor = m_rulerColor;
            if (m_rulers != null)
            {
                GraphicProperties<IStandardProperties>(m_rulers).LineColor = m_rulerColor;
            }
        }

        /// <summary>
        /// Does nothing for the same set. Otherwise it detaches the old rulers' handlers and
        /// removes them from the drawing tool. It then takes the lines at index 0 and 1 of the new
        /// set as the X and Y rulers, hooks them and hands the set to the drawing tool.
        /// </summary>
        private void SetRulers(ShapeSet rulers)
        {
            if (m_rulers == rulers) return;

            // Uninstall current rulers

            if (m_rulers != null)
            {
                m_shapeSets.Remove(m_rulers);

                m_xRuler.PropertyChanging -= OnXRulerPropertyChanging;
                m_xRuler.PropertyChanged -= OnXRulerPropertyChanged;
                m_yRuler.PropertyChanging -= OnYRulerPropertyChanging;
                m_yRuler.PropertyChanged -= OnYRulerPropertyChanged;
            }

            // Install new rulers

            m_rulers = rulers;

            if (m_rulers != null)
            {
                // A set with fewer than two LineF items would leave a null ruler, and the
                // subscriptions below would then fail.
                m_xRuler = m_rulers[0] as LineF;
                m_yRuler = m_rulers[1] as LineF;

                m_xRuler.PropertyChanging += OnXRulerPropertyChanging;
                m_xRuler.PropertyChanged += OnXRulerPropertyChanged;
                m_yRuler.PropertyChanging += OnYRulerPropertyChanging;
                m_yRuler.PropertyChanged += OnYRulerPropertyChanged;

                // Adding to m_shapeSets is what lets the drawing tool draw and edit the rulers.
                m_shapeSets.Add(m_rulers);
            }
        }
        
        /// <summary>
        ///  Create Ruler for X and Y axis
        /// </summary>
        /// <param name="imageView"></param>
        /// <returns></returns>

        private ShapeSet CreateRulers(IImageView imageView)
        {
            // Create ruler

            ShapeSet RulerSet = new ShapeSet();

            // The window centre and a third of the window size are converted to data coordinates.
            // Both rulers are centred there, each spanning that third. Example, with an identity
            // mapping and a 900×600 window: X ruler (300,300)–(600,300), Y ruler
            // (450,200)–(450,400).
            PointD CenterWindow = new PointD();
            SizeD SizeWindow = new SizeD();

            imageView.WindowToData(new PointD(m_window.Size.Width / 2, m_window.Size.Height / 2), ref CenterWindow);
            imageView.WindowToData(new SizeD(m_window.Size.Width / 3, m_window.Size.Height / 3), ref SizeWindow);

            // Coordinates are truncated to integers before the lines are built.
            RulerSet.Add(new LineF((int)(CenterWindow.X - SizeWindow.Width / 2), (int)CenterWindow.Y, (int)(CenterWindow.X - SizeWindow.Width / 2) + (int)SizeWindow.Width, (int)CenterWindow.Y, AxisEnum.XY));   // horizontal
            RulerSet.Add(new LineF((int)CenterWindow.X, (int)(CenterWindow.Y - SizeWindow.Height / 2), (int)CenterWindow.X, (int)(CenterWindow.Y - SizeWindow.Height / 2) + (int)SizeWindow.Height, AxisEnum.XY));   // vertical

            // add properties

            foreach (LineF line in new LineF[] { RulerSet[0] as LineF, RulerSet[1] as LineF })
            {
                // Each line gets standard properties (hidden at first), small triangle arrows at
                // both ends, and resize-only editing.
                AddProperties<StandardProperties>(line);
                GraphicProperties<IStandardProperties>(line).Visible = false;
                line.GraphicPropertiesCollection.Add(new ArrowProperties());
                GraphicProperties<IArrowProperties>(line).StartStyle = ArrowStyleEnum.IraSmall;  // triangle
                GraphicProperties<IArrowProperties>(line).EndStyle = ArrowStyleEnum.IraSmall;    // triangle
                line.EditingMode = EditingModeEnum.emResize;    // authorize resizing of segments
            }
       
            // add rulers color to geometry
            GraphicProperties<IStandardProperties>(RulerSet).LineColor = RulerColor;

            // invisible ruler Storage

            ExtendedPropertiesHelper.Value[imageView, m_rulersPropertyName] = RulerSet;
            // The set was stored on the window just above, so SetWindow reuses it the next time
            // this window is attached.
            return RulerSet;
        }

        /// <summary>
        /// Replaces the drawable's whole property collection with a new one that holds a single new
        /// T.
        /// </summary>
        private static void AddProperties<T>(IDrawable drawable) where T : IGraphicProperties, new()
        {
            drawable.GraphicPropertiesCollection = new GraphicPropertiesCollection();
            drawable.GraphicPropertiesCollection.Add(new T());
        }

        /// <summary>
        /// Finds the first property of type T, or null when the drawable has none.
        /// </summary>
        private static T GraphicProperties<T>(IDrawable drawable) where T : class, IGraphicProperties
        {
            return drawable.GraphicPropertiesCollection.Find(typeof(T)) as T;
        }

        /// <summary>
        /// Write-only: assigning it enables or disables every control collected in m_controls.
        /// </summary>
        private bool ControlsEnabled
        {
            set
            {
                foreach (Control control in m_controls)
                {
                    control.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Decides whether there is a target to calibrate. With an image view, the first data item
        /// must be an image or a device; otherwise it must be a 3D viewer showing an image. Its
        /// axes, ignoring B, must match the resolution's. The attach box is synced afterwards.
        /// </summary>
        private void UpdateControlsState()
        {
            // Errors and the mismatch flag are reset on every call and set again below only if
            // they still apply.
            m_errorProvider.SetError(m_comboBoxResolutions, "");
            m_axesMismatch = false;

            bool displayControls = m_window != null && m_window.Data.Count > 0;
            object ToBeCalibrated = null;
            if (displayControls)
            {
                if (m_window is IImageView)
                {
                    displayControls = m_window.Data[0] is IImage || m_window.Data[0] is IDevice;
                    if (displayControls) ToBeCalibrated = m_window.Data[0];
                }
                else
                {
                    displayControls = m_window.Data[0] is Jaltevio.Images.ThreeD.IViewer && (m_window.Data[0] as Jaltevio.Images.ThreeD.IViewer).Data is IImage;
                    if (displayControls) ToBeCalibrated = (m_window.Data[0] as Jaltevio.Images.ThreeD.IViewer).Data as IImage;
                }
            }
            if (displayControls && m_currentResolution != null)
            {
                // An image gives its own size axes; a device gives the size axes of its video
                // camera facet's current mode.
                AxisEnum ImageAxes = (ToBeCalibrated is IImage) ? (ToBeCalibrated as IImage).Size.Axes : (ToBeCalibrated as IDevice).Facets.Find<IVideoCamera>().Mode.Size.Axes;
                // Example: an XY image with an XYZ resolution is a mismatch, so the error is shown
                // on the selector and the controls are disabled.
                if ((ImageAxes & (~AxisEnum.B)) != (m_currentResolution.Axes & (~AxisEnum.B)))
                {
                    displayControls = false;
                    m_axesMismatch = true;

                    m_errorProvider.SetError(m_comboBoxResolutions, string.Format(Library.LocalizedString("ResolutionView.Resolution '{0}' and image '{1}' are not defined on the same axes"), m_currentResolution, ToBeCalibrated.Name()));
                }
            }
            // The selector and toolbar are outside m_controls and stay usable during a mismatch.
            ControlsEnabled = displayControls;

            // update UI

            m_checkBoxAttachToConfiguration.Enabled = DeviceConfiguration != null;
            if (m_checkBoxAttachToConfiguration.Enabled)
            {
                using (new PropertyRestore(this, "m_skipEvent", true))
                {
                    // Set under m_skipEvent: ticked only when the configuration's resolution name
                    // equals the current resolution's name.
                    m_checkBoxAttachToConfiguration.Checked = CurrentResolution != null && CurrentResolution.Name().Equals(DeviceConfiguration.ResolutionName);
                }
            }
        }

        /// <summary>
        /// Returns "" when no resolution is selected. Otherwise it returns the resolution
        /// serialized inside a "Resolution" element, the layout OnUndoExecuting reads back.
        /// </summary>
        private string CurrentResolutionXml
        {
            get
            {
                if (m_currentResolution == null) 
                    return "";
                else
                    using (StringWriter stringWriter = new StringWriter())
                    {
                        using (XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter))
                        {
                            xmlWriter.WriteStartElement("Resolution");
                            (m_currentResolution as ISerializable).WriteXml(xmlWriter);
                            xmlWriter.WriteEndElement();
                        }
                        return stringWriter.ToString();
                    }
            }
        }

        #endregion
    }

    #endregion
}
