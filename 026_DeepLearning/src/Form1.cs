namespace DeepLearning
{
    using Jaltevio;
    using Jaltevio.DeepLearning;
    using Jaltevio.Drawing;
    using Jaltevio.Geometry;
    using Jaltevio.Geometry.TwoD;
    using Jaltevio.Images;
    using Jaltevio.Images.Geometry;
    using Jaltevio.Images.Utility;
    using static Jaltevio.Library;
    using Jaltevio.System;
    using Jaltevio.System.Collections.Generic;
    using Jaltevio.Windows;

    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    using Image = Jaltevio.Images.Image;
    using RectangleF = Jaltevio.Geometry.TwoD.RectangleF;

    public partial class Form1 : Form
    {
        #region Private members

        // The tensorflow execution options
        private TensorFlowExecutionOptions m_executionOptions;

        // For time measurement
        private Stopwatch m_stopwatch;

        // Buttons (top)
        private Button m_changeDetectionModelButton;
        private Button m_changeClassificationModelButton;

        // Labels
        private Label label1;
        private Label label2;

        // Buttons (bottom)
        private Button m_openImageButton;
        private Button m_detectButton;
        private Button m_classifyButton;

        // Panel
        private Panel m_imageViewPanel;

        // Label
        private Label label3;

        // Minimum score numeric up down
        private NumericUpDown m_minimumScoreNumericUpDown;

        // Open file dialogs
        private OpenFileDialog m_imageOpenFileDialog;

        // Check GPU usage
        private CheckBox m_useGpuCheckBox;

        // Path to loaded image
        private string m_imagePath = null;

        // Open model dialog
        private OpenFileDialog m_modelOpenFileDialog;

        // The loaded image
        private Image m_image = null;

        // The heatmap from the model
        private Image m_gradCam = null;

        // The saliency from the model
        private Image m_saliency = null;

        // The resized GradCam
        private Image m_resizedGradCam = null;

        // The resized saliency
        private Image m_resizedSaliency = null;

        // Image view
        private ImageView m_imageView = null;

        // For zooming in and out on the image
        private ZoomingTool m_zoomingTool = null;

        // The deep learning detection model (null if no model has been loaded)
        private Net m_detectionNet = null;

        // The deep learning classification model (null if no model has been loaded)
        private Net m_classificationNet = null;

        // The shapes displaying the detection/classification results
        private ShapeSet m_shapeSet = null;

        // Whether the classification model also outputs heatmaps
        private bool m_classificationModelOutputAnHeatmap = false;

        // Other controls
        private Label m_elapsedTimeLabel;
        private Button m_showDetectionModelnfoButton;
        private Button m_showClassificationModelInfo;
        private Button m_clearResultsButton;
        private TextBox m_detectionModelPathTextBox;
        private TextBox m_classificationModelPathTextBox;
        private Button m_view_gradCam_button;
        private TrackBar m_trackBar_heatmap_oppacity;
        private Button m_view_saliency_button;

        #endregion

        public Form1()
        {
            InitializeComponent();

            // Create the image view
            m_imageView = new ImageView();

            // Sets its parent to the panel
            m_imageViewPanel.Controls.Add(m_imageView);

            // Dock style
            m_imageView.Dock = DockStyle.Fill;

            // Set the filters on the open file dialogs
            m_imageOpenFileDialog.DefaultExt = ".png";
            m_imageOpenFileDialog.FileName = "";
            m_imageOpenFileDialog.Filter = "Images (*.tif, *.bmp, *.jpg, *.png)|*.tif;*.bmp;*.jpg;*.png|All files (*.*)|*.*";

            m_modelOpenFileDialog.DefaultExt = ".xml";
            m_modelOpenFileDialog.FileName = "";
            m_modelOpenFileDialog.Filter = "XML files (*.xml)|*.xml;";

            // Create a zooming tool, so we can zoom in and out on the image
            m_zoomingTool = new ZoomingTool
            {
                Window = m_imageView
            };

            // Toggle fitting the image to the window
            m_zoomingTool.Commands.FitToWindow.Toggle = true;
            // With fit to window on, the image is scaled to the view when loaded.
            m_zoomingTool.Commands.FitToWindow.Execute();

            // Create the tensorflow execution options
            m_executionOptions = new TensorFlowExecutionOptions
            {
                CpuOnly = !m_useGpuCheckBox.Checked
            };

            // Disable gradcam button
            m_view_gradCam_button.Enabled = false;
            m_view_saliency_button.Enabled = false;


            // Create the stopwatch for measuring performance
            m_stopwatch = new Stopwatch();

            // The shape sets we will add/clear when detecting/classifying (if the detection/classification
            // returns some elements)
            m_shapeSet = new ShapeSet();

            // Graphic properties shared by all shapes in the shape set
            var graphicPropertiesCollection = new GraphicPropertiesCollection();
            var standardProperties = new StandardProperties { LineColor = Color.Red, LineWidth = new SizeF(2F, 2F) };
            var textProperties = new TextProperties();
            // The 30-point size is for drawing on the image, which is then zoomed, not for screen
            // text.
            var standardFont = new Font(Control.DefaultFont.FontFamily, 30F);
            textProperties.Font = standardFont;
            graphicPropertiesCollection.Add(standardProperties);
            graphicPropertiesCollection.Add(textProperties);
            m_shapeSet.GraphicPropertiesCollection = graphicPropertiesCollection;
        }

        #region Private methods

        private void OnOpenImageButton_Click(object sender, EventArgs e)
        {
            // Cancel if the dialog was canceled
            if (m_imageOpenFileDialog.ShowDialog() != DialogResult.OK) return;

            try
            {
                // Open the image in new memory
                m_image = new Image(m_imageOpenFileDialog.FileName);
                // The path is set only after the image opened, so a failing load leaves the
                // previous image and path in place.
                m_imagePath = m_imageOpenFileDialog.FileName;

                // Clear out previous results...
                OnClearResultsButton_Click(null, null);

                // Enable buttons if models are loaded
                if (m_detectionNet != null) m_detectButton.Enabled = true;
                // Each action button is enabled only when both its model and an image exist.
                if (m_classificationNet != null) m_classifyButton.Enabled = true;
            }
            catch (System.Exception exception)
            {
                // Shows error message
                Jaltevio.Library.ExceptionHandler.HandleException(exception);
            }
        }

        private void OnChangeDetectionModelButton_Click(object sender, EventArgs e)
        {
            // Cancel if the dialog was canceled
            if (m_modelOpenFileDialog.ShowDialog() != DialogResult.OK) return;

            try
            {
                // Loads the model
                var detectionNet = new Net(m_modelOpenFileDialog.FileName, m_executionOptions);

                // Checks that the model is an object detection model (otherwise show a message)
                if (detectionNet.OutputCategories.Length == 0 || detectionNet.OutputCategories[0] != OutputLayerCategoryEnum.Boxes)
                {
                    MessageBox.Show("The selected model is not an object detection model, or does not respect the standard object detection model format.");
                    return;
                }

                // Assigns the model to the recognizer object
                m_detectionNet = detectionNet;
                m_detectionModelPathTextBox.Text = m_modelOpenFileDialog.FileName;

                // Enable detect button if an image is loaded
                if (m_image != null)
                    m_detectButton.Enabled = true;

                // Enable info button
                m_showDetectionModelnfoButton.Enabled = true;
            }
            catch (System.Exception exception)
            {
                // Shows error message
                Jaltevio.Library.ExceptionHandler.HandleException(exception);
            }
        }

        private void OnChangeClassificationModelButton_Click(object sender, EventArgs e)
        {
            // Cancel if the dialog was canceled
            if (m_modelOpenFileDialog.ShowDialog() != DialogResult.OK) return;

            try
            {
                // Loads the model
                var classificationNet = new Net(m_modelOpenFileDialog.FileName, m_executionOptions);

                // Checks that the model is a classification model (otherwise show a message)
                if (classificationNet.OutputCategories.Length == 0 || classificationNet.OutputCategories[0] != OutputLayerCategoryEnum.Classes)
                {
                    MessageBox.Show("The selected model is not an image classification model, or does not respect the standard image classification model format.");
                    return;
                }
                
                // Assigns the model to the recognizer object
                m_classificationNet = classificationNet;
                m_classificationModelPathTextBox.Text = m_modelOpenFileDialog.FileName;
                // The heatmap branch in classification is chosen only from this file name suffix.
                // A model that produces heatmaps under another name is run with a single classes
                // output.
                m_classificationModelOutputAnHeatmap = m_modelOpenFileDialog.FileName.EndsWith("heatmapModel.xml");

                // Enable classify button if an image is loaded
                if (m_image != null)
                    m_classifyButton.Enabled = true;

                // Enable info button
                m_showClassificationModelInfo.Enabled = true;
            }
            catch (System.Exception exception)
            {
                // Shows error message
                Jaltevio.Library.ExceptionHandler.HandleException(exception);
            }
        }

        private void OnDetectButton_Click(object sender, EventArgs e)
        {
            // Do not continue if no image and net are loaded
            if (m_detectionNet == null || m_image == null) return;
            // The control defaults to 0.5 with steps of 0.01. Only results scoring at or above it
            // are returned.
            var minimumScore = (double)m_minimumScoreNumericUpDown.Value;

            // Restart the stopwatch
            m_stopwatch.Restart();

            // Detect
            var netOutput = new BoxesOutput();
            m_detectionNet.Process(m_image, netOutput);
            // GetBoxes fills this array through ref. Each entry is rectangle, class name and
            // score.
            Tuple<System.Drawing.RectangleF, string, double>[] boxes = null;
            netOutput.GetBoxes(ref boxes, minimumScore);

            // Stop the stopwatch
            m_stopwatch.Stop();

            // Clear the image view and re-add the image
            OnClearResultsButton_Click(null, null);

            // Print out the results to the console
            Console.WriteLine($"Image: {m_imagePath}");

            // List results
            for (var index = 0; index < boxes.Length; index++)
            {
                var box = boxes[index];

                // Get information about the item
                var className = box.Item2;
                var score = box.Item3;
                var rectangle = box.Item1;
                var left = rectangle.Left;
                var top = rectangle.Top;
                var right = rectangle.Right;
                var bottom = rectangle.Bottom;

                // Print info
                Console.WriteLine($"{index + 1}. [{(int)left} {(int)top} {(int)right} {(int)bottom}], Class: {className}, Score: {score}");

                // Create a shape
                var boundingBox = new RectangleF(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom, AxisEnum.XY);
                // The label sits 5 units right of the box and 50 above its top edge, to leave room
                // for the 30-point font set in the constructor.
                var detectionText = new Text($"{index + 1}. {className}", boundingBox.X1 + 5F, boundingBox.Y1 - 50F);

                // Add it to the image view
                m_shapeSet.Add(boundingBox);
                m_shapeSet.Add(detectionText);
            }

            // Add result to the image view
            m_imageView.Data.Add(m_shapeSet);

            // Update performance measure
            m_elapsedTimeLabel.Text = $"Elapsed time: {(1D * m_stopwatch.ElapsedMilliseconds / 1000D)} seconds.";

            // Enable clear results button
            m_clearResultsButton.Enabled = true;

        }

        private void OnClassifyButton_Click(object sender, EventArgs e)
        {
            // Do not continue if no image and net are loaded
            if (m_classificationNet == null || m_image == null) return;
            var minimumScore = (double)m_minimumScoreNumericUpDown.Value;

            // Result composite
            var result = new ShapeSet();

            // Restart the stopwatch
            m_stopwatch.Restart();

            // Determine if there is no selected object
            var noSelectedObject = m_shapeSet.Count < 2;
            if (noSelectedObject)
            {
                // Classify the image
                Pair<string, double>[] pairArray = null;
                string message;
                // Check whether the model also outputs the heatmaps
                if (m_classificationModelOutputAnHeatmap==true){
                    var imageOutputgradCam     = new ImageOutput("StatefulPartitionedCall:0");
                    var imageOutputsaliency     = new ImageOutput("StatefulPartitionedCall:2");

                    var outputClassification = new ClassesOutput("StatefulPartitionedCall:1");
                    INetOutput[] outputArray = { outputClassification, imageOutputgradCam, imageOutputsaliency };

                    var resizedgradCam = new Image();
                    m_classificationNet.Process(m_image, ref outputArray);
                    outputClassification.GetClasses(ref pairArray, minimumScore);
                    m_gradCam = new Image();
                    m_saliency = new Image();
                    imageOutputgradCam.GetImage(m_gradCam);
                    imageOutputsaliency.GetImage(m_saliency);
                }else{                     // if only one output use Net.Process
                    var netOutput = new ClassesOutput();
                    m_classificationNet.Process(m_image, netOutput);
                    netOutput.GetClasses(ref pairArray, minimumScore);

                }
                Console.WriteLine($"Image: {m_imagePath}");
                // At most the five best classes are printed, or fewer when fewer pass the minimum
                // score.
                for (int i = 0; i < Math.Min(5, pairArray.Length); ++i)
                {
                    var pair = pairArray[i];
                    Console.WriteLine(pairArray[i]);
                    Console.WriteLine($"{i + 1}.\tClass: {pair.First}, Score: {pair.Second}");
                }
                // N3 shows three decimals; for example, 0.87654 shows as 0.877. Only the top class
                // is drawn.
                message = (pairArray.Length > 0) ? $"{pairArray[0].First}: {pairArray[0].Second.ToString("N3")}" : "No class with score above the minimum found.";
                result.Add(new Text(message, 5F, 5F));
            }
            else
            {
                // Print out info to the console
                Console.WriteLine($"Image: {m_imagePath}");

                var objectNumber = 1;
                foreach (var node in m_shapeSet)
                {
                    var isRectangle = node is RectangleF;
                    if (!isRectangle) continue;

                    var rectangle = node as RectangleF;

                    // Create child image for the shape
                    var childImage = new Image();

                    // Assign the ROI to the image (must be done after image is loaded or will be erased)
                    m_image.SetROI(new ShapeSet(node));

                    // Copy the ROI of the image into the child
                    Jaltevio.Images.Utility.Functions.SubCopy(m_image, childImage);

                    // Set ROI to null...
                    m_image.SetROI(null);

                    // Classify the image
                    var netOutput = new ClassesOutput();
                    m_classificationNet.Process(childImage, netOutput);
                    Pair<string, double>[] pairArray = null;
                    netOutput.GetClasses(ref pairArray, minimumScore);

                    // Print classification results
                    Console.WriteLine($"Object {objectNumber}");
                    for (int i = 0; i < Math.Min(5, pairArray.Length); ++i)
                    {
                        var pair = pairArray[i];
                        Console.WriteLine($"\t{i + 1}.\tClass: {pair.First}, Score: {pair.Second}");
                    }
                    // Objects are numbered in the order the rectangles appear in the shape set,
                    // starting at 1.
                    var message = (pairArray.Length > 0) ? $"{objectNumber}. {pairArray[0].First}" : $"{objectNumber}. No class found.";

                    // The rectangle is added back so the box stays visible once m_shapeSet is
                    // cleared and refilled.
                    result.Add(rectangle);
                    result.Add(new Text(message, rectangle.X1 + 5F, rectangle.Y1 - 50F));
                    ++objectNumber;
                }

            }

            // Stop the stopwatch
            m_stopwatch.Stop();

            // Clear input/output
            m_imageView.Data.Clear();
            m_imageView.Data.Add(m_image);
            m_shapeSet.Clear();
            m_clearResultsButton.Enabled = false;
            m_view_gradCam_button.Enabled = false;
            m_view_saliency_button.Enabled = false;

            // Add results to shape set
            foreach (var shape in result) m_shapeSet.Add(shape);

            // Add result to the image view
            m_imageView.Data.Add(m_shapeSet);
            m_elapsedTimeLabel.Text = $"Elapsed time: {(1D * m_stopwatch.ElapsedMilliseconds / 1000D)} seconds.";

            // Enable clear results button
            m_clearResultsButton.Enabled = true;


            // Enable Grad cam buttons
            if(m_classificationModelOutputAnHeatmap==true && noSelectedObject){
                m_view_gradCam_button.Enabled = true;
                m_view_saliency_button.Enabled = true;
            }
        }

        private void OnUseGpuCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Adjust the CPU only option
            m_executionOptions.CpuOnly = !m_useGpuCheckBox.Checked;

            // Adjust the execution options of the nets
            if (m_detectionNet != null) (m_detectionNet.ExecutionOptions as TensorFlowExecutionOptions).CpuOnly = m_executionOptions.CpuOnly;
            if (m_classificationNet != null) (m_classificationNet.ExecutionOptions as TensorFlowExecutionOptions).CpuOnly = m_executionOptions.CpuOnly;
        }

        private void OnShowDetectionModelnfoButton_Click(object sender, EventArgs e)
        {
            // Do not continue if a net is not loaded...
            if (m_detectionNet == null) return;

            var infoString = $"Detection model : {m_detectionModelPathTextBox.Text}\n" +
                             $"Inputs:" + BuildInfoString(m_detectionNet);

            MessageBox.Show(infoString);
        }

        private void OnShowClassificationModelInfo_Click(object sender, EventArgs e)
        {
            // Do not continue if a net is not loaded...
            if (m_classificationNet == null) return;

            var infoString = $"Classification model : {m_classificationModelPathTextBox.Text}\n" +
                             $"Inputs:" + BuildInfoString(m_classificationNet);

            MessageBox.Show(infoString);
        }

        private string BuildInfoString(Net net)
        {
            var infoString = "";
            // InputNames, InputTypes and InputSizes are read as parallel arrays of the same
            // length.
            for (int i = 0; i < net.InputNames.Length; i++)
            {
                infoString += $"\t- {net.InputNames[i]}: {net.InputTypes[i]} of size [ ";
                foreach (var size in net.InputSizes[i])
                {
                    infoString += $"{size} ";

                }

                infoString += "]\n";
            }

            infoString += "Outputs:";
            // OutputNames and OutputCategories are likewise indexed together.
            for (int i = 0; i < net.OutputNames.Length; i++)
            {
                infoString += $"\t- {net.OutputNames[i]}: {net.OutputCategories[i]}\n";

            }

            return infoString;


        }

        private void OnClearResultsButton_Click(object sender, EventArgs e)
        {
            // Do not continue if no image is loaded...
            if (m_image == null) return;

            // Clear input/output
            m_imageView.Data.Clear();
            m_imageView.Data.Add(m_image);
            // Dropping the raw overlays here stops the overlay buttons from showing results of an
            // earlier image or run.
            m_gradCam = null;
            m_saliency = null;
            m_shapeSet.Clear();
            m_clearResultsButton.Enabled = false;
            m_view_gradCam_button.Enabled = false;
            m_view_saliency_button.Enabled = false;
        }
        #endregion

        private void m_view_gradCam_button_Click(object sender, EventArgs e)
        {
            // toggle grad cam
            if (m_imageView.Data.Contains(m_resizedGradCam))
            {
                m_imageView.Data.Remove(m_resizedGradCam);
                // if saliency map is not shown hide opacity slider
                if (m_imageView.Data.Contains(m_saliency))
                {
                }
                else
                {
                    m_trackBar_heatmap_oppacity.Visible = false;
                }
            }
            else
            {
                // A new resized image is built on every show, so it always follows the latest
                // heatmap.
                m_resizedGradCam = new Image();

                // A zero width or height would make the scale factors divide by zero, so the
                // overlay is refused.
                if (m_gradCam.Size.X == 0 || m_gradCam.Size.Y == 0)
                {
                    MessageBox.Show("Problem when processing the heatmap. The height and width of the heatmap should not be zero.");
                }
                else
                {

                    // The scale factor per axis is image size over heatmap size, so the overlay
                    // covers the whole image. For example, a 640x480 image with a 20x15 heatmap
                    // gives factors 32 and 32.
                    Jaltevio.Images.Geometry.Functions.Scale(m_gradCam, m_resizedGradCam, new CoordinatesD((double)m_image.Size.X.Value / m_gradCam.Size.X.Value, (double)m_image.Size.Y.Value / m_gradCam.Size.Y.Value), InterpolationTypeEnum.itBicubic);

                    m_resizedGradCam.Palette = Jaltevio.Drawing.Globals.Palettes.Find(new LIString("Palette.Heatmap"));
                    m_trackBar_heatmap_oppacity.Value = 45;
                    // The track bar runs 0 to 100 and opacity 0 to 1. The default of 45 gives
                    // 0.45.
                    ExtendedPropertiesHelper.Value[m_resizedGradCam, new LIString("Property.Image.Opacity")] = (double)m_trackBar_heatmap_oppacity.Value / 100.0;

                    m_imageView.Data.Add(m_resizedGradCam);
                    m_trackBar_heatmap_oppacity.Visible = true;
                }
            }
        }

        /// <summary>
        /// One slider sets the opacity of both overlays. An overlay that is not shown still gets
        /// the value.
        /// </summary>
        private void m_trackBar_heatmap_oppacity_Scroll(object sender, EventArgs e)
        {
            // change opacity of gradcam
            if (m_resizedGradCam != null)
            {
                ExtendedPropertiesHelper.Value[m_resizedGradCam, new LIString("Property.Image.Opacity")] = (double)m_trackBar_heatmap_oppacity.Value / 100.0;
            }
            // change opacity of saliency
            if (m_saliency != null)
            {
                ExtendedPropertiesHelper.Value[m_saliency, new LIString("Property.Image.Opacity")] = (double)m_trackBar_heatmap_oppacity.Value / 100.0;
            }
        }

        private void m_view_saliency_button_Click(object sender, EventArgs e)
        {
            // toggle saliency
            if (m_imageView.Data.Contains(m_saliency))
            {
                m_imageView.Data.Remove(m_saliency);
                // if grad cam is not shown hide opacity slider
                if (m_imageView.Data.Contains(m_resizedGradCam))
                {
                }
                else
                {
                    m_trackBar_heatmap_oppacity.Visible = false;
                }
            }
            else
            {
                // Resetting the slider here also changes the value the heatmap gets on the next
                // scroll.
                m_trackBar_heatmap_oppacity.Value = 45;
                m_saliency.Palette = Jaltevio.Drawing.Globals.Palettes.Find(new LIString("Palette.Rainbow"));
                ExtendedPropertiesHelper.Value[m_saliency, new LIString("Property.Image.Opacity")] = (double)m_trackBar_heatmap_oppacity.Value / 100.0;

                m_imageView.Data.Add(m_saliency);
                m_trackBar_heatmap_oppacity.Visible = true;
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
        }
    }
}
