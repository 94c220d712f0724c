/*
 * Loads a composition image at startup and, when Start is clicked, runs a fixed chain of
 * image-processing steps on it and on a second topography image to segment the Co phase and the WC
 * grains. Each step writes into new or reused Image objects, puts its result at index 0 of the
 * image view and calls ShowText, which repaints and then pauses for the delay set in the options
 * form. The whole chain runs on the UI thread, and the wait cursor serves as the busy flag. At the
 * end the view shows the input image with two cluster bitmaps drawn over it.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Images.IO;
using Jaltevio.Images.Filtering;
using Jaltevio.Images.Segmentation;
using Jaltevio.Images.EdgeDetection;
using Jaltevio.Images.Logic;
using Jaltevio.Images.Measurements;
using Jaltevio.Images.Morphology.OpeningClosing;
using Jaltevio.Images.Morphology.Geodesy;
using Jaltevio.Images.Morphology.Segmentation;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.Bitmaps.Generation;
using Jaltevio.Drawing;
using Jaltevio.Math;
using static Jaltevio.Library;

namespace WCCo
{
    public partial class MainForm
    {
        // Options Form
        private OptionsForm m_optionsForm;

        // Input image
        private Image m_imageInput;

        // Image view
        private ImageView m_imageView1;

        /// <summary>
        /// Subscribes to Load and creates the options form before InitializeComponent, so both
        /// exist before any menu click can reach them.
        /// </summary>
        public MainForm()
        {
            Load += MainForm_Load;

            // Create Options Form
            m_optionsForm = new OptionsForm();

            // For Windows Forms Designer support
            InitializeComponent();

            // Create image views
            m_imageView1 = new ImageView();
            // The view is added to Panel1 only after InitializeComponent has created the split
            // container; Panel2 already holds the text box.
            m_imageView1.Dock = DockStyle.Fill;
            m_splitContainer.Panel1.Controls.Add(m_imageView1);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Set images folder
                string folder = System.Windows.Forms.Application.ExecutablePath;
                // Lowercasing the whole path lets the Replace match the executable name whatever
                // its casing, and the result points to an Images folder three levels above the
                // executable's folder.
                folder = folder.ToLower();
                folder = folder.Replace(@"wcco.exe", @"..\..\..\Images");
                Jaltevio.Images.IO.Globals.ImageFolders.Add(folder);

                // Read input image
                m_imageInput = new Image();
                // Only a file name is given, so the read relies on the folder list filled just
                // above.
                m_imageInput.Read("WCCo_SEM_CBE.tif");
                m_imageView1.Data.Add(m_imageInput);

                // Display text
                ShowText("WC-Co observed on SEM\n" +
                    "Scattered electron composition image\n\nClick on start to process the image  ", 0);
            }
            catch (System.Exception ex)
            {
                // Nothing can be processed without the input image, so any failure here is
                // reported and the application closes.
                ExceptionHandler.HandleException(ex);
                System.Windows.Forms.Application.Exit();
            }
        }

        /// <summary>
        /// DoEvents handles queued messages so the new text and the current image are painted
        /// before Sleep blocks the UI thread for the given number of milliseconds. A time of 0
        /// means no pause.
        /// </summary>
        private void ShowText(string text, int time)
        {
            m_richTextBoxAff.Text = text;
            System.Windows.Forms.Application.DoEvents();
            Thread.Sleep(time);
        }

        private void OnStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Because ShowText calls DoEvents, a second click on Start can be dispatched while a
            // run is in progress. The wait cursor marks a run in progress, so such a click does
            // nothing.
            if (Cursor != Cursors.WaitCursor)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    // Clear results
                    if (m_imageView1.Data.Count == 3)
                    {
                        m_imageView1.Data.RemoveAt(2);
                        m_imageView1.Data.RemoveAt(1);
                    }

                    // Create intermediate images
                    Image imageCo = new Image();
                    Image imageTemp = new Image();
                    Image imageClusters = new Image();
                    Image imageEdgeFiltered = new Image();
                    Image imageMorphGrad = new Image();
                    Image imageWCCoSter = new Image();
                    Image imageTopHat1 = new Image();
                    Image imageThreshold2 = new Image();
                    Image imageInfSupTophat = new Image();
                    Image imageTopHat2 = new Image();
                    Image imageThreshold3 = new Image();
                    Image imgMergeEdges = new Image();

                    // Create object set
                    ObjectSet objSetWC = new ObjectSet();
                    ObjectSet obObjectSetSplitConvexWC = new ObjectSet();

                    // Create structuring element
                    StructuringElement structEle = new StructuringElement(PredefinedStructuringElementEnum.Square5x5, 10);

                    // Waiting time between two images
                    int waitingTime = m_optionsForm.DisplayTime * 1000;

                    // Step 1: 1st threshold of the Co phase
                    Jaltevio.Images.Segmentation.Functions.Threshold(m_imageInput, imageCo, new IntervalD(0, 100));
                    // Replacing index 0 keeps one image on screen at a time while any overlays at
                    // later indices are left as they are.
                    m_imageView1.Data[0] = imageCo;
                    ShowText("Segmentation of the Co phase", waitingTime);

                    // Step 2: Reconstruct the Co phase
                    Jaltevio.Images.Morphology.OpeningClosing.Functions.ErodeReconsOpen(imageCo, imageTemp, structEle,
                        PredefinedNgbGraphEnum.Square4);
                    m_imageView1.Data[0] = imageTemp;
                    ShowText("Reconstruct the Co phase", waitingTime);

                    // Compute WCCo volume ratio and number of clusters
                    double[] volume = new double[1];
                    // The measurement writes its result into the one-element array passed by ref.
                    Jaltevio.Images.Measurements.Functions.Volume(imageTemp, ref volume);
                    Jaltevio.Images.Segmentation.Functions.Clusters(imageTemp, imageClusters,
                        PredefinedNgbGraphEnum.Square8);
                    Jaltevio.ObjectSets.Bitmaps.Generation.Functions.Clusters(imageTemp, objSetWC,
                        PredefinedNgbGraphEnum.Square8);
                    m_imageView1.Data[0] = m_imageInput;
                    m_imageView1.Data.Add(objSetWC.Attributes["BITMAP"]);
                    // Percentage of a 512 by 512 pixel area. For example, a volume of 65536 gives
                    // 65536 × 100 / 262144 = 25.
                    double phaseRatio = volume[0] * 100 / 512 / 512;
                    ShowText("Co phase displayed on the original image\nCobalt phase ratio: " + phaseRatio + "% Vol", waitingTime);

                    // Step 3: SEC image morphological filtering, preserving edges
                    Jaltevio.Images.Filtering.Functions.Median(m_imageInput, imageEdgeFiltered, 5);
                    // The Co overlay is removed so the filtered image is shown on its own.
                    m_imageView1.Data.Remove(objSetWC.Attributes["BITMAP"]);
                    m_imageView1.Data[0] = imageEdgeFiltered;
                    ShowText("Smoothing without edge degradation by median filtering\n", waitingTime);

                    // Step 4: Morphological gradient
                    Jaltevio.Images.EdgeDetection.Functions.MorphoGradient(imageEdgeFiltered, imageMorphGrad,
                        PredefinedStructuringElementEnum.Square3x3, 3, MorphoGradientTypeEnum.mgtMinMax);
                    m_imageView1.Data[0] = imageMorphGrad;
                    ShowText("Morphological Gradient\n", waitingTime);

                    // Step 5: Contour detection
                    Jaltevio.Images.Segmentation.Functions.Threshold(imageMorphGrad, imageCo, new IntervalD(8, 255));
                    // imageCo is reused here: the Co mask from step 1 is overwritten with the edge
                    // mask of the composition image, and the reconstructed Co phase stays in
                    // imageTemp.
                    m_imageView1.Data[0] = imageCo;
                    ShowText("Detection of the edges", waitingTime);

                    // Step 6: Read SET image
                    imageWCCoSter.Read("WCCo_SEM_TBE.tif");
                    // Later steps combine this second image's masks pixel by pixel with masks
                    // built from the first image.
                    m_imageView1.Data[0] = imageWCCoSter;
                    ShowText("Scattered electron topography image", waitingTime);

                    // Step 7: White Top-Hat transform
                    Jaltevio.Images.Morphology.OpeningClosing.Functions.InfimumClose(imageWCCoSter, imageTopHat1, 7, 8);
                    // Source and destination are the same image, so the top-hat replaces the
                    // closed image in place.
                    Jaltevio.Images.Morphology.Segmentation.Functions.WhiteTophat(imageTopHat1, imageTopHat1,
                        PredefinedStructuringElementEnum.Square3x3, 4);
                    m_imageView1.Data[0] = imageTopHat1;
                    // Refresh forces the view to repaint right away before the text and pause.
                    m_imageView1.Refresh();
                    ShowText("White Top-Hat transform", waitingTime);

                    // Step 8: Thresholding
                    Jaltevio.Images.Segmentation.Functions.Threshold(imageTopHat1, imageThreshold2, new IntervalD(22, 255));
                    m_imageView1.Data[0] = imageThreshold2;
                    m_imageView1.Refresh();
                    ShowText("Thresholding to select the edges", waitingTime);

                    // Step 9: Black Top-Hat transform
                    Jaltevio.Images.Morphology.OpeningClosing.Functions.SupremumOpen(imageWCCoSter, imageInfSupTophat, 7, 8);
                    Jaltevio.Images.Morphology.Segmentation.Functions.BlackTophat(imageInfSupTophat, imageInfSupTophat,
                        PredefinedStructuringElementEnum.Square3x3, 4);
                    m_imageView1.Data[0] = imageInfSupTophat;
                    m_imageView1.Refresh();
                    ShowText("Black Top-Hat transform", waitingTime);

                    // Step 10: Thresholding
                    Jaltevio.Images.Segmentation.Functions.Threshold(imageInfSupTophat, imageTopHat2,
                        new IntervalD(22, 255));
                    m_imageView1.Data[0] = imageTopHat2;
                    m_imageView1.Refresh();
                    ShowText("Thresholding to select the edges", waitingTime);

                    // Step 11: White and black tophat
                    Jaltevio.Images.Logic.Functions.Or(imageThreshold2, imageTopHat2, imageThreshold3);
                    m_imageView1.Data[0] = imageThreshold3;
                    m_imageView1.Refresh();
                    ShowText("White and black tophats", waitingTime);

                    // Step 12: SEC/SET detections
                    Jaltevio.Images.Logic.Functions.Or(imageThreshold3, imageCo, imageThreshold3);
                    m_imageView1.Data[0] = imageThreshold3;
                    m_imageView1.Refresh();
                    ShowText("Detections in SEC and SET images", waitingTime);

                    // Step 13: SEC/SET/Co detections
                    Jaltevio.Images.Logic.Functions.Or(imageThreshold3, imageTemp, imageThreshold3);
                    // imageTemp still holds the reconstructed Co phase from step 2. It must be
                    // merged here, before step 16 overwrites imageTemp.
                    m_imageView1.Data[0] = imageThreshold3;
                    m_imageView1.Refresh();
                    ShowText("All the detected WC grain boundaries and Co phase", waitingTime);

                    // Step 14: Inversion
                    Jaltevio.Images.Logic.Functions.Not(imageThreshold3, imageThreshold3);
                    // The complement of all boundaries and Co leaves the grain interiors as
                    // foreground.
                    m_imageView1.Data[0] = imageThreshold3;
                    m_imageView1.Refresh();
                    ShowText("Inversion -> WC grains", waitingTime);

                    // Step 15: Fill grain holes
                    Jaltevio.Images.Morphology.Geodesy.Functions.HoleFill(imageThreshold3, imageThreshold3,
                        PredefinedNgbGraphEnum.Square4);
                    m_imageView1.Data[0] = imageThreshold3;
                    m_imageView1.Refresh();
                    ShowText("WC grains and grain clusters", waitingTime);

                    // Step 16: Split the overlapping grains
                    // The convex split algorithm is used
                    Jaltevio.Images.Morphology.OpeningClosing.Functions.ErodeReconsOpen(
                        imageThreshold3, imageTemp, structEle, PredefinedNgbGraphEnum.Square4);
                    // imageTemp is reused to hold the opened grain mask, and the split result goes
                    // to imgMergeEdges.
                    Jaltevio.Images.Morphology.Segmentation.Functions.SplitConvex(imageTemp, imgMergeEdges, 15,
                        PredefinedNgbGraphEnum.Square4);
                    m_imageView1.Data[0] = imgMergeEdges;
                    ShowText("Split overlapping grains", waitingTime);

                    // Step 17: Measurements
                    Jaltevio.Images.Segmentation.Functions.Clusters(imgMergeEdges, imageClusters, PredefinedNgbGraphEnum.Square8);
                    Jaltevio.ObjectSets.Bitmaps.Generation.Functions.Clusters(imgMergeEdges, obObjectSetSplitConvexWC, PredefinedNgbGraphEnum.Square8);
                    // The final view holds three items, the input image and two overlays, which is
                    // the count the clearing step expects on the next run.
                    m_imageView1.Data[0] = m_imageInput;
                    m_imageView1.Data.Add(obObjectSetSplitConvexWC.Attributes["BITMAP"]);
                    (objSetWC.Attributes["BITMAP"] as IDrawable).StandardProperties.LineColor = System.Drawing.Color.Yellow;
                    m_imageView1.Data.Add(objSetWC.Attributes["BITMAP"]);
                    // The text is set directly instead of through ShowText, so the run ends
                    // without a final pause.
                    m_richTextBoxAff.Text = "Resulting Segmentation of WC grains";
                    m_richTextBoxAff.Refresh();
                }
                catch (System.Exception ex)
                {
                    // Errors are only reported. The cursor is reset after the catch, so it is
                    // restored whether the run succeeded or failed, and otherwise the busy check
                    // would block every later run.
                    ExceptionHandler.HandleException(ex);
                }

                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The dialog is modal. DisplayTime is read again at each Start click, so a new delay
        /// applies from the next run.
        /// </summary>
        private void OnOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_optionsForm.ShowDialog();
        }
    }
}
