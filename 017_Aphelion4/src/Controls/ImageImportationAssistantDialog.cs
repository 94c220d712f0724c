#region Namespaces - .Net Framework
using System;
using System.Windows.Forms;
#endregion

#region Namespaces - Aphelion - Open
using Jaltevio.System;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Exception = System.Exception;
#endregion

#region Namespaces - Aphelion - Internal
#endregion

namespace Aphelion4.Controls
{
    /// <summary>
    /// Dialog box displayed when importing an image into Aphelion. This assistant is 
    /// composed of two steps:
    /// 1. Ask for image details
    /// 2. Select the file to import
    /// </summary>
    public class ImageImportationAssistantDialog : Form
    {
        #region Public Properties
        /// <summary>
        /// Gets the step 1.
        /// </summary>
        /// <value>The step 1 of the assistant.</value>
        public ImageImportationAssistantStep1 Step1
        {
            get { return m_step1; }
        }

        /// <summary>
        /// Gets the step 2.
        /// </summary>
        /// <value>The step 2 of the assistant.</value>
        public ImageImportationAssistantStep2 Step2
        {
            get { return m_step2; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the current step of the assistant.
        /// </summary>
        /// <value>The current step of the assistant.</value>
        public int CurrentStep
        {
            get
            {
                return m_currentStep;
            }
            // The value indexes m_panel.Controls, where step 1 sits at index 0 and step 2 at index
            // 1, so only 0 and 1 are valid and any other value throws. Visibility and buttons
            // change only when the value really changes. The title is refreshed on every
            // assignment, which is how the constructor's assignment of 0 sets the first title.
            set
            {
                // Change the index
                if (value != m_currentStep)
                {
                    // Hide the current step
                    m_panel.Controls[m_currentStep].Visible = false;

                    // Set the value
                    m_currentStep = value;

                    // Show the current step
                    m_panel.Controls[m_currentStep].Visible = true;

                    // Configure the enable state of the buttons
                    m_buttonBack.Enabled = (m_currentStep > 0);
                    // On step 1 this is overridden right after by UpdateFinishButtonState, which
                    // decides whether Import can be pressed.
                    m_buttonNext.Enabled = (m_currentStep < 2);

                    // Set the button text (Next) - depending on the step
                    m_buttonNext.Text = m_currentStep == 1 ? Jaltevio.Library.LocalizedString("ImageImportationAssistantDialog.Import") : Jaltevio.Library.LocalizedString("ImageImportationAssistantDialog.Next >");

                    // Set the importation dimension
                    if (m_currentStep == 1)
                        m_step2.Dimension = (m_step1.Is3D ? 3 : 2);

                    // Refresh the state of the finish button
                    UpdateFinishButtonState();
                }

                // Change the title according to the step
                Text = string.Format(Jaltevio.Library.LocalizedString("ImageImportationAssistantDialog.Image Importation Assistant (Step {0})"), CurrentStep + 1);
            }
        }
        #endregion

        #region Members
        /// <summary>
        /// The progress dialog of the application. This property can be null.
        /// </summary>
        private ProgressDialog m_progressDialog;

        /// <summary>
        /// The dialog result.
        /// </summary>
        private DialogResult m_dialogResult;

        /// <summary>
        /// The image that could be imported. This property can be null.
        /// </summary>
        private Image m_image;

        /// <summary>
        /// Contains the step 1 of the assistant.
        /// </summary>
        private ImageImportationAssistantStep1 m_step1 = new ImageImportationAssistantStep1();

        /// <summary>
        /// Contains the step 2 of the assistant.
        /// </summary>
        private ImageImportationAssistantStep2 m_step2 = new ImageImportationAssistantStep2();

        /// <summary>
        /// Timer used to import the image.
        /// </summary>
        private Jaltevio.System.Timer m_timer = new Jaltevio.System.Timer();

        /// <summary>
        /// The current step of the assistant.
        /// </summary>
        private int m_currentStep = 0;
        #endregion

        #region NativeMembers

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel m_panel;
        private Button m_buttonNext;
        private Button m_buttonBack;
        private Button m_buttonCancel;
        
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="T:ImageImportationAssistantDialog"/> class.
        /// </summary>
        public ImageImportationAssistantDialog()
        {
            // Must run first, because it creates m_panel and the buttons used below.
            InitializeComponent();

            // Configure the steps
            m_step1.Dock = DockStyle.Fill;
            m_step2.Dock = DockStyle.Fill;
            // Step 2 is hidden here because the CurrentStep = 0 assignment below changes nothing
            // and so never hides it.
            m_step2.Visible = false;
            // Add order fixes the indices CurrentStep relies on: step 1 at 0, step 2 at 1.
            m_panel.Controls.Add(m_step1);
            m_panel.Controls.Add(m_step2);

            // Set the PropertyChanged of step2
            m_step2.PropertyChanged += OnStep2PropertyChanged;

            // Set the step index
            CurrentStep = 0;

            // Get the progress dialog
            ProgressDialog[] array = Jaltevio.Library.Application.Get<Jaltevio.System.ProgressDialog>(true);
            // Null when the application returns no progress dialog; otherwise the first one is
            // kept.
            m_progressDialog = (array == null || array.Length == 0) ? null : array[0];

            // Configure the timer
            m_timer.Interval = 10;
            // The tick handler disables the timer before importing, so each enabling runs at most
            // one import.
            m_timer.Tick += OnTimerTick;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Called when the PropertyChanged event of step2 has been raised - update the finish
        /// button state.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnStep2PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Step 2 raises PropertyChanged on a new file name and also forwards the importation
            // view's changes, so the Import button follows both.
            UpdateFinishButtonState();
        }

        /// <summary>
        /// Called when the timer tick occurs - this will import the image using the
        /// properties.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnTimerTick(object sender, EventArgs e)
        {
            // We want to avoid any exception
            try
            {
                // Disable the timer
                m_timer.Enabled = false;

                // Do the import
                m_step2.ImportationView.Import(out m_image);
            }
            catch (Exception exception)
            {
                // The type test is made on the exception GetException returns, not on the one
                // caught. A CancelException means the user stopped the import and is dropped
                // silently; any other exception is reported. Either way m_image ends null.
                exception = Jaltevio.Library.ExceptionHandler.GetException(exception);
                if (exception is CancelException)
                {
                    // Nothing to do - when pressing cancel, a cancel is thrown, this
                    // exception does not need to be handled.
                }
                else
                {
                    // Handle the exception
                    Jaltevio.Library.ExceptionHandler.HandleException(exception);
                }

                // Set the image to null
                m_image = null;
            }
            finally
            {
                #region cancel progress dialog if open

                // Done in finally so the progress context is cleared after success, cancel and
                // error alike.
                ProgressContext.CurrentProgressContext = null;

                #endregion
            }
        }

        /// <summary>
        /// Called when the user click the Cancel button - this will inform the factory
        /// that it is to cancel its work (loading).
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            // The button's DialogResult closes the dialog; this flag also tells the importation
            // view to stop an import in progress.
            m_step2.ImportationView.Cancelled = true;
        }

        /// <summary>
        /// Called when the user click the Next (or Import) button - pass to the next step if
        /// not already done !
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnButtonNextClick(object sender, EventArgs e)
        {
            // Step two - do the import !
            if (CurrentStep == 1)
            {
                // 3D stacks are imported by the importation view itself. m_image is cleared first
                // so an image left from an earlier attempt is never added. When the view returns
                // null nothing is added, yet the dialog still closes with OK.
                if (m_step1.Is3D)
                {
                    m_image = null;
                    OnTimerTick(m_timer, EventArgs.Empty);
                    if (m_image != null)
                    {
                        Application.Project.Images.Add(m_image);
                        // Dropped after adding so the dialog keeps no reference to an image now
                        // held by the project.
                        m_image = null;
                    }
                }
                else
                {
                    #region geometry

                    // Create the coordinates
                    Coordinates coordinates = new Coordinates(m_step1.ImageWidth, m_step1.ImageHeight, AxisEnum.X | AxisEnum.Y);

                    // Create the storage order
                    StorageOrder storageOrder = new StorageOrder("XY");

                    // Deal with the bands if any
                    if (m_step1.ImageBandCount != 1)
                    {
                        // Setup the coordinates
                        coordinates.Axes = AxisEnum.X | AxisEnum.Y | AxisEnum.B;
                        // Any band count other than 1 adds a B axis and the "BXY" order. Example:
                        // 640 x 480 with 3 bands gives X=640, Y=480, B=3.
                        coordinates.B = m_step1.ImageBandCount;

                        // Setup the storage order
                        storageOrder = new StorageOrder("BXY");
                    }

                    #endregion

                    #region format

                    // Create the format
                    IFormat format = !m_step1.IsColor ? (IFormat)new UniformFormat(storageOrder) : new Jaltevio.Images.Color.UniformColorFormat(storageOrder);
                    // The cast holds only because the same IsColor test chose UniformColorFormat
                    // just above, so the two tests must change together.
                    if (m_step1.IsColor)
                        ((Jaltevio.Images.Color.IColorFormat)format).ColorSpace = m_step1.ColorSpace;
                    // The pixel type from step 1 is used both for the format and for reading the
                    // file, so the two always agree.
                    format.NumericType = m_step1.PixelDataType;

                    #endregion

                    #region data source

                    // Create the image to import
                    Image newImage = new Image(coordinates, format);

                    // Import the image
                    try
                    {
                        Jaltevio.Images.IO.Functions.Import(newImage, m_step2.FileName, m_step1.PixelDataType, 
                                         m_step1.HeaderSize, 0, m_step1.Interleaved, 
                                         m_step1.SwapBytes);
                    }
                    catch (Exception exception)
                    {
                        Jaltevio.Library.ExceptionHandler.HandleException(Jaltevio.Library.ExceptionHandler.GetException(exception));
                        return;
                    }

                    #endregion

                    #region finish

                    // Set its name
                    newImage.Name = new Jaltevio.System.LIString(System.IO.Path.GetFileNameWithoutExtension(m_step2.FileName));

                    // Add the image to the project
                    Application.Project.Images.Add(newImage);

                    #endregion
                }

                // Close the dialog
                DialogResult = DialogResult.OK;
                // DialogResult is set before Close so the caller sees OK; the 2D and 3D paths both
                // end here.
                Close();
            }
            else
                CurrentStep++;
        }

        /// <summary>
        /// Called when the user click the Back button - go back to the previous step if
        /// not already done !
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnButtonBackClick(object sender, EventArgs e)
        {
            // Back stays enabled on step 0, because the constructor's assignment of 0 changes
            // nothing; there is no step before it.
            if (CurrentStep > 0)
                CurrentStep--;
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Updates the state of the finish button.
        /// </summary>
        private void UpdateFinishButtonState()
        {
            // Only step 1 is checked; on step 0 the state set by CurrentStep stands. For 2D a
            // non-empty file name is enough, and the file itself is not checked here. For 3D the
            // importation view decides.
            if (m_currentStep == 1)
            {
                if (m_step1.Is3D)
                {
                    m_buttonNext.Enabled = m_step2.ImportationView.ImportEnabled;
                }
                else
                {
                    m_buttonNext.Enabled = !String.IsNullOrEmpty(m_step2.FileName);
                }
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageImportationAssistantDialog));
            m_panel = new System.Windows.Forms.Panel();
            m_buttonNext = new System.Windows.Forms.Button();
            m_buttonBack = new System.Windows.Forms.Button();
            m_buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_panel
            // 
            resources.ApplyResources(m_panel, "m_panel");
            m_panel.Name = "m_panel";
            // 
            // m_buttonNext
            // 
            resources.ApplyResources(m_buttonNext, "m_buttonNext");
            m_buttonNext.Name = "m_buttonNext";
            m_buttonNext.UseVisualStyleBackColor = true;
            m_buttonNext.Click += OnButtonNextClick;
            // 
            // m_buttonBack
            // 
            resources.ApplyResources(m_buttonBack, "m_buttonBack");
            m_buttonBack.Name = "m_buttonBack";
            m_buttonBack.UseVisualStyleBackColor = true;
            m_buttonBack.Click += OnButtonBackClick;
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(m_buttonCancel, "m_buttonCancel");
            m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_buttonCancel.Name = "m_buttonCancel";
            m_buttonCancel.UseVisualStyleBackColor = true;
            m_buttonCancel.Click += OnButtonCancelClick;
            // 
            // ImageImportationAssistantDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = m_buttonCancel;
            this.Controls.Add(m_buttonCancel);
            this.Controls.Add(m_buttonBack);
            this.Controls.Add(m_buttonNext);
            this.Controls.Add(m_panel);
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "ImageImportationAssistantDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
