/*
 * Loads 3D images or object sets into a 3D view, saves the camera and viewer settings as an
 * ordered list of steps, and plays or records an animation that moves between one step and the
 * next. Files arrive from the command line, the File menu or a project file. LoadImage and
 * LoadObjectSet add viewers to m_imageView and record each source in m_project.Files, and
 * createStep copies the current view into m_project.Steps. Steps store viewers by position, so
 * step.Viewers[i] is paired with m_imageView.Data[i]; for this reason the open menus are disabled
 * while steps exist. During playback m_timer calls OnTimer_Tick once per frame. Each tick
 * interpolates between step m_currentStep and the next one, takes the camera from frames
 * precomputed by BuildFrame, and, while recording, AddFrame passes the rendered image to
 * ImageAvailable subscribers and can also write it to numbered files.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using Jaltevio.Images;
using Jaltevio.Images.Capture.AVI;
using Jaltevio.Images.ThreeD;
using Jaltevio.Geometry;
using Jaltevio.Geometry.ThreeD;
using Jaltevio.ObjectSets;
using Jaltevio.Interop;
using Jaltevio.Drawing;
using Jaltevio.System;
using Jaltevio.UI;
using ImageView = Jaltevio.Images.ThreeD.ImageView;

#endregion

namespace AVI3DGenerator
{
  /// <summary>
  /// Main window of the program. It is also the image source handed to the AVI recorder, which is
  /// why it implements IImageSource and raises ImageAvailable with each rendered frame.
  /// </summary>
  public class Main : Form, IImageSource, IProxyContainer, IApplication
  {
    /// <summary>
    /// Returns the handle that is created together with the form.
    /// </summary>
    public SafeProxyHandle ProxyHandle
    {
      get { return m_proxyHandle; }
    }

    /// <summary>
    /// Subscribers are held in m_imageAvailable, which is created by the first add, instead of in a
    /// field-like event. A remove that comes before any add does nothing.
    /// </summary>
    public virtual event ImageAvailableEventHandler ImageAvailable
    {
      add
      {
        if (m_imageAvailable == null)
          m_imageAvailable = new Jaltevio.System.WeakMulticastDelegate();

        m_imageAvailable.Add(value);
      }
      remove
      {
        if (m_imageAvailable != null)
          m_imageAvailable.Remove(value);
      }
    }

    public virtual event ImageAvailableEventHandler BeforeImageAvailable;

    /// <summary>
    /// Always reports false. Values assigned to it are discarded.
    /// </summary>
    public virtual bool IsStream
    {
      get { return false; }
      set { }
    }

    /// <summary>
    /// Stays null until the first subscriber is added. AddFrame checks for null before it invokes
    /// it.
    /// </summary>
    private Jaltevio.System.WeakMulticastDelegate m_imageAvailable;

    private ImageView m_imageView = new ImageView();
    /// <summary>
    /// Default extension, without the dot, that SaveProject gives to the save dialog.
    /// </summary>
    private const string MGP_EXTENSION = "mgp";
    /// <summary>
    /// The object set most recently read by PreLoadObjectSet. LoadObjectSet and
    /// OnTsmiObjectSet_Click look attributes up in it, so it must be read before either of them
    /// runs.
    /// </summary>
    private Jaltevio.ObjectSets.ObjectSet m_currentObjectSet;
    /// <summary>
    /// Index into m_project.Steps. The value -1 means no step is selected. During playback it is
    /// the step the current transition starts from, and m_currentStep + 1 is where it ends.
    /// </summary>
    private int m_currentStep = -1;
    /// <summary>
    /// Zero-based frame within the current transition. It is also the index into m_frames used for
    /// the camera.
    /// </summary>
    private int m_currentFrame;
    /// <summary>
    /// Number of frames in the current transition, kept at 1 or more during playback. It is also
    /// the last valid index of m_frames.
    /// </summary>
    private int m_nbFrames = 1;
    private bool m_recording;
    private bool m_paused;
    /// <summary>
    /// Number given to the next frame file. A fresh recording sets it from the start value;
    /// resuming after a pause keeps counting from where it stopped.
    /// </summary>
    private int m_frameCounter;
    /// <summary>
    /// Camera poses for every frame of the current transition. OnTimer_Tick rebuilds it at frame 0
    /// with m_nbFrames + 1 entries.
    /// </summary>
    private List<Step> m_frames = new List<Step>();
    private Project m_project;
    private IAVIRecorder m_aviRecorder;
    /// <summary>
    /// Path picked on the command line or in the open dialog. It is kept in a field because the
    /// viewer menu and object set menu handlers that use it run later, after the user makes a
    /// choice.
    /// </summary>
    private string m_fileNameToLoad;
    /// <summary>
    /// Folder and prefix for frame files, joined with a backslash. AddFrame appends the counter,
    /// suffix and extension.
    /// </summary>
    private string m_frameFilename = "";
    private SafeProxyHandle m_proxyHandle = new SafeProxyHandle();

    private StatusStrip m_statusStrip = new StatusStrip();
    private ToolStripStatusLabel m_tsslCurrentStep = new ToolStripStatusLabel();
    private ToolStripStatusLabel m_tsslCurrentFrame = new ToolStripStatusLabel();
    private ToolStripStatusLabel m_tsslCurrentSize = new ToolStripStatusLabel();

    private ToolStripButton m_tsbAddStep = new ToolStripButton();
    private ToolStripSeparator m_tsbSeparator1 = new ToolStripSeparator();
    private ToolStripButton m_tsbFirstStep = new ToolStripButton();
    private ToolStripButton m_tsbPreviousStep = new ToolStripButton();
    private ToolStripButton m_tsbRemoveStep = new ToolStripButton();
    private ToolStripButton m_tsbNextStep = new ToolStripButton();
    private ToolStripButton m_tsbLastStep = new ToolStripButton();
    private ToolStripSeparator m_tsbSeparator2 = new ToolStripSeparator();
    private ToolStripButton m_tsbPreview = new ToolStripButton();
    private ToolStripButton m_tsbPause = new ToolStripButton();
    private ToolStripButton m_tsbStop = new ToolStripButton();
    private ToolStripButton m_tsbRecord = new ToolStripButton();
    private ToolStrip m_toolStrip = new ToolStrip();

    private ObjectPropertiesView m_objectPropertiesView = new ObjectPropertiesView();
    /// <summary>
    /// Step editor dialog. Initialize gives it the project's step list.
    /// </summary>
    private Options m_options = new Options();
    /// <summary>
    /// Recorder settings dialog. Playback and recording code read its controls directly for the
    /// frame rate, targets and file naming.
    /// </summary>
    private RecorderOptions m_recorderOptions = new RecorderOptions();

    private System.ComponentModel.IContainer components;
    private MenuStrip m_menuStrip;
    private ToolStripMenuItem m_menuFile;
    private ToolStripMenuItem m_menuFileOpen;
    private ToolStripSeparator m_menuFileSeparator1;
    private ToolStripMenuItem m_menuFileLoadProject;
    private ToolStripMenuItem m_menuFileSaveProject;
    private ToolStripSeparator m_menuFileSeparator2;
    private ToolStripMenuItem m_menuFileExit;
    private ToolStripMenuItem m_menuTools;
    private ToolStripMenuItem m_menuToolsOptions;
    private SplitContainer m_splitContainer;
    private OpenFileDialog m_openFileDialog;
    private ContextMenuStrip m_contextMenuStripViewer;
    private ToolStripMenuItem m_tsmiViewerIsoSurface;
    private ToolStripMenuItem m_tsmiViewerVolume;
    private ToolStripMenuItem m_tsmiViewerSlice;
    private ToolStripSeparator m_tsmiViewerSeparator;
    private ToolStripMenuItem m_tsmiViewerCancel;
    private ImageList m_imageListMain;
    /// <summary>
    /// Drives playback. Each tick renders one frame (interval set in InitializeComponent).
    /// </summary>
    private System.Windows.Forms.Timer m_timer;
    private SaveFileDialog m_projectSaveFileDialog;
    private OpenFileDialog m_projectOpenFileDialog;
    private ToolStripMenuItem m_menuToolsRecorderOptions;

    #region Construction

    /// <summary>
    /// InitializeComponent must run first, because Initialize adds controls into m_splitContainer
    /// and uses m_menuStrip and m_imageListMain, which it creates.
    /// </summary>
    public Main()
    {
      InitializeComponent();
	    Initialize();
    }

    /// <summary>
    /// Builds the form, then handles command-line switches, for example {"-fdemo.mgp", "-p"}: "-f"
    /// followed by a path loads a file, and "-p" asks for a preview.
    /// </summary>
    public Main(string[] args)
    {
      InitializeComponent();
      Initialize();

      if (args.Length > 0)
      {
        bool isFirst = true;
        bool showPreview = false;

        foreach (string arg in args)
        {
          try
          {
            // The switch is the first two characters of the argument, lowercased, so "-F" works
            // like "-f". An argument shorter than two characters throws, and the empty catch below
            // skips it.
            switch (arg.Substring(0, 2).ToLower())
            {
              case "-f":
                string filename = arg.Substring(2);
                // Only the first existing file with a recognised extension is used; isFirst is
                // cleared only in those branches. Later "-f" arguments are ignored.
                if (isFirst && File.Exists(filename))
                {
                  string ext = Path.GetExtension(filename);

                  // Extensions are compared case-sensitively, so a file ending in ".MGP" matches
                  // no branch and is skipped.
                  if (ext == ".mgp")
                  {
                    LoadProject(filename);
                    isFirst = false;
                  }
                  else if (ext == ".asi" || ext == ".vtk" || ext == ".tif" || ext == ".tiff")
                  {
                    isFirst = false;
                    this.m_imageView.Data.Clear();
                    m_fileNameToLoad = filename;
                    // The form is shown before the viewer choice menu is opened at the centre of
                    // the left panel, so the menu appears over the window. The chosen menu item
                    // then loads m_fileNameToLoad.
                    Show();
                    m_contextMenuStripViewer.Show(PointToScreen(new System.Drawing.Point(m_splitContainer.Location.X + m_splitContainer.Panel1.Width / 2, m_splitContainer.Location.Y + m_splitContainer.Panel1.Height / 2)));
                  }
                  else if (ext == ".aso" || ext == ".tks")
                  {
                    isFirst = false;
                    this.m_imageView.Data.Clear();
                    m_fileNameToLoad = filename;
                    Show();
                    // Object sets are handled by PreLoadObjectSet. It may load the set at once or
                    // ask which attribute to show.
                    this.PreLoadObjectSet();
                  }
                }
                break;
              case "-p":
                showPreview = true;
                break;
            }
          }
          catch (System.Exception)
          {
          }
        }

        // Preview starts only when a project was loaded and it has at least two steps, since
        // playback moves from one step to the next.
        if (showPreview && m_project != null && m_project.Steps.Count > 1)
          this.OnTsbPreview_Click(this.m_tsbPreview, new System.EventArgs());
      }
    }

    #endregion

    #region Initialization

    /// <summary>
    /// Sets up the three status labels under the view: current step, current frame, and view size.
    /// </summary>
    private void AddStatusBar()
    {
      //
      // m_tsslCurrentStep
      //
      this.m_tsslCurrentStep.Name = "m_tsslCurrentStep";
      this.m_tsslCurrentStep.Size = new System.Drawing.Size(96, 17);
      this.m_tsslCurrentStep.Text = "m_tsslCurrentStep";
      //
      // m_tsslCurrentFrame
      //
      this.m_tsslCurrentFrame.Name = "m_tsslCurrentFrame";
      this.m_tsslCurrentFrame.Size = new System.Drawing.Size(104, 17);
      this.m_tsslCurrentFrame.Text = "m_tsslCurrentFrame";
      //
      // m_tsslCurrentSize
      //
      this.m_tsslCurrentSize.DoubleClickEnabled = true;
      this.m_tsslCurrentSize.Name = "m_tsslCurrentSize";
      this.m_tsslCurrentSize.Size = new System.Drawing.Size(93, 17);
      this.m_tsslCurrentSize.Text = "m_tsslCurrentSize";
      this.m_tsslCurrentSize.ToolTipText = "Double-click here to adjust the view size";
      // Double-clicking the size label opens the dialog that sets the exact size of the view.
      this.m_tsslCurrentSize.DoubleClick += new System.EventHandler(this.OnTsslCurrentSize_DoubleClick);
      //
      // m_statusStrip
      //
      this.m_statusStrip.Items.AddRange(new ToolStripItem[] {
                                                              this.m_tsslCurrentStep,
                                                              this.m_tsslCurrentFrame,
                                                              this.m_tsslCurrentSize});
      this.m_statusStrip.Location = new System.Drawing.Point(0, 418);
      this.m_statusStrip.Name = "m_statusStrip";
      this.m_statusStrip.ShowItemToolTips = true;
      this.m_statusStrip.Size = new System.Drawing.Size(712, 22);
      this.m_statusStrip.TabIndex = 100;
      this.m_statusStrip.Text = "statusStrip1";

      Controls.Add(m_statusStrip);
    }

    /// <summary>
    /// Every button starts disabled. OnMain_Load calls RefreshToolbarButtons, which enables them
    /// according to the project state.
    /// </summary>
    private void AddMainToolbar()
    {
      // The ImageKey values below look up images by the key names set in InitializeComponent, so
      // this method has to run after it.
      m_toolStrip.ImageList = m_imageListMain;
      m_toolStrip.Items.AddRange(new ToolStripItem[] {
                                                        this.m_tsbAddStep,
                                                        this.m_tsbSeparator1,
                                                        this.m_tsbFirstStep,
                                                        this.m_tsbPreviousStep,
                                                        this.m_tsbRemoveStep,
                                                        this.m_tsbNextStep,
                                                        this.m_tsbLastStep,
                                                        this.m_tsbSeparator2,
                                                        this.m_tsbPreview,
                                                        this.m_tsbPause,
                                                        this.m_tsbStop,
                                                        this.m_tsbRecord});
      this.m_toolStrip.Location = new System.Drawing.Point(0, 24);
      this.m_toolStrip.Name = "m_toolStrip";
      this.m_toolStrip.Size = new System.Drawing.Size(623, 25);
      this.m_toolStrip.TabIndex = 2;
      //
      // m_tsbAddStep
      //
      this.m_tsbAddStep.AutoSize = false;
      this.m_tsbAddStep.Enabled = false;
      this.m_tsbAddStep.ImageKey = "AddFrame.bmp";
      this.m_tsbAddStep.ImageScaling = ToolStripItemImageScaling.None;
      this.m_tsbAddStep.ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
      this.m_tsbAddStep.Name = "m_tsbAddStep";
      this.m_tsbAddStep.Size = new System.Drawing.Size(24, 22);
      this.m_tsbAddStep.TextImageRelation = TextImageRelation.ImageAboveText;
      this.m_tsbAddStep.ToolTipText = "Add a step";
      this.m_tsbAddStep.Click += new System.EventHandler(this.OnTsbAddStep_Click);
      //
      // m_tsbSeparator1
      //
      this.m_tsbSeparator1.AutoSize = false;
      this.m_tsbSeparator1.Name = "m_tsbSeparator1";
      this.m_tsbSeparator1.Size = new System.Drawing.Size(24, 22);
      //
      // m_tsbFirstStep
      //
      this.m_tsbFirstStep.AutoSize = false;
      this.m_tsbFirstStep.Enabled = false;
      this.m_tsbFirstStep.ImageKey = "First.bmp";
      this.m_tsbFirstStep.ImageScaling = ToolStripItemImageScaling.None;
      this.m_tsbFirstStep.ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
      this.m_tsbFirstStep.Name = "m_tsbFirstStep";
      this.m_tsbFirstStep.Size = new System.Drawing.Size(24, 22);
      this.m_tsbFirstStep.TextImageRelation = TextImageRelation.ImageAboveText;
      this.m_tsbFirstStep.ToolTipText = "First step";
      this.m_tsbFirstStep.Click += new System.EventHandler(this.OnTsbFirstStep_Click);
      //
      // m_tsbPreviousStep
      //
      this.m_tsbPreviousStep.AutoSize = false;
      this.m_tsbPreviousStep.Enabled = false;
      this.m_tsbPreviousStep.ImageKey = "Prev.bmp";
      this.m_tsbPreviousStep.ImageScaling = ToolStripItemImageScaling.None;
      this.m_tsbPreviousStep.ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
      this.m_tsbPreviousStep.Name = "m_tsbPreviousStep";
      this.m_tsbPreviousStep.Size = new System.Drawing.Size(24, 22);
      this.m_tsbPreviousStep.TextImageRelation = TextImageRelation.ImageAboveText;
      this.m_tsbPreviousStep.ToolTipText = "Previous step";
      this.m_tsbPreviousStep.Click += new System.EventHandler(this.OnTsbPreviousStep_Click);
      //
      // m_tsbRemoveStep
      //
      this.m_tsbRemoveStep.AutoSize = false;
      this.m_tsbRemoveStep.Enabled = false;
      this.m_tsbRemoveStep.ImageKey = "RemoveFrame.bmp";
      this.m_tsbRemoveStep.ImageScaling = ToolStripItemImageScaling.None;
      this.m_tsbRemoveStep.ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
      this.m_tsbRemoveStep.Name = "m_tsbRemoveStep";
      this.m_tsbRemoveStep.Size = new System.Drawing.Size(24, 22);
      this.m_tsbRemoveStep.TextImageRelation = TextImageRelation.ImageAboveText;
      this.m_tsbRemoveStep.ToolTipText = "Remove current step";
      this.m_tsbRemoveStep.Click += new System.EventHandler(this.OnTsbRemoveStep_Click);
      //
      // m_tsbNextStep
      //
      this.m_tsbNextStep.AutoSize = false;
      this.m_tsbNextStep.Enabled = false;
      this.m_tsbNextStep.ImageKey = "Next.bmp";
      this.m_tsbNextStep.ImageScaling = ToolStripItemImageScaling.None;
      this.m_tsbNextStep.ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
      this.m_tsbNextStep.Name = "m_tsbNextStep";
      this.m_tsbNextStep.Size = new System.Drawing.Size(24, 22);
      this.m_tsbNextStep.TextImageRelation = TextImageRelation.ImageAboveText;
      this.m_tsbNextStep.ToolTipText = "Next step";
      this.m_tsbNextStep.Click += new System.EventHandler(this.OnTsbNextStep_Click);
      //
      // m_tsbLastStep
      //
      this.m_tsbLastStep.AutoSize = false;
      this.m_tsbLastStep.Enabled = false;
      this.m_tsbLastStep.ImageKey = "Last.bmp";
      this.m_tsbLastStep.ImageScaling = ToolStripItemImageScaling.None;
      this.m_tsbLastStep.ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
      this.m_tsbLastStep.Name = "m_tsbLastStep";
      this.m_tsbLastStep.Size = new System.Drawing.Size(24, 22);
      this.m_tsbLastStep.TextImageRelation = TextImageRelation.ImageAboveText;
      this.m_tsbLastStep.ToolTipText = "Last step";
      this.m_tsbLastStep.Click += new System.EventHandler(this.OnTsbLastStep_Click);
      //
      // m_tsbSeparator2
      //
      this.m_tsbSeparator2.AutoSize = false;
      this.m_tsbSeparator2.Name = "m_tsbSeparator2";
      this.m_tsbSeparator2.Size = new System.Drawing.Size(24, 22);
      //
      // m_tsbPreview
      //
      this.m_tsbPreview.AutoSize = false;
      this.m_tsbPreview.Enabled = false;
      this.m_tsbPreview.ImageKey = "Preview.bmp";
      this.m_tsbPreview.ImageScaling = ToolStripItemImageScaling.None;
      this.m_tsbPreview.ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
      this.m_tsbPreview.Name = "m_tsbPreview";
      this.m_tsbPreview.Size = new System.Drawing.Size(24, 22);
      this.m_tsbPreview.TextImageRelation = TextImageRelation.ImageAboveText;
      this.m_tsbPreview.ToolTipText = "Preview Animation";
      this.m_tsbPreview.Click += new System.EventHandler(this.OnTsbPreview_Click);
      //
      // m_tsbPause
      //
      this.m_tsbPause.AutoSize = false;
      this.m_tsbPause.Enabled = false;
      this.m_tsbPause.ImageKey = "Pause.bmp";
      this.m_tsbPause.ImageScaling = ToolStripItemImageScaling.None;
      this.m_tsbPause.ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
      this.m_tsbPause.Name = "m_tsbPause";
      this.m_tsbPause.Size = new System.Drawing.Size(24, 22);
      this.m_tsbPause.TextImageRelation = TextImageRelation.ImageAboveText;
      this.m_tsbPause.ToolTipText = "Pause";
      this.m_tsbPause.Click += new System.EventHandler(this.OnTsbPause_Click);
      //
      // m_tsbStop
      //
      this.m_tsbStop.AutoSize = false;
      this.m_tsbStop.Enabled = false;
      this.m_tsbStop.ImageKey = "Stop.bmp";
      this.m_tsbStop.ImageScaling = ToolStripItemImageScaling.None;
      this.m_tsbStop.ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
      this.m_tsbStop.Name = "m_tsbStop";
      this.m_tsbStop.Size = new System.Drawing.Size(24, 22);
      this.m_tsbStop.TextImageRelation = TextImageRelation.ImageAboveText;
      this.m_tsbStop.ToolTipText = "Stop";
      this.m_tsbStop.Click += new System.EventHandler(this.OnTsbStop_Click);
      //
      // m_tsbRecord
      //
      this.m_tsbRecord.AutoSize = false;
      this.m_tsbRecord.Enabled = false;
      this.m_tsbRecord.ImageKey = "Record.bmp";
      this.m_tsbRecord.ImageScaling = ToolStripItemImageScaling.None;
      this.m_tsbRecord.ImageTransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
      this.m_tsbRecord.Name = "m_tsbRecord";
      this.m_tsbRecord.Size = new System.Drawing.Size(24, 22);
      this.m_tsbRecord.TextImageRelation = TextImageRelation.ImageAboveText;
      this.m_tsbRecord.ToolTipText = "Record Animation";
      this.m_tsbRecord.Click += new System.EventHandler(this.OnTsbRecord_Click);

      // Place the toolbar below the menu, that in turn will appear on top of the toolbar (otherwise 
      // it wouldn't be visible).
      Controls.Remove(m_menuStrip);
      Controls.Add(m_toolStrip);
      Controls.Add(m_menuStrip);
    }

    /// <summary>
    /// Adds the controls built at runtime and creates the project and the recorder.
    /// </summary>
    private void Initialize()
    {
      AddStatusBar();
      AddMainToolbar();

      m_imageView.BackColor = System.Drawing.Color.FromArgb(128, 128, 128);
      m_imageView.Dock = DockStyle.Fill;
      m_imageView.Location = new System.Drawing.Point(0, 0);
      m_imageView.Name = "m_imageView";
      m_imageView.Size = new System.Drawing.Size(462, 387);
      m_imageView.TabIndex = 0;
      m_imageView.Text = "m_imageView";
      // The view's size is shown in the status bar, and Ctrl+U on the view updates the current
      // step.
      m_imageView.Resize += new EventHandler(OnImageView_Resize);
      m_imageView.KeyDown += new KeyEventHandler(OnImageView_KeyDown);

      m_splitContainer.Panel1.Controls.Add(m_imageView);

      m_objectPropertiesView.Dock = DockStyle.Fill;

      m_splitContainer.Panel2.Controls.Add(m_objectPropertiesView);

      // The property grid starts out showing the 3D view itself. OnMain_FormClosing detaches it
      // again.
      m_objectPropertiesView.SelectedObject = m_imageView;

      m_project = new Project();
      // The step editor is handed the project's own Steps list, so steps edited in the dialog are
      // the ones playback reads.
      m_options.Steps = m_project.Steps;
      this.RefreshStatusCurrentStep();

      // The recorder is given this form as its image source, and the same recorder is shared with
      // the recorder options dialog and the project.
      m_aviRecorder = new AVIRecorder();
      m_aviRecorder.ImageSource = this;
      m_recorderOptions.AviRecorder = m_aviRecorder;
      m_project.RecorderOptions = m_recorderOptions;

      m_tsslCurrentFrame.Text = "";
    }

    #endregion

    #region IImageSource Members

    /// <summary>
    /// Only IPaletteCollection is served, as a one-element array holding the global palettes. Any
    /// other type gets an empty array. firstOnly is not used.
    /// </summary>
    public T[] Get<T>(bool firstOnly) where T : class
    {
      if (typeof(T) == typeof(IPaletteCollection))
        return new T[] { Jaltevio.Drawing.Globals.Palettes as T };
      return new T[] { };
    }

    public event EventHandler Initialized;

    #endregion

    #region IApplication Members

    /// <summary>
    /// Prompting, saving and library loading from the IApplication interface are not supported by
    /// this window and throw.
    /// </summary>
    public YesNoCancelEnum PromptLoad(object obj)
    {
      throw new NotSupportedException();
    }

    public YesNoCancelEnum PromptSave(object obj, bool requestConfirmation)
    {
      throw new NotSupportedException();
    }

    public bool LoadLibrary(string fileName)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Items in lists are separated by a comma.
    /// </summary>
    public string ListSeparator
    {
      get { return ","; }
    }

    public event EventHandler Terminating;

    #endregion

    #region Event handling

    /// <summary>
    /// Replaces the step in place, so the step count and toolbar state stay the same. Nothing
    /// happens when no step is selected (m_currentStep is -1).
    /// </summary>
    private void OnImageView_KeyDown(object sender, KeyEventArgs e)
    {
      // Detecting CTRL + U keys to perform an update of the current step.
      if (m_currentStep > -1 && e.Control && e.KeyCode == Keys.U)
        m_project.Steps[m_currentStep] = this.createStep();
    }
    
    /// <summary>
    /// Sets the toolbar state once the form loads. Before this every button is disabled.
    /// </summary>
    private void OnMain_Load(object sender, EventArgs e)
    {
      RefreshToolbarButtons();
    }

    /// <summary>
    /// Offers to save only when the project has at least one source file. SaveProject(false)
    /// overwrites the known project file, or shows the dialog if the project has no file name yet.
    /// </summary>
    private void OnMain_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (m_project.Files.Count > 0 && MessageBox.Show("Do you want to save the current project ?",
        "Save project ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        this.SaveProject(false);

      // Detaches the property grid from the view while the form closes.
      m_objectPropertiesView.SelectedObject = null;
    }

    private void OnMain_Resize(object sender, EventArgs e)
    {
      // Property grid updates are paused while the window is minimised and resumed when it is
      // restored.
      if (m_objectPropertiesView != null) m_objectPropertiesView.SuspendUpdate(WindowState == FormWindowState.Minimized);
    }

    private void OnImageView_Resize(object sender, EventArgs e)
    {
      RefreshStatusSize();
    }

    /// <summary>
    /// Resizes the window so that the 3D view gets the width and height typed in the dialog, each
    /// at least 50 pixels.
    /// </summary>
    private void OnTsslCurrentSize_DoubleClick(object sender, EventArgs e)
    {
      Resize resizeViewDialog = new Resize();
      resizeViewDialog.ViewWidth = m_imageView.Width;
      resizeViewDialog.ViewHeight = m_imageView.Height;
      
      if (resizeViewDialog.ShowDialog() == DialogResult.OK)
      {
        if (resizeViewDialog.ViewWidth < 50)
          resizeViewDialog.ViewWidth = 50;
        if (resizeViewDialog.ViewHeight < 50)
          resizeViewDialog.ViewHeight = 50;

        // The current view width is read before the form is resized, because the view is docked
        // and changes size with the form. The form grows by twice the extra width, so the right
        // panel grows as well. Example: a 400-pixel view asked to be 500 gives addedWidth 100, the
        // form grows by 200 and the splitter moves to 500.
        int addedWidth = resizeViewDialog.ViewWidth - m_imageView.Width;
        int imageViewWidth = m_imageView.Width;
        // If the doubled growth would be wider than the primary screen, the form is set to the
        // screen width and the splitter is still placed at the requested view width.
        if (Width + 2 * addedWidth > Screen.PrimaryScreen.Bounds.Width)
        {
          Width = Screen.PrimaryScreen.Bounds.Width;
          m_splitContainer.SplitterDistance = imageViewWidth + addedWidth;
        }
        else
        {
          this.Width += addedWidth * 2;
          m_splitContainer.SplitterDistance = imageViewWidth + addedWidth;
        }
          
        // Height grows by the difference alone, limited to the screen height. The view fills its
        // panel, so it follows the form.
        int addedHeight = resizeViewDialog.ViewHeight - m_imageView.Height;
        if (Height + addedHeight > Screen.PrimaryScreen.Bounds.Height)
          Height = Screen.PrimaryScreen.Bounds.Height;
        else
          Height += addedHeight;
      }
    }

    /// <summary>
    /// Lets the user pick an image or an object set. For images, the viewer type is chosen
    /// afterwards from the centred context menu.
    /// </summary>
    private void OnMenuFileOpen_Click(object sender, EventArgs e)
    {
      m_openFileDialog.FileName = "";
      m_openFileDialog.Filter = "Aphelion Serialized images (*.asi)|*.asi" +
        "|VTK images (*.vtk)|*.vtk|TIFF images (*.tif;*.tiff)|*.tif;*.tiff" +
        "|Object Sets (*.aso)|*.aso|Object Sets (*.tks)|*.tks";

      if (m_openFileDialog.ShowDialog() == DialogResult.OK)
      {
        m_fileNameToLoad = m_openFileDialog.FileName;

        string ext = Path.GetExtension(m_fileNameToLoad);

        // The choice depends on the case-sensitive extension. Any other extension returns without
        // changing anything.
        if (ext == ".asi" || ext == ".vtk" || ext == ".tif" || ext == ".tiff")
          m_contextMenuStripViewer.Show(this.PointToScreen(new System.Drawing.Point(m_splitContainer.Location.X + m_splitContainer.Panel1.Width / 2, m_splitContainer.Location.Y + m_splitContainer.Panel1.Height / 2)));
        else if (ext == ".aso" || ext == ".tks")
          this.PreLoadObjectSet();
        else
          return;

        // The viewer menu does not block, so for images this refresh comes before the image is
        // added. LoadImage refreshes the toolbar again once a viewer is chosen.
        RefreshToolbarButtons();
      }
    }

    /// <summary>
    /// Reads m_fileNameToLoad into m_currentObjectSet and builds a menu of the attributes that are
    /// shape sets.
    /// </summary>
    private void PreLoadObjectSet()
    {
      m_currentObjectSet = new Jaltevio.ObjectSets.ObjectSet();
      m_currentObjectSet.Read(m_fileNameToLoad);
      ContextMenuStrip contextMenuStrip = new ContextMenuStrip(components);
      LIString name = null;
      // name keeps the first matching attribute, for use when it turns out to be the only one.
      foreach (LIString lstr in m_currentObjectSet.Attributes.Keys)
        if (m_currentObjectSet.Attributes[lstr] is Jaltevio.Geometry.IShapeSet)
        {
          ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
          toolStripMenuItem.Size = new System.Drawing.Size(137, 22);
          toolStripMenuItem.Text = lstr.Value;
          toolStripMenuItem.Click += new EventHandler(this.OnTsmiObjectSet_Click);
          contextMenuStrip.Items.Add(toolStripMenuItem);

          if (contextMenuStrip.Items.Count == 1)
            name = lstr;
        }

      // With several shape-set attributes the user picks one from the menu, with exactly one it is
      // loaded at once, and with none nothing is loaded.
      if (contextMenuStrip.Items.Count > 1)
        contextMenuStrip.Show(this.PointToScreen(new System.Drawing.Point(m_splitContainer.Location.X + m_splitContainer.Panel1.Width
          / 2, m_splitContainer.Location.Y + m_splitContainer.Panel1.Height / 2)));
      else if (contextMenuStrip.Items.Count == 1)
        this.LoadObjectSet(m_fileNameToLoad, name.ToString());
    }

    /// <summary>
    /// Asks for a project file and loads it.
    /// </summary>
    private void OnMenuFileLoadProject_Click(object sender, EventArgs e)
    {
      m_projectOpenFileDialog.FileName = "";
      m_projectOpenFileDialog.Filter = "3D Movie Generator Projects (*.mgp)|*.mgp";

      if (m_projectOpenFileDialog.ShowDialog() == DialogResult.OK)
        this.LoadProject(m_projectOpenFileDialog.FileName);
    }

    /// <summary>
    /// Replaces the viewers in the view with those stored in the project and selects its last step.
    /// </summary>
    private void LoadProject(string fileName)
    {
      m_imageView.Data.Clear();
      m_project.Read(fileName);
      // Once the project has steps, opening other data is blocked, because steps pair their
      // viewers with the view's viewers by position.
      if (m_project.Steps.Count > 0)
      {
        m_menuFileOpen.Enabled = false;
        m_menuFileLoadProject.Enabled = false;
      }

      foreach (IViewer viewer in m_project.Viewers)
        m_imageView.Data.Add(viewer);

      // With no steps this is -1, and LoadStep then returns without changing anything.
      m_currentStep = m_project.Steps.Count - 1;
      this.LoadStep(m_currentStep);
      RefreshToolbarButtons();
    }

    /// <summary>
    /// Refuses to save a project that has no source files.
    /// </summary>
    private void OnMenuFileSaveProject_Click(object sender, EventArgs e)
    {
      if (m_project.Files.Count < 1)
      {
        MessageBox.Show("Please open an image or an object set first !", "Nothing to save", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      SaveProject(true);
    }

    /// <summary>
    /// Writes the project. The dialog is forced when the project has no file name, and cancelling
    /// it writes nothing.
    /// </summary>
    private void SaveProject(bool showDialog)
    {
      if (string.IsNullOrEmpty(m_project.FileName))
        showDialog = true;

      // The dialog is pre-filled with the current project file, or "Project" for a new project.
      m_projectSaveFileDialog.FileName = string.IsNullOrEmpty(m_project.FileName) ? "Project" : m_project.FileName;
      m_projectSaveFileDialog.DefaultExt = MGP_EXTENSION;
      m_projectSaveFileDialog.Filter = "3D Movie Generator Projects (*.mgp)|*.mgp";

      if (showDialog)
      {
        if (m_projectSaveFileDialog.ShowDialog() == DialogResult.OK)
        {
          m_project.FileName = m_projectSaveFileDialog.FileName;
          m_project.Write();
        }
      }
      else
        m_project.Write();
    }

    /// <summary>
    /// Close raises FormClosing, which offers to save, before the application exits.
    /// </summary>
    private void OnMenuFileExit_Click(object sender, EventArgs e)
    {
      Close();
      Application.Exit();
    }

    /// <summary>
    /// Opens the step editor as a modal dialog, then brings the main window back to the front.
    /// </summary>
    private void OnMenuToolsOptions_Click(object sender, EventArgs e)
    {
      m_options.ShowDialog();
      Show();
      Activate();
    }

    /// <summary>
    /// Opens the recorder settings as a modal dialog, then brings the main window back to the
    /// front.
    /// </summary>
    private void OnMenuToolsRecorderOptions_Click(object sender, EventArgs e)
    {
      m_recorderOptions.ShowDialog();
      Show();
      Activate();
    }

    private void LoadObjectSet(string filename, string attributeName)
    {
      m_project.Files.Add(new FileDescription("ObjectSet;" + filename + ";" + attributeName));

      m_imageView.Data.Add(new IsoSurfaceViewer(m_currentObjectSet.Attributes[attributeName]));
      RefreshToolbarButtons();
    }

    /// <summary>
    /// Finds the attribute whose Value matches the clicked item's text and loads the first match.
    /// </summary>
    private void OnTsmiObjectSet_Click(object sender, EventArgs e)
    {
      ToolStripMenuItem item = sender as ToolStripMenuItem;

      foreach (LIString lstr in m_currentObjectSet.Attributes.Keys)
        if (lstr.Value == item.Text)
        {
          this.LoadObjectSet(m_fileNameToLoad, lstr.ToString());
          break;
        }
    }

    /// <summary>
    /// Loads an image and shows it with the viewer named by viewerType ("IsoSurface", "Volume" or
    /// "Slice").
    /// </summary>
    private void LoadImage(string filename, string viewerType)
    {
      Jaltevio.Images.Image image = new Jaltevio.Images.Image(filename);

      // Images that are not three-dimensional are ignored without a message, and nothing is
      // recorded or shown for them.
      if (image.Size.SpatialDimension() == 3)
      {
        m_project.Files.Add(new FileDescription("Image;" + filename + ";" + viewerType));
        
        switch (viewerType)
        {
          case "IsoSurface":
            m_imageView.Data.Add(new IsoSurfaceViewer(image));
            break;
          case "Volume":
            m_imageView.Data.Add(new VolumeViewer(image));
            break;
          case "Slice":
            m_imageView.Data.Add(new SliceViewer(image));
            break;
        }

        this.RefreshToolbarButtons();
      }
    }

    private void OnTsmiViewerIsoSurface_Click(object sender, EventArgs e)
    {
      this.LoadImage(m_fileNameToLoad, "IsoSurface");
    }

    private void OnTsmiViewerVolume_Click(object sender, EventArgs e)
    {
      this.LoadImage(m_fileNameToLoad, "Volume");
    }

    private void OnTsmiViewerSlice_Click(object sender, EventArgs e)
    {
      this.LoadImage(m_fileNameToLoad, "Slice");
    }

    /// <summary>
    /// Snapshots the view as a Step: the background colour, a copy of the camera, and one
    /// placeholder viewer for each viewer in the view, carrying the same display settings. LoadStep
    /// and OnTimer_Tick pair step.Viewers[i] with m_imageView.Data[i], so each viewer here has to
    /// add exactly one entry, in the same order.
    /// </summary>
    private Step createStep()
    {
      Step step = new Step();
      step.BackColor = m_imageView.BackColor;
      CopyCameraProperties(m_imageView.Camera, step);

      foreach (IViewer viewer in m_imageView.Data)
      {
        IIsoSurfaceViewer isoSurfaceViewer = viewer as IIsoSurfaceViewer;
        if (isoSurfaceViewer != null)
        {
          object att = null;
          // Image data is not copied. An empty XYZ image stands in, so a step holds only display
          // settings such as the iso value and opacity.
          if (isoSurfaceViewer.Data is IImage)
          {
            att = new Jaltevio.Images.Image(new Coordinates(AxisEnum.XYZ));
            
            IIsoSurfaceViewer isoSurfaceViewerToAdd = new IsoSurfaceViewer(att as IImage);
            CopyIsoSurfaceViewerProperties(isoSurfaceViewer, isoSurfaceViewerToAdd);

            step.Viewers.Add(isoSurfaceViewerToAdd);
          }
          // For shape sets, a new set is filled with the same shape objects. This gives the new
          // iso-surface viewer the sub-viewers that CopyIsoSurfaceViewerProperties pairs by index.
          if (isoSurfaceViewer.Data is IShapeSet)
          {
            att = new ShapeSet();

            IShapeSet shapeSet = att as IShapeSet;
            foreach (IShape shape in isoSurfaceViewer.Data as IShapeSet)
              shapeSet.Add(shape);

            IIsoSurfaceViewer isoSurfaceViewerToAdd = new IsoSurfaceViewer(att as IShapeSet);
            CopyIsoSurfaceViewerProperties(isoSurfaceViewer, isoSurfaceViewerToAdd);

            step.Viewers.Add(isoSurfaceViewerToAdd);
          }
        }

        // Volume and slice viewers are rebuilt on an empty XYZ image with their settings copied,
        // in the same way as the image-based iso-surface above.
        IVolumeViewer volumeViewer = viewer as IVolumeViewer;
        if (volumeViewer != null && volumeViewer.Data is IImage)
        {
          IVolumeViewer volumeViewerToAdd = new VolumeViewer(new Jaltevio.Images.Image(new Coordinates(AxisEnum.XYZ)));
          CopyVolumeViewerProperties(volumeViewer, volumeViewerToAdd);

          step.Viewers.Add(volumeViewerToAdd);
        }

        ISliceViewer sliceViewer = viewer as ISliceViewer;
        if (sliceViewer != null && sliceViewer.Data is IImage)
        {
          ISliceViewer sliceViewerToAdd = new SliceViewer(new Jaltevio.Images.Image(new Coordinates(AxisEnum.XYZ)));
          CopySliceViewerProperties(sliceViewer, sliceViewerToAdd);

          step.Viewers.Add(sliceViewerToAdd);
        }
      }

      return step;
    }

    /// <summary>
    /// Appends a snapshot of the current view as the new last step and selects it. Opening other
    /// data is blocked from now on, because steps depend on the current set of viewers.
    /// </summary>
    private void OnTsbAddStep_Click(object sender, EventArgs e)
    {
      m_menuFileOpen.Enabled = false;
      m_menuFileLoadProject.Enabled = false;

      Step step = this.createStep();
      
      m_project.Steps.Add(step);

      m_currentStep = m_project.Steps.Count - 1;
      RefreshToolbarButtons();
      m_tsbRemoveStep.Enabled = true;
    }

    /// <summary>
    /// The first, previous, next and last handlers rely on RefreshToolbarButtons having disabled
    /// buttons that would go out of range.
    /// </summary>
    private void OnTsbFirstStep_Click(object sender, EventArgs e)
    {
      m_currentStep = 0;
      LoadStep(m_currentStep);
      RefreshToolbarButtons();
    }

    private void OnTsbPreviousStep_Click(object sender, EventArgs e)
    {
      m_currentStep--;
      LoadStep(m_currentStep);
      RefreshToolbarButtons();
    }

    /// <summary>
    /// Removes the selected step and selects its neighbour. Example: with 3 steps and step 2
    /// selected, removing it leaves 2 steps and moves the selection to 1.
    /// </summary>
    private void OnTsbRemoveStep_Click(object sender, EventArgs e)
    {
      if (m_currentStep > -1 && m_currentStep < m_project.Steps.Count)
      {
        m_project.Steps.RemoveAt(m_currentStep);
        // When the last step is removed the index becomes Count - 1, which is -1 once the list is
        // empty.
        if (m_currentStep > m_project.Steps.Count - 1)
          m_currentStep = m_project.Steps.Count - 1;

        if (m_project.Steps.Count > 0)
          LoadStep(m_currentStep);

        RefreshToolbarButtons();
      }

      // With no steps left, other data can be opened again.
      if (m_project.Steps.Count == 0)
      {
        m_menuFileOpen.Enabled = true;
        m_menuFileLoadProject.Enabled = true;
      }
    }

    private void OnTsbNextStep_Click(object sender, EventArgs e)
    {
      m_currentStep++;
      LoadStep(m_currentStep);
      RefreshToolbarButtons();
    }

    private void OnTsbLastStep_Click(object sender, EventArgs e)
    {
      m_currentStep = m_project.Steps.Count - 1;
      LoadStep(m_currentStep);
      RefreshToolbarButtons();
    }

    /// <summary>
    /// Sets the buttons for running playback. A fresh run restarts at step 0, frame 0; after a
    /// pause the run continues from the stored position.
    /// </summary>
    private void Start()
    {
      this.m_tsbRecord.Enabled = false;
      this.m_tsbPreview.Enabled = false;
      this.m_tsbPause.Enabled = true;
      this.m_tsbStop.Enabled = true;

      if (!m_paused)
      {
        m_currentStep = 0;
        m_currentFrame = 0;
        LoadStep(m_currentStep);
      }
    }

    /// <summary>
    /// Plays the animation without recording: m_recording stays false, so AddFrame renders nothing.
    /// The playback rate sets how many frames each transition gets.
    /// </summary>
    private void OnTsbPreview_Click(object sender, EventArgs e)
    {
      m_aviRecorder.PlayBackFrameRate = (int)m_recorderOptions.m_nUDRecordFPS.Value;
      Start();
      m_timer.Enabled = true;
    }

    /// <summary>
    /// Asks for the recorder settings, checks them, then starts playback with frames sent to the
    /// AVI file, to numbered image files, or to both.
    /// </summary>
    private void OnTsbRecord_Click(object sender, EventArgs e)
    {
      m_recorderOptions.ShowDialog();

      if (!m_recorderOptions.m_checkRecordToAVI.Checked && !m_recorderOptions.m_checkRecordToFiles.Checked)
      {
        MessageBox.Show("The target filename is not set.\nPlease see the Tools\\Options menu.", "Options not set", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      // startAt defaults to the current counter. It is parsed from the start field only for a
      // fresh run that writes files, so a resumed recording keeps its numbering.
      int startAt = m_frameCounter;
      if (!m_paused && m_recorderOptions.m_checkRecordToFiles.Checked && !int.TryParse(m_recorderOptions.m_textRecordStartAt.Text, out startAt))
      {
        MessageBox.Show("The start value is not a number.\nPlease see the Tools\\Recorder Options menu.", "Options not set", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      this.Start();
      m_recording = true;

      // Only a fresh run sets the AVI file name and rate and rewinds the recorder. A resumed run
      // carries on with the same file.
      if (!m_paused && m_recorderOptions.m_checkRecordToAVI.Checked)
      {
        m_aviRecorder.FileName = m_recorderOptions.m_textRecordFilename.Text;
        m_aviRecorder.PlayBackFrameRate = (int)m_recorderOptions.m_nUDRecordFPS.Value;
        m_aviRecorder.Rewind();
      }

      if (!m_paused && m_recorderOptions.m_checkRecordToFiles.Checked)
      {
        // The start value was parsed before playing mode was entered.
        m_frameCounter = startAt;
        if (!Directory.Exists(m_recorderOptions.m_textRecordFolder.Text))
          Directory.CreateDirectory(m_recorderOptions.m_textRecordFolder.Text);
        // Example: folder "C:\out" and prefix "frame" give "C:\out\frame", to which AddFrame
        // appends the counter and extension.
        m_frameFilename = m_recorderOptions.m_textRecordFolder.Text + @"\" + m_recorderOptions.m_textRecordPrefix.Text;
      }

      // Record is called on every start, including a resume after a pause.
      if (m_recorderOptions.m_checkRecordToAVI.Checked)
        m_aviRecorder.Record();

      this.m_timer.Enabled = true;
    }

    /// <summary>
    /// Stops the timer but keeps the step and frame position. Start sees m_paused and does not
    /// rewind.
    /// </summary>
    private void OnTsbPause_Click(object sender, EventArgs e)
    {
      this.m_timer.Enabled = false;
      this.m_paused = true;
      this.m_tsbRecord.Enabled = true;
      this.m_tsbPreview.Enabled = true;
      this.m_tsbPause.Enabled = false;
      this.m_tsbStop.Enabled = true;
    }

    /// <summary>
    /// Ends playback or recording. The recorder's Stop is called only when m_recording is set. Both
    /// flags are cleared so the next start is a fresh run.
    /// </summary>
    private void Stop()
    {
      m_timer.Enabled = false;
      if (m_recording)
        m_aviRecorder.Stop();
      this.m_tsbRecord.Enabled = true;
      this.m_tsbPreview.Enabled = true;
      this.m_tsbPause.Enabled = false;
      this.m_tsbStop.Enabled = false;
      this.m_recording = false;
      this.m_paused = false;
      RefreshToolbarButtons();
    }

    private void OnTsbStop_Click(object sender, EventArgs e)
    {
      this.Stop();
    }

    /// <summary>
    /// Renders one frame per tick. While m_currentFrame &lt; m_nbFrames it interpolates from step
    /// m_currentStep to step m_currentStep + 1. Once the transition is done it moves to the next
    /// step and stops after reaching the last one.
    /// </summary>
    private void OnTimer_Tick(object sender, EventArgs e)
    {
      // Frames per transition are the step duration times the playback rate, with at least 1.
      // Example: a Duration of 2.0 at 25 frames per second gives 50 frames.
      m_nbFrames = (int)(m_project.Steps[m_currentStep].Duration * m_aviRecorder.PlayBackFrameRate);
      if (m_nbFrames < 1) m_nbFrames = 1;

      if (m_currentFrame < m_nbFrames)
      {
        // Fraction of the transition done, from 0 up to just below 1. Example: frame 10 of 50
        // gives 0.2.
        double rf = (double)m_currentFrame / (double)m_nbFrames;

        #region Steps transition

        // Viewers are paired by index with the viewers of both steps. A property is changed only
        // when it differs between the two steps, otherwise the value set by LoadStep stays.
        // Example: IsoValue going from 100 to 200 at rf 0.2 gives 120.
        for (int i = 0; i < m_imageView.Data.Count; i++)
        {
          IViewer currentViewer = m_imageView.Data[i] as IViewer;
          if (currentViewer is ISliceViewer)
          {
            ISliceViewer initialViewer = m_project.Steps[m_currentStep].Viewers[i] as ISliceViewer;
            ISliceViewer finalViewer = m_project.Steps[m_currentStep + 1].Viewers[i] as ISliceViewer;
            ISliceViewer sliceViewer = currentViewer as ISliceViewer;

            if (initialViewer.PlanePosition.X != finalViewer.PlanePosition.X)
              sliceViewer.PlanePosition.X = initialViewer.PlanePosition.X + (finalViewer.PlanePosition.X - initialViewer.PlanePosition.X) * rf;
            if (initialViewer.PlanePosition.Y != finalViewer.PlanePosition.Y)
              sliceViewer.PlanePosition.Y = initialViewer.PlanePosition.Y + (finalViewer.PlanePosition.Y - initialViewer.PlanePosition.Y) * rf;
            if (initialViewer.PlanePosition.Z != finalViewer.PlanePosition.Z)
              sliceViewer.PlanePosition.Z = initialViewer.PlanePosition.Z + (finalViewer.PlanePosition.Z - initialViewer.PlanePosition.Z) * rf;
          }

          if (currentViewer is IIsoSurfaceViewer)
          {
            IIsoSurfaceViewer initialViewer = m_project.Steps[m_currentStep].Viewers[i] as IIsoSurfaceViewer;
            IIsoSurfaceViewer finalViewer = m_project.Steps[m_currentStep + 1].Viewers[i] as IIsoSurfaceViewer;
            IIsoSurfaceViewer surfaceViewer = currentViewer as IIsoSurfaceViewer;

            if (initialViewer.IsoValue != finalViewer.IsoValue)
              surfaceViewer.IsoValue = initialViewer.IsoValue + (finalViewer.IsoValue - initialViewer.IsoValue) * rf;
            if (initialViewer.Opacity != finalViewer.Opacity)
              surfaceViewer.Opacity = initialViewer.Opacity + (finalViewer.Opacity - initialViewer.Opacity) * rf;

            // For shape sets, each sub-viewer's opacity is interpolated the same way, with
            // sub-viewers paired by index.
            if (currentViewer.Data is IShapeSet)
            {
              Jaltevio.Windows.IViewerCollection initialViewers = (initialViewer as IsoSurfaceViewer).Viewers, 
                finalViewers = (finalViewer as IsoSurfaceViewer).Viewers, 
                viewers = (surfaceViewer as IsoSurfaceViewer).Viewers;

              for (int j = 0; j < initialViewers.Count; j++)
              {
                IIsoSurfaceViewer initialShapeSetViewer = initialViewers[j] as IIsoSurfaceViewer,
                  finalShapeSetViewer = finalViewers[j] as IIsoSurfaceViewer,
                  shapeSetViewer = viewers[j] as IIsoSurfaceViewer;

                if (initialShapeSetViewer.Opacity != finalShapeSetViewer.Opacity)
                  shapeSetViewer.Opacity = initialShapeSetViewer.Opacity + (finalShapeSetViewer.Opacity - initialShapeSetViewer.Opacity) * rf;
              }
            }
          }
        }

        // The camera path for the whole transition is computed once, at its first frame.
        if (m_currentFrame == 0)
        {
          m_frames.Clear();
          // Holds m_nbFrames + 1 entries so that index m_nbFrames holds the end pose, while only
          // indices 0 to m_nbFrames - 1 are displayed.
          for (int i = 0; i <= m_nbFrames; i++ )
            m_frames.Add(new Step());

          // Without revolutions, the two ends are copies of the two steps' cameras and BuildFrame
          // fills every index in between.
          if (m_project.Steps[m_currentStep].Revolutions == 0)
          {
            double initialDist = GetPointDistance(m_project.Steps[m_currentStep].FocalPoint, m_project.Steps[m_currentStep].Position);
            double finalDist = GetPointDistance(m_project.Steps[m_currentStep + 1].FocalPoint, m_project.Steps[m_currentStep + 1].Position);
            CopyCameraProperties(m_project.Steps[m_currentStep], m_frames[0]);
            CopyCameraProperties(m_project.Steps[m_currentStep + 1], m_frames[m_nbFrames]);
            BuildFrame(0, m_nbFrames, initialDist, finalDist);
          } 
          else
          {
            #region Revolution section

            // Finding in wich direction the final position is.
            ICoordinatesD v1 = new CoordinatesD((double)(m_project.Steps[m_currentStep].Position.X - m_project.Steps[m_currentStep].FocalPoint.X), 
              (double)(m_project.Steps[m_currentStep].Position.Y - m_project.Steps[m_currentStep].FocalPoint.Y), 
              (double)(m_project.Steps[m_currentStep].Position.Z - m_project.Steps[m_currentStep].FocalPoint.Z));
            ICoordinatesD v2 = new CoordinatesD((double)(m_project.Steps[m_currentStep + 1].Position.X - m_project.Steps[m_currentStep + 1].FocalPoint.X), 
              (double)(m_project.Steps[m_currentStep + 1].Position.Y - m_project.Steps[m_currentStep + 1].FocalPoint.Y), 
              (double)(m_project.Steps[m_currentStep + 1].Position.Z - m_project.Steps[m_currentStep + 1].FocalPoint.Z));

            // The camera offsets from the focal point in both steps are compared using
            // GetVectorAngle. When the result is below π/2, the first frame uses the camera of the
            // step being left, otherwise the camera of the next step.
            if (GetVectorAngle(v1, v2) < Math.PI / 2)
              CopyCameraProperties(m_project.Steps[m_currentStep], m_frames[0]);
            else
              CopyCameraProperties(m_project.Steps[m_currentStep + 1], m_frames[0]);

            #endregion
          }
        }

        // Applies the precomputed camera for this frame to the view.
        m_imageView.Camera.FocalPoint = m_frames[m_currentFrame].FocalPoint;
        m_imageView.Camera.Position = m_frames[m_currentFrame].Position;
        m_imageView.Camera.ViewUp = m_frames[m_currentFrame].ViewUp;

        #endregion

        RefreshStatusCurrentFrame();
        // The frame index is advanced before AddFrame, so the status bar above showed the frame
        // number being rendered.
        m_currentFrame++;
        this.AddFrame();
      }
      else
      {
        // The transition is complete: the next step becomes the start of the new transition, and
        // LoadStep applies its exact settings.
        m_currentFrame = 0;
        m_currentStep++;
        m_nbFrames = (int)(m_project.Steps[m_currentStep].Duration * m_aviRecorder.PlayBackFrameRate);
        if (m_nbFrames < 1) m_nbFrames = 1;

        RefreshStatusCurrentFrame();

        LoadStep(m_currentStep);
        // Playback stops on reaching the last step, after capturing its frame. Example: with 3
        // steps, after the 1→2 transition m_currentStep is 2, which is greater than 1, so it
        // stops. This keeps Steps[m_currentStep + 1] in range during transitions.
        if (m_currentStep > m_project.Steps.Count - 2)
        {
          this.AddFrame();
          Stop();
        }
      }
    }

    /// <summary>
    /// Fills camera frames between indices first and last by splitting the range in half again and
    /// again. Each call sets the middle index from the two ends and then handles both halves. Every
    /// index strictly between the outer ends gets set once, and recursion depth grows with log2 of
    /// m_nbFrames.
    /// </summary>
    private void BuildFrame(int first, int last, double initialDist, double finalDist)
    {
      int middle = (first + last) / 2;
      // A range with no index strictly inside it, such as 4 to 5, has nothing to fill.
      if (middle == first || middle == last) return;

      // The fraction is taken over the sub-range; the distance uses the fraction over the whole
      // transition (middle / m_nbFrames).
      double rf = (double)(middle - first) / (double)(last - first);
      
      #region Calculating Focal position

      // Target distance from the focal point, changing linearly over the whole transition.
      // Example: distances 10 and 20 with middle 25 of 50 give 15.
      double distModule = initialDist + (finalDist - initialDist) * ((double)middle / (double)m_nbFrames);
      ICoordinatesD p, pRel, pf;
      double u, dp;
      // p is the middle frame's own FocalPoint object, so the assignments below update that frame
      // directly. The focal point is interpolated linearly between the two ends of the range.
      p = m_frames[middle].FocalPoint;
      
      p.X = m_frames[first].FocalPoint.X + (m_frames[last].FocalPoint.X - m_frames[first].FocalPoint.X) * rf;
      p.Y = m_frames[first].FocalPoint.Y + (m_frames[last].FocalPoint.Y - m_frames[first].FocalPoint.Y) * rf;
      p.Z = m_frames[first].FocalPoint.Z + (m_frames[last].FocalPoint.Z - m_frames[first].FocalPoint.Z) * rf;
      
      // Linear interpolation of the camera position between the two ends of the range. Its offset
      // from the new focal point is then scaled to length distModule.
      pf = new CoordinatesD((double)(m_frames[first].Position.X + (m_frames[last].Position.X - m_frames[first].Position.X) * rf), 
        (double)(m_frames[first].Position.Y + (m_frames[last].Position.Y - m_frames[first].Position.Y) * rf), 
        (double)(m_frames[first].Position.Z + (m_frames[last].Position.Z - m_frames[first].Position.Z) * rf));

      // Distance from the new focal point to the linearly interpolated position. Dividing by it
      // turns the offset into a length of distModule.
      dp = GetPointDistance(m_frames[middle].FocalPoint, pf);
      
      pRel = new CoordinatesD((double)(pf.X - m_frames[middle].FocalPoint.X), (double)(pf.Y - m_frames[middle].FocalPoint.Y), (double)(pf.Z - m_frames[middle].FocalPoint.Z));

      u = distModule / dp;

      pRel = new CoordinatesD((double)(pRel.X * u), (double)(pRel.Y * u), (double)(pRel.Z * u));

      m_frames[middle].Position.X = pRel.X + m_frames[middle].FocalPoint.X;
      m_frames[middle].Position.Y = pRel.Y + m_frames[middle].FocalPoint.Y;
      m_frames[middle].Position.Z = pRel.Z + m_frames[middle].FocalPoint.Z;
      
      #endregion

      // The view-up vector is interpolated linearly, component by component.
      m_frames[middle].ViewUp.X = m_frames[first].ViewUp.X + (m_frames[last].ViewUp.X - m_frames[first].ViewUp.X) * rf;
      m_frames[middle].ViewUp.Y = m_frames[first].ViewUp.Y + (m_frames[last].ViewUp.Y - m_frames[first].ViewUp.Y) * rf;
      m_frames[middle].ViewUp.Z = m_frames[first].ViewUp.Z + (m_frames[last].ViewUp.Z - m_frames[first].ViewUp.Z) * rf;

      // Both halves are filled after the middle, because each half uses the middle frame as one of
      // its ends.
      BuildFrame(first, middle, initialDist, finalDist);
      BuildFrame(middle, last, initialDist, finalDist);
    }

    /// <summary>
    /// Acos of the normalised dot product gives the angle between the vectors in [0, π]. Asin of
    /// the normalised cross-product length gives a value in [0, π/2]. When they differ, the angle
    /// is returned negated. Example: vectors 120° apart give 2π/3 and π/3, so −2π/3 is returned;
    /// perpendicular vectors give π/2 from both. A zero-length vector makes both values NaN and the
    /// result NaN.
    /// </summary>
    private double GetVectorAngle(ICoordinatesD v1, ICoordinatesD v2)
    {
      // Angle between vectors and directions with dot product
      double angle = Math.Acos(GetScalarProduct(v1, v2) / (GetVectorNorm(v1) * GetVectorNorm(v2)));

      // Cross product of v1 and v2.
      ICoordinatesD cp = new CoordinatesD((double)(v1.Y * v2.Z - v1.Z * v2.Y), (double)(v1.Z * v2.X - v1.X * v2.Z), (double)(v1.X * v2.Y - v1.Y * v2.X));

      double wrappedAngle = Math.Asin(GetVectorNorm(cp) / (GetVectorNorm(v1) * GetVectorNorm(v2)));

      if (angle != wrappedAngle)
        return -angle;
      else
        return angle;
    }

    private double GetScalarProduct(ICoordinatesD v1, ICoordinatesD v2)
    {   
      return (double)(v1.X * v2.X + v1.Y * v2.Y + v1.Z * v2.Z);
    }

    /// <summary>
    /// Euclidean distance between two points, as the length of their difference.
    /// </summary>
    private double GetPointDistance(ICoordinatesD p1, ICoordinatesD p2)
    {
      return GetVectorNorm(new CoordinatesD((double)(p1.X - p2.X), (double)(p1.Y - p2.Y), (double)(p1.Z - p2.Z)));
    }

    /// <summary>
    /// Euclidean length of a vector.
    /// </summary>
    private double GetVectorNorm(ICoordinatesD v)
    {
      return Math.Sqrt((double)(v.X * v.X + v.Y * v.Y + v.Z * v.Z));
    }

    /// <summary>
    /// Does nothing unless recording. Otherwise it renders the view into a new image, raises
    /// ImageAvailable with it, and writes it to a numbered file when file output is enabled.
    /// </summary>
    private void AddFrame()
    {
        // Send frame to recorder.
        if (m_recording)
        {
          Jaltevio.Images.IImage frame = new Jaltevio.Images.Image();   // Start new frame
          m_imageView.DrawToImage(frame);                                    // Draw it
          if (m_imageAvailable != null)                                      // Send it
            m_imageAvailable.Invoke(this, new ImageAvailableEventArgs(frame));

          if (m_recorderOptions.m_checkRecordToFiles.Checked)
          {
            // Example: prefix path "C:\out\frame", counter 7 with format "0000", empty suffix and
            // format "png" give "C:\out\frame0007.png". The counter goes up after each file.
            frame.Write(m_frameFilename + (m_frameCounter++).ToString(m_recorderOptions.m_textRecordCounterFormat.Text) + m_recorderOptions.m_textRecordSuffix.Text + "." + m_recorderOptions.m_comboRecordFileFormat.Text);
          }
        }
    }    

    #endregion

    #region Utility functions

    /// <summary>
    /// The three camera vectors are cloned, so dest gets its own vector objects. Steps and the
    /// view's camera are both used as ICamera here.
    /// </summary>
    private void CopyCameraProperties(ICamera source, ICamera dest)
    {
      dest.FocalPoint = (source.FocalPoint as ICloneable).Clone() as ICoordinatesD;
      dest.Position = (source.Position as ICloneable).Clone() as ICoordinatesD;
      dest.ViewUp = (source.ViewUp as ICloneable).Clone() as ICoordinatesD;
      dest.ViewAngle = source.ViewAngle;
    }

    /// <summary>
    /// Common viewer settings, which the three type-specific copy methods share.
    /// </summary>
    private void CopyViewerProperties(IViewer source, IViewer dest)
    {
      dest.ScaleFactors = source.ScaleFactors;
      dest.SubSamplingFactors = source.SubSamplingFactors;
      dest.Visible = source.Visible;
      dest.OutlineVisible = source.OutlineVisible;
      dest.OutlineColor = source.OutlineColor;
      dest.Opacity = source.Opacity;
    }

    /// <summary>
    /// For shape sets, the iso-surface settings are copied recursively into each sub-viewer, paired
    /// by index. Both viewers must be IsoSurfaceViewer, and dest must have at least as many
    /// sub-viewers as source.
    /// </summary>
    private void CopyIsoSurfaceViewerProperties(IIsoSurfaceViewer source, IIsoSurfaceViewer dest)
    {
      dest.Color = source.Color;
      dest.IsoValue = source.IsoValue;
      dest.RepresentationMode = source.RepresentationMode;

      this.CopyViewerProperties(source, dest);

      IShapeSet shapeSet = source.Data as IShapeSet;
      if (shapeSet != null)
      {
        Jaltevio.Windows.IViewerCollection sourceViewers = (source as IsoSurfaceViewer).Viewers, 
          destViewers = (dest as IsoSurfaceViewer).Viewers;
        // Each sub-viewer of source is copied onto the sub-viewer of dest at the same index.
        for (int i = 0; i < sourceViewers.Count; i++)
          this.CopyIsoSurfaceViewerProperties(sourceViewers[i] as IIsoSurfaceViewer, destViewers[i] as IIsoSurfaceViewer);
      }
    }

    /// <summary>
    /// The palette is cloned when there is one, and cleared when there is none.
    /// </summary>
    private void CopyVolumeViewerProperties(IVolumeViewer source, IVolumeViewer dest)
    {
      if (source.Palette != null)
        dest.Palette = (source.Palette as ICloneable).Clone() as IPalette;
      else
        dest.Palette = null;
      this.CopyViewerProperties(source, dest);
    }

    /// <summary>
    /// The plane normal and position are cloned, so later interpolation of the view's plane
    /// position does not change the stored step.
    /// </summary>
    private void CopySliceViewerProperties(ISliceViewer source, ISliceViewer dest)
    {
      this.CopyViewerProperties(source, dest);

      dest.NormalVector = (source.NormalVector as ICloneable).Clone() as ICoordinatesD;
      dest.PlanePosition = (source.PlanePosition as ICloneable).Clone() as ICoordinatesD;
      dest.PlaneCount = source.PlaneCount;
      dest.PlaneSpacing = source.PlaneSpacing;
      if (source.Palette != null)
        dest.Palette = (source.Palette as ICloneable).Clone() as IPalette;
      else
        dest.Palette = null;
    }

    /// <summary>
    /// Applies a step to the view: background, camera, then each viewer's settings taken from the
    /// step viewer at the same index. A negative index, as used when no step exists, does nothing.
    /// </summary>
    private void LoadStep(int currentStep)
    {
      if (currentStep < 0)
        return;

      Step step = m_project.Steps[currentStep];
      m_imageView.BackColor = step.BackColor;
      m_imageView.Camera.FocalPoint = step.FocalPoint;
      m_imageView.Camera.Position = step.Position;
      m_imageView.Camera.ViewUp = step.ViewUp;
      m_imageView.Camera.ViewAngle = step.ViewAngle;

      // A step with no viewers changes only the background and the camera.
      if (step.Viewers.Count == 0)
        return;

      for (int i = 0; i < m_imageView.Data.Count; i++)
      {
        IViewer viewer = m_imageView.Data[i] as IViewer;
        if (viewer is ISliceViewer)
          CopySliceViewerProperties(step.Viewers[i] as ISliceViewer, viewer as ISliceViewer);
        if (viewer is IIsoSurfaceViewer)
          CopyIsoSurfaceViewerProperties(step.Viewers[i] as IIsoSurfaceViewer, viewer as IIsoSurfaceViewer);
        if (viewer is IVolumeViewer)
          CopyVolumeViewerProperties(step.Viewers[i] as IVolumeViewer, viewer as IVolumeViewer);
      }
    }

    /// <summary>
    /// Enables the toolbar from the project state. Example: with 3 steps and step 0 selected, First
    /// and Previous are off, Next, Last, Preview and Record are on. Stop is always turned off here.
    /// </summary>
    private void RefreshToolbarButtons()
    {
      m_tsbAddStep.Enabled = m_imageView.Data.Count > 0;
      m_tsbFirstStep.Enabled = m_currentStep > 0;
      m_tsbPreviousStep.Enabled = m_currentStep > 0;
      m_tsbRemoveStep.Enabled = m_project.Steps.Count > 0;
      m_tsbNextStep.Enabled = m_currentStep < m_project.Steps.Count - 1;
      m_tsbLastStep.Enabled = m_currentStep < m_project.Steps.Count - 1;
      m_tsbPreview.Enabled = m_project.Steps.Count > 1;
      m_tsbRecord.Enabled = m_project.Steps.Count > 1;
      m_tsbStop.Enabled = false;

      RefreshStatusCurrentStep();
    }

    /// <summary>
    /// The step text is refreshed first because it clears the frame label, which is then set again.
    /// The frame number is shown counting from 1.
    /// </summary>
    private void RefreshStatusCurrentFrame()
    {
      RefreshStatusCurrentStep();

      m_tsslCurrentFrame.Text = "Current frame: " + (m_currentFrame + 1) + " / " + m_nbFrames;
    }

    /// <summary>
    /// The step is shown counting from 1, so having no steps shows "0 / 0". It also clears the
    /// frame label.
    /// </summary>
    private void RefreshStatusCurrentStep()
    {
      m_tsslCurrentStep.Text = "Current step: " + (m_currentStep + 1) + " / " + m_project.Steps.Count;

      m_tsslCurrentFrame.Text = "";
    }

    /// <summary>
    /// Shows the current pixel size of the 3D view.
    /// </summary>
    private void RefreshStatusSize()
    {
      m_tsslCurrentSize.Text = "Size: " + m_imageView.Width + " / " + m_imageView.Height;
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Disposes the components registered in the container (timer, image list, viewer menu) along
    /// with the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the menus, split container, dialogs, viewer menu, toolbar image list and timer. The
    /// image list keys are the ones AddMainToolbar refers to. The timer ticks every 500 ms, so
    /// playback on screen runs at two frames per second whatever the recording frame rate.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
      this.m_menuStrip = new MenuStrip();
      this.m_menuFile = new ToolStripMenuItem();
      this.m_menuFileOpen = new ToolStripMenuItem();
      this.m_menuFileSeparator1 = new ToolStripSeparator();
      this.m_menuFileLoadProject = new ToolStripMenuItem();
      this.m_menuFileSaveProject = new ToolStripMenuItem();
      this.m_menuFileSeparator2 = new ToolStripSeparator();
      this.m_menuFileExit = new ToolStripMenuItem();
      this.m_menuTools = new ToolStripMenuItem();
      this.m_menuToolsOptions = new ToolStripMenuItem();
      this.m_menuToolsRecorderOptions = new ToolStripMenuItem();
      this.m_splitContainer = new SplitContainer();
      this.m_openFileDialog = new OpenFileDialog();
      this.m_contextMenuStripViewer = new ContextMenuStrip(this.components);
      this.m_tsmiViewerIsoSurface = new ToolStripMenuItem();
      this.m_tsmiViewerVolume = new ToolStripMenuItem();
      this.m_tsmiViewerSlice = new ToolStripMenuItem();
      this.m_tsmiViewerSeparator = new ToolStripSeparator();
      this.m_tsmiViewerCancel = new ToolStripMenuItem();
      this.m_imageListMain = new ImageList(this.components);
      this.m_timer = new System.Windows.Forms.Timer(this.components);
      this.m_projectSaveFileDialog = new SaveFileDialog();
      this.m_projectOpenFileDialog = new OpenFileDialog();
      this.m_menuStrip.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).BeginInit();
      this.m_splitContainer.SuspendLayout();
      this.m_contextMenuStripViewer.SuspendLayout();
      this.SuspendLayout();
      //
      // m_menuStrip
      //
      this.m_menuStrip.Items.AddRange(new ToolStripItem[] {
                                                            this.m_menuFile,
                                                            this.m_menuTools});
      this.m_menuStrip.Location = new System.Drawing.Point(0, 0);
      this.m_menuStrip.Name = "m_menuStrip";
      this.m_menuStrip.Size = new System.Drawing.Size(986, 24);
      this.m_menuStrip.TabIndex = 1;
      this.m_menuStrip.Text = "menuStrip1";
      //
      // m_menuFile
      //
      this.m_menuFile.DropDownItems.AddRange(new ToolStripItem[] {
                                                                   this.m_menuFileOpen,
                                                                   this.m_menuFileSeparator1,
                                                                   this.m_menuFileLoadProject,
                                                                   this.m_menuFileSaveProject,
                                                                   this.m_menuFileSeparator2,
                                                                   this.m_menuFileExit});
      this.m_menuFile.Name = "m_menuFile";
      this.m_menuFile.Size = new System.Drawing.Size(37, 20);
      this.m_menuFile.Text = "File";
      //
      // m_menuFileOpen
      //
      this.m_menuFileOpen.Name = "m_menuFileOpen";
      this.m_menuFileOpen.ShortcutKeys = Keys.Control | Keys.O;
      this.m_menuFileOpen.Size = new System.Drawing.Size(255, 22);
      this.m_menuFileOpen.Text = "Open 3D Image/ObjectSet";
      this.m_menuFileOpen.Click += new System.EventHandler(this.OnMenuFileOpen_Click);
      //
      // m_menuFileSeparator1
      //
      this.m_menuFileSeparator1.Name = "m_menuFileSeparator1";
      this.m_menuFileSeparator1.Size = new System.Drawing.Size(252, 6);
      //
      // m_menuFileLoadProject
      //
      this.m_menuFileLoadProject.Name = "m_menuFileLoadProject";
      this.m_menuFileLoadProject.Size = new System.Drawing.Size(255, 22);
      this.m_menuFileLoadProject.Text = "Load Project...";
      this.m_menuFileLoadProject.Click += new System.EventHandler(this.OnMenuFileLoadProject_Click);
      //
      // m_menuFileSaveProject
      //
      this.m_menuFileSaveProject.Name = "m_menuFileSaveProject";
      this.m_menuFileSaveProject.Size = new System.Drawing.Size(255, 22);
      this.m_menuFileSaveProject.Text = "Save Project...";
      this.m_menuFileSaveProject.Click += new System.EventHandler(this.OnMenuFileSaveProject_Click);
      //
      // m_menuFileSeparator2
      //
      this.m_menuFileSeparator2.Name = "m_menuFileSeparator2";
      this.m_menuFileSeparator2.Size = new System.Drawing.Size(252, 6);
      //
      // m_menuFileExit
      //
      this.m_menuFileExit.Name = "m_menuFileExit";
      this.m_menuFileExit.Size = new System.Drawing.Size(255, 22);
      this.m_menuFileExit.Text = "Exit";
      this.m_menuFileExit.Click += new System.EventHandler(this.OnMenuFileExit_Click);
      //
      // m_menuTools
      //
      this.m_menuTools.DropDownItems.AddRange(new ToolStripItem[] {
                                                                    this.m_menuToolsOptions,
                                                                    this.m_menuToolsRecorderOptions});
      this.m_menuTools.Name = "m_menuTools";
      this.m_menuTools.Size = new System.Drawing.Size(47, 20);
      this.m_menuTools.Text = "Tools";
      //
      // m_menuToolsOptions
      //
      this.m_menuToolsOptions.Name = "m_menuToolsOptions";
      this.m_menuToolsOptions.Size = new System.Drawing.Size(166, 22);
      this.m_menuToolsOptions.Text = "Step Editor";
      this.m_menuToolsOptions.Click += new System.EventHandler(this.OnMenuToolsOptions_Click);
      //
      // m_menuToolsRecorderOptions
      //
      this.m_menuToolsRecorderOptions.Name = "m_menuToolsRecorderOptions";
      this.m_menuToolsRecorderOptions.Size = new System.Drawing.Size(166, 22);
      this.m_menuToolsRecorderOptions.Text = "Recorder Options";
      this.m_menuToolsRecorderOptions.Click += new System.EventHandler(this.OnMenuToolsRecorderOptions_Click);
      //
      // m_splitContainer
      //
      this.m_splitContainer.Dock = DockStyle.Fill;
      this.m_splitContainer.Location = new System.Drawing.Point(0, 24);
      this.m_splitContainer.Name = "m_splitContainer";
      this.m_splitContainer.Size = new System.Drawing.Size(986, 545);
      this.m_splitContainer.SplitterDistance = 508;
      this.m_splitContainer.TabIndex = 2;
      //
      // m_openFileDialog
      //
      this.m_openFileDialog.FileName = "openFileDialog1";
      //
      // m_contextMenuStripViewer
      //
      this.m_contextMenuStripViewer.Items.AddRange(new ToolStripItem[] {
                                                                         this.m_tsmiViewerIsoSurface,
                                                                         this.m_tsmiViewerVolume,
                                                                         this.m_tsmiViewerSlice,
                                                                         this.m_tsmiViewerSeparator,
                                                                         this.m_tsmiViewerCancel});
      this.m_contextMenuStripViewer.Name = "m_contextMenuStripViewer";
      this.m_contextMenuStripViewer.Size = new System.Drawing.Size(129, 98);
      //
      // m_tsmiViewerIsoSurface
      //
      this.m_tsmiViewerIsoSurface.Name = "m_tsmiViewerIsoSurface";
      this.m_tsmiViewerIsoSurface.Size = new System.Drawing.Size(128, 22);
      this.m_tsmiViewerIsoSurface.Text = "IsoSurface";
      this.m_tsmiViewerIsoSurface.Click += new System.EventHandler(this.OnTsmiViewerIsoSurface_Click);
      //
      // m_tsmiViewerVolume
      //
      this.m_tsmiViewerVolume.Name = "m_tsmiViewerVolume";
      this.m_tsmiViewerVolume.Size = new System.Drawing.Size(128, 22);
      this.m_tsmiViewerVolume.Text = "Volume";
      this.m_tsmiViewerVolume.Click += new System.EventHandler(this.OnTsmiViewerVolume_Click);
      //
      // m_tsmiViewerSlice
      //
      this.m_tsmiViewerSlice.Name = "m_tsmiViewerSlice";
      this.m_tsmiViewerSlice.Size = new System.Drawing.Size(128, 22);
      this.m_tsmiViewerSlice.Text = "Slice";
      this.m_tsmiViewerSlice.Click += new System.EventHandler(this.OnTsmiViewerSlice_Click);
      //
      // m_tsmiViewerSeparator
      //
      this.m_tsmiViewerSeparator.Name = "m_tsmiViewerSeparator";
      this.m_tsmiViewerSeparator.Size = new System.Drawing.Size(125, 6);
      //
      // m_tsmiViewerCancel
      //
      this.m_tsmiViewerCancel.Name = "m_tsmiViewerCancel";
      this.m_tsmiViewerCancel.Size = new System.Drawing.Size(128, 22);
      this.m_tsmiViewerCancel.Text = "Cancel";
      //
      // m_imageListMain
      //
      this.m_imageListMain.ImageStream = ((ImageListStreamer)(resources.GetObject("m_imageListMain.ImageStream")));
      this.m_imageListMain.TransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
      this.m_imageListMain.Images.SetKeyName(0, "AddFrame.bmp");
      this.m_imageListMain.Images.SetKeyName(1, "First.bmp");
      this.m_imageListMain.Images.SetKeyName(2, "Prev.bmp");
      this.m_imageListMain.Images.SetKeyName(3, "RemoveFrame.bmp");
      this.m_imageListMain.Images.SetKeyName(4, "Next.bmp");
      this.m_imageListMain.Images.SetKeyName(5, "Last.bmp");
      this.m_imageListMain.Images.SetKeyName(6, "Preview.bmp");
      this.m_imageListMain.Images.SetKeyName(7, "Pause.bmp");
      this.m_imageListMain.Images.SetKeyName(8, "Stop.bmp");
      this.m_imageListMain.Images.SetKeyName(9, "Record.bmp");
      //
      // m_timer
      //
      this.m_timer.Interval = 500;
      this.m_timer.Tick += new System.EventHandler(this.OnTimer_Tick);
      //
      // m_projectOpenFileDialog
      //
      this.m_projectOpenFileDialog.FileName = "openFileDialog1";
      //
      // Main
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(986, 569);
      this.Controls.Add(this.m_splitContainer);
      this.Controls.Add(this.m_menuStrip);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.m_menuStrip;
      this.Name = "Main";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "3D Movie Generator";
      this.FormClosing += new FormClosingEventHandler(this.OnMain_FormClosing);
      this.Load += new System.EventHandler(this.OnMain_Load);
      this.Resize += new System.EventHandler(this.OnMain_Resize);
      this.m_menuStrip.ResumeLayout(false);
      this.m_menuStrip.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).EndInit();
      this.m_splitContainer.ResumeLayout(false);
      this.m_contextMenuStripViewer.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
