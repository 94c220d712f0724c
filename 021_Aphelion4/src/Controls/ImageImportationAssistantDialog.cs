/*
 * Two-step dialog that imports an image file into the project. The first panel collects the image
 * layout, the second the file or a 3D importation view, and Next on the second step performs the
 * import. Raw 2D files are read directly into an image built from the first step's size, band
 * count, color space and pixel type, while 3D imports go through the second step's importation
 * view. The panel's child order doubles as the step index used by CurrentStep.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.Geometry;

namespace Aphelion4.Controls
{
    public partial class ImageImportationAssistantDialog : Form
    {
        #region Constructor / Properties

        public ImageImportationAssistantDialog()
        {
            this.InitializeComponent();

            this.m_step1.Dock = DockStyle.Fill;
            this.m_step2.Dock = DockStyle.Fill;
            this.m_step2.Visible = false;

            // Add order makes m_step1 index 0 and m_step2 index 1 in m_panel.Controls, matching
            // the CurrentStep values.
            this.m_panel.Controls.Add(m_step1);
            this.m_panel.Controls.Add(m_step2);

            this.m_step2.PropertyChanged += this.OnStep2PropertyChanged;

            // m_currentStep already starts at 0, so this only sets the window title.
            this.CurrentStep = 0;

            ProgressDialog[] progressDialogs = Jaltevio.Library.Application.Get<ProgressDialog>(true);
            // Takes the first ProgressDialog found, or null if there is none.
            this.m_progressDialog = progressDialogs != null && progressDialogs.Length > 0 ? progressDialogs[0] : null;

            this.m_timer.Interval = 10;
            this.m_timer.Tick += this.OnTimerTick;
        }

        public ImageImportationAssistantStep1 Step1 { get { return this.m_step1; } }
        public ImageImportationAssistantStep2 Step2 { get { return this.m_step2; } }
        public int CurrentStep
        {
            get
            {
                return this.m_currentStep;
            }
            set
            {
                if (value != this.m_currentStep)
                {
                    // The old step is hidden by index before switching, so only one step is ever
                    // shown.
                    this.m_panel.Controls[this.m_currentStep].Visible = false;

                    this.m_currentStep = value;

                    this.m_panel.Controls[this.m_currentStep].Visible = true;
                    this.m_buttonBack.Enabled = this.m_currentStep > 0;
                    this.m_buttonNext.Enabled = this.m_currentStep < 2;
                    // On the last step Next is relabelled Import, and Step2 learns from step 1
                    // whether the image is 2D or 3D.
                    this.m_buttonNext.Text = this.m_currentStep == 1 ? Jaltevio.Library.LocalizedString("ImageImportationAssistantDialog.Import") : Jaltevio.Library.LocalizedString("ImageImportationAssistantDialog.Next >");
                    if (this.m_currentStep == 1)
                    {
                        this.m_step2.Dimension = this.m_step1.Is3D ? 3 : 2;
                    }

                    this.UpdateFinishButtonState();
                }

                // Runs even when the step is unchanged. The title is one-based, so step 0 reads
                // "Step 1".
                this.Text = string.Format(Jaltevio.Library.LocalizedString("ImageImportationAssistantDialog.Image Importation Assistant (Step {0})"), this.CurrentStep + 1);
            }
        }

        private ImageImportationAssistantStep1 m_step1 = new ImageImportationAssistantStep1();
        private ImageImportationAssistantStep2 m_step2 = new ImageImportationAssistantStep2();

        #endregion

        #region Attributes

        private Jaltevio.System.ProgressDialog m_progressDialog;
        private Jaltevio.System.Timer m_timer = new Jaltevio.System.Timer();
        private DialogResult m_dialogResult;
        private Jaltevio.Images.Image m_image;
        private int m_currentStep;

        #endregion

        #region Events

        private void OnStep2PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            this.UpdateFinishButtonState();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            try
            {
                // Disabling the timer first stops it from firing the import again.
                this.m_timer.Enabled = false;

                this.m_step2.ImportationView.Import(out this.m_image);
            }
            catch (Exception exception)
            {
                exception = Jaltevio.Library.ExceptionHandler.GetException(exception);
                // A cancellation is swallowed without a message and any other error is reported.
                // In both cases m_image is cleared, so the caller sees no image.
                if (!(exception is Jaltevio.System.CancelException))
                {
                    Jaltevio.Library.ExceptionHandler.HandleException(exception);
                }

                this.m_image = null;
            }
            finally
            {
                // The progress context is reset on every path, success or failure.
                ProgressContext.CurrentProgressContext = null;
            }
        }

        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            // The button also carries DialogResult Cancel and is the form's CancelButton.
            this.m_step2.ImportationView.Cancelled = true;
        }

        private void OnButtonNextClick(object sender, EventArgs e)
        {
            if (this.CurrentStep == 1)
            {
                if (this.m_step1.Is3D)
                {
                    #region 3D

                    this.m_image = null;
                    // The 3D import calls the tick handler directly. If it fails, m_image stays
                    // null and nothing is added, but the dialog still closes with OK below.
                    this.OnTimerTick(this.m_timer, EventArgs.Empty);
                    if (m_image != null)
                    {
                        Application.Project.Images.Add(this.m_image);
                        this.m_image = null;
                    }

                    #endregion
                }
                else
                {
                    #region 2D

                    Coordinates size = new Coordinates(this.m_step1.ImageWidth, this.m_step1.ImageHeight, AxisEnum.XY);
                    StorageOrder storageOrder = new StorageOrder("XY");
                    // Example: 3 bands of 640 by 480 give size axes BXY with B = 3 and storage
                    // order "BXY"; a single band keeps XY.
                    if (this.m_step1.ImageBandCount != 1)
                    {
                        size.Axes = AxisEnum.BXY;
                        size.B = this.m_step1.ImageBandCount;
                        storageOrder = new StorageOrder("BXY");
                    }

                    IFormat format = !this.m_step1.IsColor ? (IFormat)new UniformFormat(storageOrder) : new Jaltevio.Images.Color.UniformColorFormat(storageOrder);
                    if (this.m_step1.IsColor)
                    {
                        ((Jaltevio.Images.Color.IColorFormat)format).ColorSpace = this.m_step1.ColorSpace;
                    }
                    format.NumericType = this.m_step1.PixelDataType;

                    Jaltevio.Images.Image image = new Jaltevio.Images.Image(size, format);
                    try
                    {
                        // Reads the raw file using the header size, interleaving and byte swapping
                        // from step 1. On failure the error is reported and the dialog stays open
                        // with no image added.
                        Jaltevio.Images.IO.Functions.Import(image, this.m_step2.FileName, this.m_step1.PixelDataType, this.m_step1.HeaderSize, 0, this.m_step1.Interleaved, this.m_step1.SwapBytes);
                    }
                    catch (Exception exception)
                    {
                        Jaltevio.Library.ExceptionHandler.HandleException(Jaltevio.Library.ExceptionHandler.GetException(exception));
                        return;
                    }
                    // The image takes the file name without its extension, so "scan.raw" becomes
                    // "scan".
                    image.Name = new LIString(System.IO.Path.GetFileNameWithoutExtension(this.m_step2.FileName));

                    Application.Project.Images.Add(image);

                    #endregion
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                this.CurrentStep += 1;
            }
        }

        private void OnButtonBackClick(object sender, EventArgs e)
        {
            if (this.CurrentStep > 0)
            {
                this.CurrentStep -= 1;
            }
        }

        private void UpdateFinishButtonState()
        {
            if (this.m_currentStep == 1)
            {
                // On the last step, Import is enabled for 3D when the importation view allows it
                // and for 2D once a file name has been chosen.
                this.m_buttonNext.Enabled = this.m_step1.Is3D ? this.m_step2.ImportationView.ImportEnabled : !string.IsNullOrEmpty(this.m_step2.FileName);
            }
        }

        #endregion
    }
}
