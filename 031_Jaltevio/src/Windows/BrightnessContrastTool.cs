/*
 * Lets the user adjust an image view's display window with the mouse and the toolbar. Dragging
 * with the middle button changes contrast horizontally and brightness vertically, the wheel
 * changes them in steps, and two toolbar sliders set them directly. Each change of Contrast or
 * Brightness rebuilds a ManualRangeEstimator on the current image viewer. The rebuild is put off
 * while the window has SuspendUpdate set, and it runs once updates resume. Setting Window
 * subscribes to the view's data and input map, and ViewableIndex chooses which viewer is adjusted.
 * The viewer is held through a weak reference, and its data's property changes trigger the
 * rebuild.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Images;
using Jaltevio.Commands;
using static Jaltevio.Commands.CommandCenter;
using Jaltevio.System.Collections;
using Jaltevio.System;
using Jaltevio.Math;
using Jaltevio.UI.One;

namespace Jaltevio.Windows
{
    using Math = global::System.Math;
    using Bitmap = global::System.Drawing.Bitmap;

    /// <summary>
    /// Contrast and brightness are kept in [-1, 1] by the drag and wheel paths and by the ±100
    /// sliders divided by 100. 0 means the image's data range is shown unchanged.
    /// </summary>
    public class BrightnessContrastTool : ICommandContainer
    {
        double m_contrast;
        double m_brightness;      
        double m_contrastSensitivity = 1.0;
        double m_brightnessSensitivity = 1.0;  
        ModeEnum m_mode = ModeEnum.None;
        IRangeEstimator m_exactRangeEstimator = new ExactRangeEstimator();      
        /// <summary>
        /// A drag of Factor / sensitivity pixels moves a value by 1. At sensitivity 1, a drag of
        /// 200 pixels changes it by 0.1.
        /// </summary>
        static double Factor = 2000;
        /// <summary>
        /// One standard wheel notch, a Delta of 120, at sensitivity 1 changes the value by 0.12.
        /// </summary>
        static double WheelFactor = 1000;     
        /// <summary>
        /// -1 selects the first viewable that is an IImageViewer. Any other value is a position in
        /// the window's viewables.
        /// </summary>
        int m_viewableIndex = -1;
        WeakReference m_imageViewer = new WeakReference(null);
        /// <summary>
        /// Set when a change arrives while the window has SuspendUpdate set.
        /// OnWindowPropertyChanged then does the postponed rebuild.
        /// </summary>
        bool m_invalidated;
        ImageView m_window;
        Toolbar m_toolbar;
        /// <summary>
        /// Offset so that the pointer's distance from this point, scaled by sensitivity / Factor,
        /// equals the current value. Null outside a drag.
        /// </summary>
        Point? m_startPoint;
        CommandCollection m_commands = new CommandCollection();
        Command m_startContrast = new Command(new LIString("Command.Images.BrightnessContrastTool.StartContrast", true), new InputEvent(new InputState(), true, MouseEventTypeEnum.metDown, MouseButtons.Middle));
        Command m_updateContrast = new Command(new LIString("Command.Images.BrightnessContrastTool.UpdateContrast", true), new InputEvent(new InputState(), false, MouseEventTypeEnum.metMove, MouseButtons.None));
        Command m_endContrast = new Command(new LIString("Command.Images.BrightnessContrastTool.EndContrast", true), new InputEvent(new InputState(), false, MouseEventTypeEnum.metUp, MouseButtons.Middle));
        Command m_startBrightness = new Command(new LIString("Command.Images.BrightnessBrightnessTool.StartBrightness", true), new InputEvent(new InputState(), true, MouseEventTypeEnum.metDown, MouseButtons.Middle));
        Command m_updateBrightness = new Command(new LIString("Command.Images.BrightnessBrightnessTool.UpdateBrightness", true), new InputEvent(new InputState(), false, MouseEventTypeEnum.metMove, MouseButtons.None));
        Command m_endBrightness = new Command(new LIString("Command.Images.BrightnessBrightnessTool.EndBrightness", true), new InputEvent(new InputState(), false, MouseEventTypeEnum.metUp, MouseButtons.Middle));   
        Command m_setBrightness = new Command(new LIString("Command.Images.ZoomingTool.Brightness.Custom", true), new InputEvent("Toolbar.ZoomingTool.Brightness.Custom"));
        Command m_setContrast = new Command(new LIString("Command.Images.ZoomingTool.Contrast.Custom", true), new InputEvent("Toolbar.ZoomingTool.Contrast.Custom"));
        public bool ContrastEnabled { get; set; } = true;      
        public bool BrightnessEnabled { get; set; } = true;
        ToolbarTemplate template;
     
        //Конструктор класса.
        public BrightnessContrastTool()
        {
            m_setBrightness.Enabled = true;
            m_setBrightness.Executing += OnSetBrigthnessExecuting;
            m_setContrast.Enabled = true;
            m_setContrast.Executing += OnSetContrastExecuting;
            // These commands are non-exclusive, so the contrast and brightness pairs that share
            // one input event can run together.
            foreach (Command command in new Command[] { m_startContrast, m_updateContrast, m_endContrast, m_startBrightness, m_updateBrightness, m_endBrightness })
            {
                command.Enabled = true;
                command.Exclusive = false;
            }
            m_startContrast.Executing += OnStartContrastBrightnessExecuting;
            m_updateContrast.Executing += OnUpdateContrastBrightnessExecuting;
            m_endContrast.Executing += OnEndContrastBrightnessExecuting;
            m_startBrightness.Executing += OnStartContrastBrightnessExecuting;
            m_updateBrightness.Executing += OnUpdateContrastBrightnessExecuting;
            m_endBrightness.Executing += OnEndContrastBrightnessExecuting;                       
            m_commands.Add(m_startContrast);
            m_commands.Add(m_updateContrast);
            m_commands.Add(m_endContrast);
            m_commands.Add(m_startBrightness);
            m_commands.Add(m_updateBrightness);
            m_commands.Add(m_endBrightness);
            m_commands.Add(m_setBrightness);
            m_commands.Add(m_setContrast);            
            // The toolbar template pairs each icon button with an integer slider item. It is added
            // to and removed from the toolbar in the Toolbar setter.
            template = new ToolbarTemplate(new LIString("Toolbar.ZoomingTool"),
               new ToolbarTemplate.Item("Brightness", Jaltevio.UI.One.Library.ResourceManager.GetObject("Brightness") as Bitmap),
               BrightnessCustomItem(),
               new ToolbarTemplate.Item("Contrast", Jaltevio.UI.One.Library.ResourceManager.GetObject("Contrast") as Bitmap),
               ContrastCustomItem()         
           );
        }

       
        #region Events

        void OnStartContrastBrightnessExecuting(object sender, IExecutionEventArgs e)
        {
            if (ContrastEnabled || BrightnessEnabled)
            {               
                if (e.Args is MouseEventArgs) 
                {
                    Point p = (e.Args as MouseEventArgs).Location;
                    // Example: Contrast 0.1, sensitivity 1 and a press at x=500 give a start X of
                    // 300. Moving to x=600 then gives (600-300)/2000 = 0.15, so the drag continues
                    // from the current value with no jump. The Y offset uses the opposite sign
                    // because brightness rises as the pointer moves up.
                    m_startPoint = new Point(p.X - (int)(Contrast * Factor / m_contrastSensitivity), p.Y + (int)(Brightness * Factor/ m_brightnessSensitivity));
                }
                // Both values share one mode, so the end command of either pair stops updates for
                // both.
                m_mode = ModeEnum.ContrastBrightness;                
            }              
        }

        //Обработка события движения мышью.
        void OnUpdateContrastBrightnessExecuting(object sender, IExecutionEventArgs e)
        {
            if (m_mode == ModeEnum.None)
                return;

            MouseEventArgs args = e.Args as MouseEventArgs;
            Point location = args.Location;
            double deltaBrightness = 0;
            double deltaContrast = 0;

            if (sender == m_updateContrast)
            {
                // The value comes from the command's first input event type. An absolute drag sets
                // the delta to the target minus the current value, and the wheel adds a step
                // relative to the current value.
                InputEventTypeEnum eventType = m_updateContrast.InputEvents[0].EventType;
                switch (eventType)
                {
                    case InputEventTypeEnum.ietMouseMove:
                        // Example: Contrast 0.15 and a pointer 400 pixels right of the start at
                        // sensitivity 1 give a target of 0.2, so the delta is 0.05.
                        deltaContrast = Math.Max(-1, Math.Min(1, (location.X - m_startPoint.Value.X) * m_contrastSensitivity / Factor)) - Contrast;
                        break;
                    case InputEventTypeEnum.ietMouseWheelUp:
                    case InputEventTypeEnum.ietMouseWheelDown:
                        deltaContrast = args.Delta * m_contrastSensitivity / WheelFactor;
                        break;
                }
            }
            else if (sender == m_updateBrightness)
            {
                InputEventTypeEnum eventType = m_updateBrightness.InputEvents[0].EventType;
                switch (eventType)
                {
                    case InputEventTypeEnum.ietMouseMove:
                        deltaBrightness = Math.Max(-1, Math.Min(1, -(location.Y - m_startPoint.Value.Y) * m_brightnessSensitivity / Factor)) - Brightness;
                        break;
                    case InputEventTypeEnum.ietMouseWheelUp:
                    case InputEventTypeEnum.ietMouseWheelDown:
                        // The sign is flipped, so a positive wheel delta lowers brightness while a
                        // positive delta raises contrast.
                        deltaBrightness = -(double)args.Delta * m_brightnessSensitivity / WheelFactor;
                        break;
                }
            }

            // While the restorer holds SuspendUpdate on the window, InvalidateRangeEstimator only
            // marks the range as stale. The single rebuild then happens in
            // OnWindowPropertyChanged.
            using (new SuspendUpdateRestorer(m_window))
            {
                if (ContrastEnabled && sender == m_updateContrast)
                    Contrast = Math.Max(-1, Math.Min(1, Contrast + deltaContrast));
                if (BrightnessEnabled && sender == m_updateBrightness)
                    Brightness = Math.Max(-1, Math.Min(1, Brightness + deltaBrightness));
            }                     
        }

        void OnEndContrastBrightnessExecuting(object sender, IExecutionEventArgs e)
        {
            m_mode = ModeEnum.None;
            m_startPoint = null;
        }
        void OnWindowDataChanged(object sender, ICollectionEventArgs e)
        {
            UpdateImageViewer();
        }
            
        void OnWindowPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ISuspendUpdate.SuspendUpdate))
            {
                // Rebuilds only when updates resume and a change actually arrived during the
                // suspension.
                if (!m_window.SuspendUpdate && m_invalidated)
                {
                    UpdateRangeEstimator();
                }
            }
        }

        void OnImagePropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Only changes of the image's Bitmap or Value affect the data range, so other property
            // changes are ignored.
            if (e.PropertyName == "Bitmap" || e.PropertyName == "Value")
            {
                InvalidateRangeEstimator();
            }
        }
        #endregion

        #region Public   
        public ICommandCollection Commands
        {
            get { return m_commands; }
        }

        public double Contrast
        {
            get
            {
                return m_contrast;
            }
            set
            {
                // An identical value returns early, which skips both the range rebuild and the
                // trackbar sync.
                if (m_contrast == value)
                {
                    return;
                }
                m_contrast = value;
                InvalidateRangeEstimator();                    
                if (m_toolbar != null)
                {
                    // The trackbar sync runs only while a toolbar is attached, because it looks
                    // its items up on m_toolbar.
                    SynchronizeCBMainTrackbars(true, false);
                }
            }
        }

        public double Brightness
        {
            get
            {
                return m_brightness;
            }
            set
            {
                if (m_brightness == value)
                {
                    return;
                }
                m_brightness = value;
                InvalidateRangeEstimator();
                
                if (m_toolbar != null)
                {
                    SynchronizeCBMainTrackbars(false, true);
                }
            }
        }

        public double ContrastSensitivity
        {
            get
            {
                return m_contrastSensitivity;
            }
            set
            {
                // The lower bound of 0.0001 keeps the divisions by sensitivity in
                // OnStartContrastBrightnessExecuting finite.
                m_contrastSensitivity = Math.Max(value, 0.0001);
            }
        }

        public double BrightnessSensitivity
        {
            get
            {
                return m_brightnessSensitivity;
            }
            set
            {
                m_brightnessSensitivity = Math.Max(value, 0.0001);
            }
        }

        public int ViewableIndex
        {
            get
            {
                return m_viewableIndex;
            }
            set
            {
                if (m_viewableIndex == value)
                {
                    return;
                }
                m_viewableIndex = value;
                UpdateImageViewer();
            }
        }

        public ImageView Window
        {
            get
            {
                return m_window;
            }
            set
            {
                // Detaches the old view's property, input-map and collection handlers before
                // switching, so the old view no longer drives this tool. The cast assumes Data
                // implements ICollectionEvents.
                if (m_window != null)
                {
                    m_window.PropertyChanged -= OnWindowPropertyChanged;
                    m_window.InputEventsMap.Remove(m_commands);
                    (m_window.Data as ICollectionEvents).ItemAdded -= OnWindowDataChanged;
                    (m_window.Data as ICollectionEvents).ItemRemoved -= OnWindowDataChanged;
                    (m_window.Data as ICollectionEvents).ItemChanged -= OnWindowDataChanged;
                }
                m_window = value;               
                if (m_window != null)
                {                   
                    m_window.PropertyChanged += OnWindowPropertyChanged;
                    m_window.InputEventsMap.Add(m_commands);
                    (m_window.Data as ICollectionEvents).ItemAdded += OnWindowDataChanged;
                    (m_window.Data as ICollectionEvents).ItemRemoved += OnWindowDataChanged;
                    (m_window.Data as ICollectionEvents).ItemChanged += OnWindowDataChanged;
                }
                // Selects the viewer from the new window, or clears it when the window is null.
                UpdateImageViewer();
            }
        }

        public ZoomingToolbar Toolbar
        {
            set
            {
                // Resets both values to 0 while the old toolbar is still attached. Its sliders go
                // back to 0 and the image's range returns to neutral before the template and
                // commands are removed.
                if (m_toolbar != null)
                {
                    Contrast = 0;
                    Brightness = 0;
                    m_toolbar.Remove(template);
                    m_toolbar.Remove(m_commands);
                }
                m_toolbar = value;               
                if (m_toolbar != null)
                {
                    // Tooltips are set only for the enabled adjustments. SetToolTip does nothing
                    // if the item is not found.
                    if (BrightnessEnabled)  SetToolTip(value, "Brightness", Jaltevio.Library.LocalizedString("Brightness (Middle button down + vertical move mouse)"));
                    if (ContrastEnabled) SetToolTip(value, "Contrast", Jaltevio.Library.LocalizedString("Contrast (Middle button down + horizontal move mouse)"));
                    m_toolbar.Add(template);                   
                    m_toolbar.Add(m_commands);
                }
            }
        }
        #endregion

        #region Private
        /// <summary>
        /// An integer slider from -100 to 100 in steps of 1. OnSetBrigthnessExecuting maps it to
        /// -1..1 by dividing by 100.
        /// </summary>
        ToolbarTemplate.Item BrightnessCustomItem()
        {    
            ToolbarTemplate.TextBoxItem item = new ToolbarTemplate.TextBoxItem("Brightness.Custom", 0);
            item.IsInteger = true;
            item.Minimum = -100;
            item.Maximum = 100;
            item.Increment = 1;
            item.UseSlider = true;
            return item;
        }

        ToolbarTemplate.Item ContrastCustomItem()
        {
            ToolbarTemplate.TextBoxItem item = new ToolbarTemplate.TextBoxItem("Contrast.Custom", 0);
            item.IsInteger = true;
            item.Minimum = -100;
            item.Maximum = 100;
            item.Increment = 1;
            item.UseSlider = true;
            return item;
        }

        void InvalidateRangeEstimator()
        {
            // Rebuilds at once when there is no window or updates are not suspended. Otherwise it
            // defers the rebuild.
            if (m_window == null || !m_window.SuspendUpdate)
            {
                UpdateRangeEstimator();
            }
            else
            {
                m_invalidated = true;
            }
        }

        void UpdateRangeEstimator()
        {
            if (ImageViewer == null)
                return;
            // Returns without clearing the flag when there is no viewer. UpdateImageViewer
            // invalidates again once a viewer is found.
            m_invalidated = false;
            bool isInteger;
            IRangeD range = GetDataRange(out isInteger);
            double min = range.Minimum;
            double max = range.Maximum;
            double dynamicRange = max - min;
            // z = tan((1+c)·π/4). A contrast c of 0 gives 1, c of -1 gives 0, so no range is set,
            // and c near 1 gives a very large z.
            double z =  Math.Tan((1 + m_contrast) * Math.PI / 4);
            if (z != 0)
            {
                // Brightness shifts the window and z scales its width to dynamicRange / z. For a
                // range of 0 to 255: c=0 and b=0 give [0, 255]; b=0.5 gives [-127.5, 127.5], which
                // is brighter; c=0.5 gives z≈2.414 and about [0, 105.6], which is higher contrast.
                double x1 = min - dynamicRange * m_brightness / z;
                double x2 = dynamicRange / z + x1;
                if (isInteger)
                {
                    // For integer data the bounds snap to the nearest representable value.
                    x1 = Approximator.DefaultApproximator.Nearest(x1);
                    x2 = Approximator.DefaultApproximator.Nearest(x2);
                }
                ImageViewer.RangeEstimator = new ManualRangeEstimator(new IntervalD(x1, x2));
            }
        }

        IRangeD GetDataRange(out bool isInteger)
        {
            isInteger = true;
            if (ImageViewer != null)
            {
                // With no viewer, the full double range is returned and isInteger stays true.
                return GetDataRange(ImageViewer.Data, ref isInteger);
            }
            else return Jaltevio.System.Helper.NumericTypeRange(NumericTypeEnum.ntDouble);
        }

        IRangeD GetDataRange(object data, ref bool isInteger)
        {
            isInteger = true;
            // Assumes data is an IImage. NumericTypeEnum values below ntFloat are treated as
            // integer types.
            NumericTypeEnum t = (data as IImage).Format.NumericType;
            // Integer formats use their full type range. Floating point and complex formats
            // measure the actual data.
            if (t < NumericTypeEnum.ntFloat)
                return Jaltevio.System.Helper.NumericTypeRange(t);
            // Control reaches this line only for floating or complex formats, so isInteger becomes
            // false.
            isInteger &= t < NumericTypeEnum.ntFloat;
            // Uses the first range the exact estimator returns for the data.
            IRangeD rangeD = m_exactRangeEstimator.GetRange(data)[0];
            double m = (rangeD.Maximum + rangeD.Minimum) / 2;
            double d = (rangeD.Maximum - rangeD.Minimum) / 2;
            double k = 1;
            // With k = 1, centre ± half-width gives back exactly the measured minimum and maximum.
            return new RangeD(m - k * d, m + k * d);
        }

        void SetToolTip(ZoomingToolbar ztb, string ztItem, string text)
        {
            // Matches the toolbar item whose Tag is a Node with the full name
            // "Toolbar.ZoomingTool." followed by the item name. Items without a Node tag are
            // skipped.
            ToolStripItem item = ztb.Items.Cast<ToolStripItem>().FirstOrDefault(tsi => (tsi.Tag as Node)?.FullName == $"Toolbar.ZoomingTool.{ztItem}");
            if (item != null)
            { 
                item.AutoToolTip = false;
                item.ToolTipText = text;
            }
        }

        void SynchronizeCBMainTrackbars(bool contrast, bool brightness)
        {
            if (contrast)
            {
                // Assumes the named item is a split button whose first drop-down item hosts a
                // FloatTrackbar, and shows the value ×100. For example, a contrast of 0.37 appears
                // as 37.
                FloatTrackbar ctrl = ((GetToolBarItemByName(m_toolbar, "Toolbar.ZoomingTool.Contrast") as ToolStripSplitButton).DropDownItems[0] as ToolStripControlHost).Control as FloatTrackbar;
                ctrl.Value = Contrast * 100;
            }
            if (brightness)
            {
                FloatTrackbar ctrl = ((GetToolBarItemByName(m_toolbar, "Toolbar.ZoomingTool.Brightness") as ToolStripSplitButton).DropDownItems[0] as ToolStripControlHost).Control as FloatTrackbar;
                ctrl.Value = Brightness * 100;
            }
        }

        void OnSetBrigthnessExecuting(object sender, IExecutionEventArgs e)
        {
            // The slider value is converted to double and divided by 100. For example, 25 becomes
            // a brightness of 0.25.
            double newValue = Convert.ToDouble(e.Args) / 100;
            Brightness = newValue;
        }

        void OnSetContrastExecuting(object sender, IExecutionEventArgs e)
        {
            double newValue = Convert.ToDouble(e.Args) / 100;
            Contrast = newValue;
        }

        IImageViewer ImageViewer
        {
            get
            {
                // Returns null if there is no viewer or if it has been collected, since only a
                // weak reference keeps it.
                return m_imageViewer.Target as IImageViewer;
            }
            set
            {
                IImageViewer imageViewer = ImageViewer;
                if (value == imageViewer)
                {
                    return;
                }
                // Moves the PropertyChanged subscription from the old viewer's data to the new
                // one's. The data must implement IPropertyChangeEvents.
                if (imageViewer != null)
                    (imageViewer.Data as IPropertyChangeEvents).PropertyChanged -= OnImagePropertyChanged;
                m_imageViewer.Target = value;
                if (value != null)
                    (value.Data as IPropertyChangeEvents).PropertyChanged += OnImagePropertyChanged;
            }
        }

        void UpdateImageViewer()
        {
            IImageViewer oldValue = ImageViewer;
            if (m_window == null)
            {
                ImageViewer = null;
            }
            else if (m_viewableIndex >= 0)
            {
                // An index at or beyond Data.Count yields no viewer. The item is taken from
                // Viewables, and the count from Data.
                ImageViewer = m_window.Data.Count > m_viewableIndex ? m_window.Viewables()[m_viewableIndex] as IImageViewer : null;
            }
            else
            {
                ImageViewer = m_window.Viewables().FirstOrDefault(item => item is IImageViewer) as IImageViewer;
            }
            // The range is invalidated only when a different, non-null viewer was selected, so
            // reselecting the same viewer keeps its range.
            if (ImageViewer != null && ImageViewer != oldValue)
                InvalidateRangeEstimator();
        }

        /// <summary>
        /// Unlike SetToolTip, this lookup expects every item's Tag to be a Node.
        /// </summary>
        public static ToolStripItem GetToolBarItemByName(Toolbar toolBar, string itemName) => toolBar.Items.Cast<ToolStripItem>().FirstOrDefault(itm => (itm.Tag as Node).FullName == itemName);

        #endregion
    }
}
