using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;

using Jaltevio.Images;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Charts;

using Aphelion4.Activities;
using Aphelion4.Tools;
using C1.Win.C1Chart;

namespace Jaltevio.Scripting.BasicScript
{
    [FunctionsClass("")]
    public partial class Functions : Compatibility.Functions
    {
        #region Fields

        // Only one form manages all interactive dialogs.
        private static InteractiveDialog m_interactiveDialog;

        // The psecific path that stores all chart models
        private static string m_chartModelFolder;

        // All the paths that stores all chart models that were loaded so far by name
        private static Dictionary<string, string> m_chartModelFiles;

        // Counter for the charts created using the script language
        private static int m_chartId = 0;

        // The default open file dialog
        private static OpenFileDialog m_openFileDialog = new OpenFileDialog();

        // The default save file dialog
        private static SaveFileDialog m_saveFileDialog = new SaveFileDialog();

        /// <summary>
        /// These values mirror the Win32 common dialog OFN_ flags so script flag words can be
        /// tested bit by bit in AphOpenFileName; only the bits tested there have any effect.
        /// </summary>
        public const int OFN_ALLOWMULTISELECT = 0x00000200;
        public const int OFN_PATHMUSTEXIST = 0x00000800;
        public const int OFN_FILEMUSTEXIST = 0x00001000;
        public const int OFN_NOCHANGEDIR = 0x00000008;
        public const int OFN_SHOWHELP = 0x00000010;
        public const int OFN_READONLY = 0x00000001;
        public const int OFN_CREATEPROMPT = 0x00002000;
        public const int OFN_OVERWRITEPROMPT = 0x00000002;

        // This is dictionary contains all serial ports
        private static Dictionary<int, SerialPort> m_serialPorts = null;

        #endregion Fields

        #region DLLImports

        /// <summary>
        /// Entry point of the native library, resolved on first call; Aph4AllocatedNativeMemorySize
        /// fails at that point if the DLL or export cannot be loaded.
        /// </summary>
        [DllImport("Jaltevio_.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern long AllocatedMemorySize();

        #endregion DLLImports

        #region Properties

        /// <summary>
        /// Built lazily on first access by scanning the model folder, so models added to the folder
        /// later are not seen unless registered through AphChartSetModelFile.
        /// </summary>
        private static Dictionary<string, string> ChartModelFiles
        {
            get
            {
                // The dictionary is assigned before the scan because AphChartSetModelFile reads
                // this property again; assigning it afterwards would recurse without end.
                if (m_chartModelFiles == null)
                {
                    // Create the dictionary
                    m_chartModelFiles = new Dictionary<string, string>();

                    // Check if the chart model folder exists
                    if (Directory.Exists(m_chartModelFolder))
                    {
                        // Go through all the files in this folder. The names are of the form *.xml
                        foreach (string fileName in Directory.GetFiles(m_chartModelFolder, "*.xml"))
                        {                            
                            // The file name without extension becomes the chart type, so
                            // "Line.xml" is found as "Line"; a later call with the same type
                            // replaces the path.
                            AphChartSetModelFile(Path.GetFileNameWithoutExtension(fileName), fileName);
                        }
                    }
                }
                return m_chartModelFiles;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// A failure to compute the folder is swallowed and leaves the folder null, in which case
        /// Directory.Exists returns false and no model is preloaded.
        /// </summary>
        static Functions()
        {
            // Determine the model folder for chart definitions 
            try
            {
                // This is the anticipated path (relatively to the executable) to the default chart folder
                m_chartModelFolder = new DirectoryInfo(Path.GetDirectoryName(global::System.Windows.Forms.Application.ExecutablePath) + @"\..\..\..\Chart").FullName;
            }
            catch
            {                
            }
        }

        public Functions()
            : base()
        {
        }

        #endregion Constructors

        #region Charts

        /// <summary>Displays the given data in a new chart built from the specified chart model and returns the id of the chart.</summary>
        public static int AphChartDisplay(string chartType, string chartTitle, double[] xData, ArrayND<double> yData)
        {
            // A one dimensional y array may hold several series one after the other
            if (yData.m_sizes.Length == 1 && yData.m_values.Length != xData.Length)
            {
                // A flat y array is reshaped to xData.Length rows and one column per series. For
                // example 6 values with 3 x values give 2 series, and the length must be an exact
                // multiple.
                yData = GetArrayND(yData.m_values, xData.Length);
            }

            // Create the chart view and set up its chart
            ChartView chartView = new ChartView();
            chartView.Text = chartTitle;
            // The chart is expected to be the first child control of the view; GetChart relies on
            // the same position.
            C1Chart chart = chartView.Controls[0] as C1Chart;
            chart.Header.Visible = true;
            chart.ChartGroups.Group0.ChartType = Chart2DTypeEnum.XYPlot;
            chart.ChartArea.AxisX.Text = "X";
            chart.ChartArea.AxisY.Text = "Y";

            // Load the chart model
            if (ChartModelFiles.ContainsKey(chartType))
            {
                // Loading the model replaces the chart settings, so the header text is set again
                // afterwards from the title.
                chart.LoadChartFromFile(ChartModelFiles[chartType]);
            }
            else
            {
                // Unknown chart types throw after the view has been created; that view is never
                // shown or added to the chart views.
                throw new Exception(string.Format(Library.LocalizedString("There is no chart model named '{0}"), chartType));
            }
            chart.Header.Text = chartTitle;

            // Make sure there are enough series, then empty them all
            int seriesCount = (yData.m_sizes.Length == 1) ? 1 : yData.m_sizes[1];
            // Series are only added, never removed, so series left over from the model stay in the
            // chart but are emptied by the loop below.
            for (int i = chart.ChartGroups.Group0.ChartData.SeriesList.Count; i < seriesCount; ++i)
            {
                chart.ChartGroups.Group0.ChartData.SeriesList.AddNewSeries();
            }
            foreach (ChartDataSeries series in chart.ChartGroups.Group0.ChartData.SeriesList)
            {
                series.X.Clear();
                series.Y.Clear();
            }

            // Fill the series with the data
            ChartDataSeries[] seriesArray = new ChartDataSeries[seriesCount];
            for (int i = 0; i < seriesArray.Length; ++i)
            {
                seriesArray[i] = chart.ChartGroups.Group0.ChartData.SeriesList[i];
            }
            // The y values are read row by row, x index outer and series inner, which matches the
            // layout GetArrayND produces: values[i*cols + j] belongs to series j at x[i].
            for (int i = 0, index = 0; i < xData.Length; ++i)
            {
                for (int j = 0; j < seriesArray.Length; ++j)
                {
                    seriesArray[j].X.Add(xData[i]);
                    seriesArray[j].Y.Add(yData.m_values[index++]);
                }
            }
            chart.ChartGroups.Group0.Visible = true;
            chart.ChartArea.Visible = true;

            // Identify the chart and show it
            chart.Tag = m_chartId++;
            // The id is the post-increment counter stored in Tag, so ids start at 0 and are unique
            // for the process; GetChart finds charts by that Tag.
            Aphelion4.Application.Activities.Find<Developer>().ChartViews.Add(chartView);
            return (int)chart.Tag;
        }

        /// <summary>Replaces the data displayed in the specified chart.</summary>
        public static void AphChartSetData(int chartId, double[] xData, ArrayND<double> yData)
        {
            // A one dimensional y array may hold several series one after the other
            if (yData.m_sizes.Length == 1 && yData.m_values.Length != xData.Length)
            {
                // Same reshaping as in AphChartDisplay; both fill methods must stay in step with
                // the row-major layout of GetArrayND.
                yData = GetArrayND(yData.m_values, xData.Length);
            }

            // Throws for an id that no longer matches any chart view.
            C1Chart chart = GetC1Chart(chartId);

            // Make sure there are enough series, then empty them all
            int seriesCount = (yData.m_sizes.Length == 1) ? 1 : yData.m_sizes[1];
            for (int i = chart.ChartGroups.Group0.ChartData.SeriesList.Count; i < seriesCount; ++i)
            {
                chart.ChartGroups.Group0.ChartData.SeriesList.AddNewSeries();
            }
            foreach (ChartDataSeries series in chart.ChartGroups.Group0.ChartData.SeriesList)
            {
                series.X.Clear();
                series.Y.Clear();
            }

            // Fill the series with the data
            ChartDataSeries[] seriesArray = new ChartDataSeries[seriesCount];
            for (int i = 0; i < seriesArray.Length; ++i)
            {
                seriesArray[i] = chart.ChartGroups.Group0.ChartData.SeriesList[i];
            }
            for (int i = 0, index = 0; i < xData.Length; ++i)
            {
                for (int j = 0; j < seriesArray.Length; ++j)
                {
                    seriesArray[j].X.Add(xData[i]);
                    seriesArray[j].Y.Add(yData.m_values[index++]);
                }
            }
        }

        /// <summary>Sets the title of the specified chart.</summary>
        public static void AphChartSetTitle(int chartId, string title)
        {
            GetC1Chart(chartId).Header.Text = title;
        }

        /// <summary>Sets the title of the X axis of the specified chart.</summary>
        public static void AphChartSetXAxisTitle(int chartId, string title)
        {
            GetC1Chart(chartId).ChartArea.AxisX.Text = title;
        }

        /// <summary>Sets the title of the Y axis of the specified chart.</summary>
        public static void AphChartSetYAxisTitle(int chartId, string title)
        {
            GetC1Chart(chartId).ChartArea.AxisY.Text = title;
        }

        /// <summary>Hides the specified chart.</summary>
        public static void AphChartClose(int chartId)
        {
            (GetChart(chartId).Tag as DockContent).Hide();
        }

        /// <summary>Associates the given model file with the specified chart type.</summary>
        public static void AphChartSetModelFile(string chartType, string modelFile)
        {
            if (!ChartModelFiles.ContainsKey(chartType))
            {
                // Adds an empty placeholder first so the indexer assignment below works for both
                // new and existing types.
                ChartModelFiles.Add(chartType, "");
            }
            ChartModelFiles[chartType] = modelFile;
        }

        /// <summary>Returns the model file associated with the specified chart type, or an empty string.</summary>
        public static string AphChartModelFile(string chartType)
        {
            if (!ChartModelFiles.ContainsKey(chartType))
            {
                return "";
            }
            return ChartModelFiles[chartType];
        }

        private static C1Chart GetC1Chart(int chartId)
        {
            return GetChart(chartId).Controls[0] as C1Chart;
        }

        /// <summary>
        /// Linear search over the chart views of the developer activity; the Tag type test skips
        /// charts not created by this class.
        /// </summary>
        private static ChartView GetChart(int chartId)
        {
            foreach (ChartView chartView in Aphelion4.Application.Activities.Find<Developer>().ChartViews)
            {
                C1Chart chart = chartView.Controls[0] as C1Chart;
                if (chart != null && chart.Tag is int && (int)chart.Tag == chartId)
                {
                    return chartView;
                }
            }
            throw new Exception(Library.LocalizedString("BasicScript.Invalid chart id"));
        }

        #endregion Charts

        #region Overlays

        /// <summary>Shows the given image and activates the specified overlay set.</summary>
        public static void AphSetActiveOverlaySet(IImage image, string overlaySetName)
        {
            Compatibility.Functions.AphImgShow(image);
            // Takes the first registered interactive shapes tool; the image is shown first so the
            // tool acts on its view.
            InteractiveShapesTools tools = Aphelion4.Application.Instance.Get<InteractiveShapesTools>(true)[0];
            switch (overlaySetName)
            {
                case "ROI":
                    tools.CurrentTool = tools.ROITool;
                    break;
                case "Profile":
                    tools.CurrentTool = tools.ProfileTool;
                    break;
                case "Histogram":
                    tools.CurrentTool = tools.HistogramTool;
                    break;
                case "Graphic":
                    tools.CurrentTool = tools.GraphicTool;
                    break;
                default:
                    // Overlay set names are matched exactly and case-sensitively.
                    throw new Exception(string.Format("Invalid overlay set name '{0}'", overlaySetName));
            }
        }

        /// <summary>Shows the given image and selects the specified drawing tool.</summary>
        public static void AphSetGraphicTool(IImage image, GraphicToolEnum tool)
        {
            Compatibility.Functions.AphImgShow(image);
            // The image must be shown before the drawing tool is fetched, since the tool works on
            // the active view.
            IDrawingTool drawingTool = Aphelion4.Application.Instance.Get<IDrawingTool>(true)[0];
            switch (tool)
            {
                case GraphicToolEnum.gtSelect:
                    drawingTool.DrawingMode = DrawingModeEnum.dmSelect;
                    break;
                case GraphicToolEnum.gtPoint:
                    drawingTool.DrawingMode = DrawingModeEnum.dmPoint;
                    break;
                case GraphicToolEnum.gtLine:
                    drawingTool.DrawingMode = DrawingModeEnum.dmLine;
                    break;
                case GraphicToolEnum.gtRectangle:
                    drawingTool.DrawingMode = DrawingModeEnum.dmRectangle;
                    break;
                case GraphicToolEnum.gtEllipse:
                    drawingTool.DrawingMode = DrawingModeEnum.dmEllipse;
                    break;
                case GraphicToolEnum.gtPolygon:
                    drawingTool.DrawingMode = DrawingModeEnum.dmPolygon;
                    break;
                case GraphicToolEnum.gtPolygonFreeHand:
                    drawingTool.DrawingMode = DrawingModeEnum.dmPolygonFreeHand;
                    break;
                case GraphicToolEnum.gtText:
                    drawingTool.DrawingMode = DrawingModeEnum.dmText;
                    break;
                case GraphicToolEnum.gtPolyline:
                    drawingTool.DrawingMode = DrawingModeEnum.dmPolyline;
                    break;
                case GraphicToolEnum.gtPolylineFreeHand:
                    drawingTool.DrawingMode = DrawingModeEnum.dmPolylineFreeHand;
                    break;
                case GraphicToolEnum.gtCircle3Points:
                    drawingTool.DrawingMode = DrawingModeEnum.dmCircle3Points;
                    break;
                case GraphicToolEnum.gtCircleDiameter:
                    drawingTool.DrawingMode = DrawingModeEnum.dmCircleDiameter;
                    break;
                case GraphicToolEnum.gtCircleRadius:
                    drawingTool.DrawingMode = DrawingModeEnum.dmCircleRadius;
                    break;
                case GraphicToolEnum.gtArcRadius:
                    drawingTool.DrawingMode = DrawingModeEnum.dmArcRadius;
                    break;
                case GraphicToolEnum.gtArc3Points:
                    drawingTool.DrawingMode = DrawingModeEnum.dmArc3Points;
                    break;
                case GraphicToolEnum.gtAngle90:
                    drawingTool.DrawingMode = DrawingModeEnum.dmAngle90;
                    break;
                case GraphicToolEnum.gtAssistedPolygon:
                    drawingTool.DrawingMode = DrawingModeEnum.dmAssistedPolygon;
                    break;
                case GraphicToolEnum.gtAssistedPolyline:
                    drawingTool.DrawingMode = DrawingModeEnum.dmAssistedPolyline;
                    break;
                default:
                    // Reached for integer values cast to the enum that have no named member, such
                    // as 4 or 9 to 13.
                    throw new Exception(string.Format("Invalid tool value '{0}'", tool));
            }
        }

        /// <summary>Gets the bounding boxes (top, left, bottom, right) of the points of the current overlay set.</summary>
        public static int AphGetOverlayPointsList(IImage image, out int[] coords)
        {
            // The image argument is not used; the list comes from the current shape set of the
            // drawing tool, whatever view is active.
            return Aph4GetOverlayList<IPointF>(image, out coords);
        }

        /// <summary>Gets the bounding boxes (top, left, bottom, right) of the rectangles of the current overlay set.</summary>
        public static int AphGetOverlayRectanglesList(IImage image, out int[] coords)
        {
            return Aph4GetOverlayList<IRectangleF>(image, out coords);
        }

        /// <summary>Gets the bounding boxes (top, left, bottom, right) of the ellipses of the current overlay set.</summary>
        public static int AphGetOverlayEllipsesList(IImage image, out int[] coords)
        {
            return Aph4GetOverlayList<IEllipseF>(image, out coords);
        }

        /// <summary>Gets the bounding boxes (top, left, bottom, right) of the lines of the current overlay set.</summary>
        public static int AphGetOverlayLinesList(IImage image, out int[] coords)
        {
            return Aph4GetOverlayList<ILineF>(image, out coords);
        }

        /// <summary>Gets the bounding boxes (top, left, bottom, right) of the shapes of the given type in the current overlay set.</summary>
        [Exclude]
        public static int Aph4GetOverlayList<T>(IImage image, out int[] coords)
        {
            // A null shape set gives an empty array and a count of zero.
            IShapeSet shapeSet = Aphelion4.Application.Instance.Get<IDrawingTool>(true)[0].CurrentShapeSet;
            List<int> coordList = new List<int>();
            if (shapeSet != null)
            {
                foreach (IShape shape in shapeSet)
                {
                    if (shape is T)
                    {
                        // Each shape adds four integers in the order top, left, bottom, right, so
                        // the returned count is the array length divided by 4. Coordinates are
                        // truncated toward zero by the int cast.
                        coordList.Add((int)shape.BoundingBox.Top);
                        coordList.Add((int)shape.BoundingBox.Left);
                        coordList.Add((int)shape.BoundingBox.Bottom);
                        coordList.Add((int)shape.BoundingBox.Right);
                    }
                }
            }
            coords = coordList.ToArray();
            return coords.Length / 4;
        }

        /// <summary>Gets the indices of the selected shapes of the current overlay set.</summary>
        public static int AphGetSelectedObjects(IImage image, out int[] indices)
        {
            Compatibility.Functions.AphImgShow(image);
            IDrawingTool drawingTool = Aphelion4.Application.Instance.Get<IDrawingTool>(true)[0];
            IShapeSet shapeSet = drawingTool.CurrentShapeSet;
            if (drawingTool.Selection != null)
            {
                indices = new int[drawingTool.Selection.Count];
                int i = 0;
                foreach (IShape shape in drawingTool.Selection)
                {
                    // IndexOf returns the position in the current shape set, which is the index
                    // AphSelectObject and AphRemoveObject accept.
                    indices[i++] = shapeSet.IndexOf(shape);
                }
            }
            else
            {
                indices = new int[0];
            }
            return indices.Length;
        }

        /// <summary>Selects the shape of the given index in the current overlay set. -1 selects all shapes, -2 clears the selection.</summary>
        public static void AphSelectObject(IImage image, int index)
        {
            Compatibility.Functions.AphImgShow(image);
            IDrawingTool drawingTool = Aphelion4.Application.Instance.Get<IDrawingTool>(true)[0];
            IShapeSet shapeSet = drawingTool.CurrentShapeSet;
            if (drawingTool.Selection != null)
            {
                // -2 clears and -1 selects every shape; any other value is used directly as an
                // index, and shapes already selected are not added twice.
                if (index == -2)
                {
                    drawingTool.Selection.Clear();
                }
                else if (index == -1)
                {
                    foreach (IShape shape in shapeSet)
                    {
                        if (!drawingTool.Selection.Contains(shape))
                        {
                            drawingTool.Selection.Add(shape);
                        }
                    }
                }
                else
                {
                    // Selection only adds; previously selected shapes stay selected.
                    IShape shape = (IShape)shapeSet[index];
                    if (!drawingTool.Selection.Contains(shape))
                    {
                        drawingTool.Selection.Add(shape);
                    }
                }
            }
        }

        /// <summary>Removes the shape of the given index from the current overlay set. -1 removes all shapes.</summary>
        public static void AphRemoveObject(IImage image, int index)
        {
            Compatibility.Functions.AphImgShow(image);
            IShapeSet shapeSet = Aphelion4.Application.Instance.Get<IDrawingTool>(true)[0].CurrentShapeSet;
            if (shapeSet != null)
            {
                // -1 clears the whole set; any other value is passed to RemoveAt without a range
                // check.
                if (index == -1)
                {
                    shapeSet.Clear();
                }
                else
                {
                    shapeSet.RemoveAt(index);
                }
            }
        }

        /// <summary>Returns the index of the shape at the given position in the current overlay set, or -1.</summary>
        public static int AphGetObjectAt(IImage image, int x, int y)
        {
            Compatibility.Functions.AphImgShow(image);
            IShapeSet shapeSet = Aphelion4.Application.Instance.Get<IDrawingTool>(true)[0].CurrentShapeSet;
            if (shapeSet != null)
            {
                // The hit test uses a tolerance of zero, so the point must fall on the shape
                // itself.
                IShapeND shape = shapeSet.ObjectAt(new CoordinatesD(x, y), 0f);
                if (shape != null)
                {
                    return shapeSet.IndexOf(shape);
                }
            }
            return -1;
        }

        /// <summary>Returns the shape of the given index in the current overlay set.</summary>
        public static IShapeND AphConvertObjectToRegion(IImage image, int index)
        {
            Compatibility.Functions.AphImgShow(image);
            IShapeSet shapeSet = Aphelion4.Application.Instance.Get<IDrawingTool>(true)[0].CurrentShapeSet;
            if (shapeSet != null)
            {
                // Returns the shape itself from the set rather than a new region object.
                return shapeSet[index];
            }
            throw new Exception(Library.LocalizedString("BasicScript.No overlay set is currently active"));
        }

        #endregion Overlays

        #region Enums

        /// <summary>The drawing tools that scripts can select.</summary>
        public enum GraphicToolEnum
        {
            /// <summary>
            /// The values are not contiguous; scripts pass these numbers, so existing values must
            /// not be renumbered.
            /// </summary>
            gtSelect = 0,
            gtPoint = 1,
            gtLine = 2,
            gtRectangle = 3,
            gtEllipse = 5,
            gtPolygon = 6,
            gtPolygonFreeHand = 7,
            gtText = 8,
            gtPolyline = 14,
            gtPolylineFreeHand = 15,
            gtCircle3Points = 16,
            gtCircleDiameter = 17,
            gtCircleRadius = 18,
            gtArcRadius = 19,
            gtArc3Points = 20,
            gtAngle90 = 21,
            gtAssistedPolygon = 22,
            gtAssistedPolyline = 23,
        }

        #endregion Enums
    }
}
