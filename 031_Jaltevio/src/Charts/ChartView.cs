/*
 * Hosts a third-party chart control and turns any IChartable2D assigned to Data into chart series,
 * axes and a context menu of commands. Setting Data clears the chart and builds a ChartStyleHelper
 * from the style sources. It then resolves an active chart style, draws the visible series with
 * that style and wires the interactor registered for the data's type to the chart's input events.
 * The nested CommandCollection owns the zoom, reset, lock, save, properties and per-series
 * show/hide commands, and their handlers change shared state on the view: the zoom rectangle, the
 * scale lock and the series display. Zoom-rectangle mode reads the mouse events on the inner
 * chart, converts pixels to data coordinates and applies the dragged rectangle as the axis limits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Jaltevio.System;
using Jaltevio.Commands;
using Jaltevio.Windows;
using Jaltevio.Math;
using System.Drawing.Imaging;
using Jaltevio.Charts.Interactor;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Clipboard = System.Windows.Forms.Clipboard;

namespace Jaltevio.Charts
{
	/// <summary>
	/// A user control which embedd a chart
	/// </summary>
	[ToolboxBitmap(typeof(ChartView))]
	public class ChartView : UserControl, ISuspendUpdate, IPropertyChangeEvents, ICommandContainer
	{
		/// <summary>
		/// Built anew on each non-null Data assignment; UpdateActiveChartStyle resolves every style
		/// property through it.
		/// </summary>
		private ChartStyleHelper m_chartStyleHelper = null;
		/// <summary>
		/// Style that UpdateChart draws with and that the current interactor receives; null while
		/// no data is shown.
		/// </summary>
		private IChartStyle m_activeChartStyle = null;
		/// <summary>
		/// Template for the translucent rectangle shown while dragging a zoom; each drag creates a
		/// fresh alarm zone from it.
		/// </summary>
		private AlarmZoneStyle m_zoomingZoneStyle = null;
		/// <summary>
		/// Data-space point where the current zoom drag began, recorded on mouse down and used as
		/// the fixed corner while the mouse moves.
		/// </summary>
		private double m_firstXValue = 0d;
		private double m_firstYValue = 0d;
		/// <summary>
		/// Static, so every ChartView shares one XML save dialog, created on first use, and it
		/// keeps the last chosen file name between saves.
		/// </summary>
		private static SaveFileDialog m_saveFileDialog = null;

		#region IPropertyChangeEvents

	        /// <summary>
	        /// Both delegates are created on the first subscription; removing a handler before any
	        /// has been added does nothing.
	        /// </summary>
	        private WeakMulticastDelegate m_propertyChanging = null;
		private WeakMulticastDelegate m_propertyChanged = null;
	
	        /// <summary>
	        /// Gets executed before a property changes
	        /// </summary>
	        public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
	        {
	            // Handlers are held by a WeakMulticastDelegate rather than a normal event field,
	            // and the Data setter fires them through PropertyChangeEventsHelper.
	            add
	            {
	                if (m_propertyChanging == null)
	                    m_propertyChanging = new WeakMulticastDelegate();
	                m_propertyChanging.Add(value);
	            }
	            remove
	            {
	                if (m_propertyChanging != null)
	                    m_propertyChanging.Remove(value);
	            }
	        }
	
	        /// <summary>
	        /// Gets called after a property has changed
	        /// </summary>
	        public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
	        {
	            // Mirrors PropertyChanging: the same lazy creation and the same no-op remove
	            // before any subscription.
	            add
	            {
	                if (m_propertyChanged == null)
	                    m_propertyChanged = new WeakMulticastDelegate();
	                m_propertyChanged.Add(value);
	            }
	            remove
	            {
	                if (m_propertyChanged != null)
	                    m_propertyChanged.Remove(value);
	            }
	        }
	
		#endregion

		#region ChartView

		#region Data Declarations
		
		/// <summary>
		/// Commands declaration
		/// </summary>
		public class CommandCollection : Jaltevio.Commands.CommandCollection
		{
			/// <summary>
			/// Registers the fixed commands. Only LockScales, Save and ShowProperties are enabled
			/// here; ZoomRectangle and ResetZoom stay disabled until HandleChartInteractorEvents
			/// finds an interactor that supports zooming.
			/// </summary>
			public CommandCollection()
			{
				Add(m_lockScales);
				Add(m_zoomRectangle);
				Add(m_resetZoom);
				Add(m_save);
				Add(m_showProperties);

				// LockScales and ZoomRectangle are toggles, so their Checked state shows as a
				// check mark; their handlers keep it in step with the view.
				m_lockScales.Enabled = true;
				m_lockScales.Toggle = true;
				m_zoomRectangle.Toggle = true;

				m_save.Enabled = true;
				m_showProperties.Enabled = true;
			}

			public Command LockScales { get { return m_lockScales; } }
			public Command ZoomRectangle { get { return m_zoomRectangle; } }
			public Command ResetZoom { get { return m_resetZoom; } }
			public Command Save { get { return m_save; } }
			public Command ShowProperties { get { return m_showProperties; } }
			private Command m_zoomRectangle = new Command(new LIString("Command.Charts.ChartView.ZoomRectangle"), new InputEvent("Menu.Charts.ChartView.ContextMenu.ZoomRectangle"), new InputEvent("Toolbar.Charts.ChartView.ZoomRectangle"));
			private Command m_resetZoom = new Command(new LIString("Command.Charts.ChartView.ResetZoom"), new InputEvent("Menu.Charts.ChartView.ContextMenu.ResetZoom"), new InputEvent("Toolbar.Charts.ChartView.ResetZoom"));
			private Command m_save = new Command(new LIString("Command.Charts.ChartView.Save"), new InputEvent("Menu.Charts.ChartView.ContextMenu.Save"), new InputEvent("Toolbar.Charts.ChartView.Save"));
			private Command m_showProperties = new Command(new LIString("Command.Charts.ChartView.ShowProperties"), new InputEvent("Menu.Charts.ChartView.ContextMenu.ShowProperties"), new InputEvent("Toolbar.Charts.ChartView.ShowProperties"));
			/// <summary>
			/// Unlike the other commands, LockScales has a menu input event but no toolbar one.
			/// </summary>
			private Command m_lockScales = new Command(new LIString("Command.Charts.ChartView.LockScales"), new InputEvent("Menu.Charts.ChartView.ContextMenu.Lock Scales"));
			/// <summary>
			/// Tracks the per-series commands separately so each rebuild can take exactly these
			/// back out of the main collection.
			/// </summary>
			internal Jaltevio.Commands.CommandCollection m_showHideCommands = new Jaltevio.Commands.CommandCollection();

			/// <summary>
			/// Rebuilds the show/hide commands from the chart series
			/// </summary>
			internal void UpdateShowHideCommands(ChartView chartView)
			{
				// Takes the old series commands out of the main collection before the list is
				// cleared; otherwise earlier commands would stay in the menu next to the new ones.
				foreach(ICommand command in m_showHideCommands)
				{
					Remove(command);
				}
				m_showHideCommands.Clear();
				
				// No more than ten commands are built. With 12 series in Group0, commands exist
				// only for indices 0 to 9 and the last two series get no menu entry.
				int count = global::System.Math.Min(10, chartView.m_c1Chart.ChartGroups.Group0.ChartData.SeriesList.Count);
				for(int i=0 ; i<count ; i++)
				{
					C1.Win.C1Chart.ChartDataSeries series = chartView.m_c1Chart.ChartGroups.Group0.ChartData.SeriesList[i];
					Command command = new Command(new LIString(String.Format("Command.Charts.ChartView.ShowHideSeries{0}", i)), new InputEvent(String.Format("Menu.Charts.ChartView.ContextMenu.ShowHideSeries{0}", i)));
					// The tag holds the series index; ToggleShowHideCommand and
					// UpdateShowHideCommandsState use it to find the series again.
					command.Tag = i;
					command.Text = new LIString(series.Label, false);
					// The initial check mark is on only when Display is exactly Show. A bar
					// series, which UpdateChart sets to ExcludeHoles, starts unchecked.
					command.Checked = series.Display == C1.Win.C1Chart.SeriesDisplayEnum.Show;
					command.Enabled = true;
					command.Toggle = true;
					m_showHideCommands.Add(command);
					Add(command);
				}
			}

			/// <summary>
			/// Shows or hides the series attached to the command
			/// </summary>
			internal void ToggleShowHideCommand(ICommand command, ChartView chartView)
			{
				// Uses the tag as an index into Group0's current series list, so the series list
				// must not have been rebuilt since the commands were created.
				C1.Win.C1Chart.ChartDataSeries series = chartView.m_c1Chart.ChartGroups.Group0.ChartData.SeriesList[(int)command.Tag];
				// Any state other than Show becomes Show, and Show becomes Hidden. For example, a
				// bar series in ExcludeHoles becomes Show on its first toggle and Hidden on its
				// second.
				series.Display = series.Display == C1.Win.C1Chart.SeriesDisplayEnum.Show ? C1.Win.C1Chart.SeriesDisplayEnum.Hidden : C1.Win.C1Chart.SeriesDisplayEnum.Show;
				command.Checked = series.Display == C1.Win.C1Chart.SeriesDisplayEnum.Show;
			}

			/// <summary>
			/// Updates the checked state of the show/hide commands
			/// </summary>
			internal void UpdateShowHideCommandsState(ChartView chartView)
			{
				// Runs each time the context menu opens, so the check marks follow the series'
				// current Display values even if they changed after the commands were built.
				foreach(ICommand command in m_showHideCommands)
				{
					C1.Win.C1Chart.ChartDataSeries series = chartView.m_c1Chart.ChartGroups.Group0.ChartData.SeriesList[(int)command.Tag];
					command.Checked = series.Display == C1.Win.C1Chart.SeriesDisplayEnum.Show;
				}
			}
		}

		/// <summary>
		/// Default values of the interactors and chart styles.
		/// </summary>
		public class DefaultValuesClass
		{
			/// <summary>
			/// The dictionaries are keyed by data type. ChartView uses the key m_data.GetType() to
			/// pick the style and the interactor for whatever is assigned to Data.
			/// </summary>
			private IChartStyleDictionary m_defaultChartStyleDictionary = null;
			private IInteractorDictionary m_defaultInteractorDictionary = null;

			public DefaultValuesClass()
			{
				// Initializes the interactor dictionary
				m_defaultInteractorDictionary = new InteractorDictionary();
				// Palette is registered with a null interactor, so palette data is drawn but gets
				// no interactions, and the zoom commands stay disabled for it.
				m_defaultInteractorDictionary.Add(typeof(Measurements.Histogram), new HistogramInteractor());
				m_defaultInteractorDictionary.Add(typeof(Measurements.Profile), new ProfileInteractor());
				m_defaultInteractorDictionary.Add(typeof(Drawing.Palette), null);
				m_defaultInteractorDictionary.Add(typeof(Measurements.ScatterData2D), new ScatterDataInteractor());

				// Initializes the chart style dictionary
				m_defaultChartStyleDictionary = new ChartStyleDictionary();

				// Histogram styles allow both bar and line types and fill six series slots. Slots
				// 0 to 2 carry value titles and are hidden; slots 3 to 5 carry frequency titles
				// and are shown, coloured red, green and blue twice over.
				IChartStyle histogramChartStyle = new ChartStyle(ChartTypeEnum.ctBar | ChartTypeEnum.ctLine);
				histogramChartStyle.ChartTitle = Library.LocalizedString("Histogram.ChartTitle.Histogram");
				histogramChartStyle.ChartTitleVisible = true;
				histogramChartStyle.SeriesColor[0] = Color.Red;
				histogramChartStyle.SeriesColor[1] = Color.Green;
				histogramChartStyle.SeriesColor[2] = Color.Blue;
				histogramChartStyle.SeriesColor[3] = Color.Red;
				histogramChartStyle.SeriesColor[4] = Color.Green;
				histogramChartStyle.SeriesColor[5] = Color.Blue;
				histogramChartStyle.SeriesTitle[0] = Library.LocalizedString("ChartView.SeriesTitle.Values");
				histogramChartStyle.SeriesTitle[1] = Library.LocalizedString("ChartView.SeriesTitle.Values");
				histogramChartStyle.SeriesTitle[2] = Library.LocalizedString("ChartView.SeriesTitle.Values");
				histogramChartStyle.SeriesTitle[3] = Library.LocalizedString("ChartView.SeriesTitle.Frequency");
				histogramChartStyle.SeriesTitle[4] = Library.LocalizedString("ChartView.SeriesTitle.Frequency");
				histogramChartStyle.SeriesTitle[5] = Library.LocalizedString("ChartView.SeriesTitle.Frequency");
				histogramChartStyle.SeriesVisible[0] = false;
				histogramChartStyle.SeriesVisible[1] = false;
				histogramChartStyle.SeriesVisible[2] = false;
				histogramChartStyle.SeriesVisible[3] = true;
				histogramChartStyle.SeriesVisible[4] = true;
				histogramChartStyle.SeriesVisible[5] = true;
				m_defaultChartStyleDictionary.Add(typeof(Measurements.Histogram), histogramChartStyle);

				// Profile colours and titles start at slot 2 for red, green and blue; slots 0 and
				// 1 carry the X and Y coordinate titles.
				IChartStyle profileChartStyle = new ChartStyle(ChartTypeEnum.ctLine);
				profileChartStyle.ChartTitle = Library.LocalizedString("Profile.ChartTitle.Profile");
				profileChartStyle.ChartTitleVisible = true;
				profileChartStyle.SeriesColor[2] = Color.Red;
				profileChartStyle.SeriesColor[3] = Color.Green;
				profileChartStyle.SeriesColor[4] = Color.Blue;
				profileChartStyle.SeriesTitle[0] = Library.LocalizedString("Coordinates.X");
				profileChartStyle.SeriesTitle[1] = Library.LocalizedString("Coordinates.Y");
				profileChartStyle.SeriesTitle[2] = Library.LocalizedString("Color.Red");
				profileChartStyle.SeriesTitle[3] = Library.LocalizedString("Color.Green");
				profileChartStyle.SeriesTitle[4] = Library.LocalizedString("Color.Blue");
				profileChartStyle.SeriesVisible[0] = false;
				profileChartStyle.SeriesVisible[1] = false;
				profileChartStyle.SeriesVisible[1] = true;
				profileChartStyle.SeriesVisible[2] = true;
				profileChartStyle.SeriesVisible[3] = true;
				m_defaultChartStyleDictionary.Add(typeof(Measurements.Profile), profileChartStyle);

				// Palette is the only default style that sets DefaultChartType explicitly. The
				// others leave it to be resolved in UpdateActiveChartStyle.
				IChartStyle paletteChartStyle = new ChartStyle(ChartTypeEnum.ctLine);
				paletteChartStyle.ChartTitle = Library.LocalizedString("Palette.ChartTitle.Palette");
				paletteChartStyle.ChartTitleVisible = true;
				paletteChartStyle.DefaultChartType = ChartTypeEnum.ctLine;
				paletteChartStyle.SeriesColor[0] = Color.Red;
				paletteChartStyle.SeriesColor[1] = Color.Green;
				paletteChartStyle.SeriesColor[2] = Color.Blue;
				paletteChartStyle.SeriesColor[3] = Color.Black;
				paletteChartStyle.SeriesTitle[0] = Library.LocalizedString("Color.Red");
				paletteChartStyle.SeriesTitle[1] = Library.LocalizedString("Color.Green");
				paletteChartStyle.SeriesTitle[2] = Library.LocalizedString("Color.Blue");
				paletteChartStyle.SeriesTitle[3] = Library.LocalizedString("Color.Alpha");
				paletteChartStyle.SeriesVisible[0] = true;
				paletteChartStyle.SeriesVisible[1] = true;
				paletteChartStyle.SeriesVisible[2] = true;
				paletteChartStyle.SeriesVisible[3] = true;
				m_defaultChartStyleDictionary.Add(typeof(Drawing.Palette), paletteChartStyle);
				
				// Scatter default: two series coloured red and blue, both visible.
				IChartStyle sd2DChartStyle = new ChartStyle(ChartTypeEnum.ctScatter);
				sd2DChartStyle.ChartTitle = Library.LocalizedString("ScatterData2D.ChartTitle.ScatterData2D");
				sd2DChartStyle.ChartTitleVisible = true;
				sd2DChartStyle.SeriesColor[0] = Color.Red;
				sd2DChartStyle.SeriesColor[1] = Color.Blue;  
				sd2DChartStyle.SeriesTitle[0] = Library.LocalizedString("ScatterData2D.Series 1");
				sd2DChartStyle.SeriesTitle[1] = Library.LocalizedString("ScatterData2D.Series 2");
				sd2DChartStyle.SeriesVisible[0] = true;
				sd2DChartStyle.SeriesVisible[1] = true;
				m_defaultChartStyleDictionary.Add(typeof(Measurements.ScatterData2D), sd2DChartStyle);
				
			}

			/// <summary>
			/// Both properties can be replaced wholesale. ChartView reads them once in its
			/// constructor, so a later replacement here does not reach an existing view.
			/// </summary>
			public IChartStyleDictionary ChartStyles
			{
				get { return m_defaultChartStyleDictionary; }
				set { m_defaultChartStyleDictionary = value; }
			}

			public IInteractorDictionary Interactors
			{
				get { return m_defaultInteractorDictionary; }
				set { m_defaultInteractorDictionary = value; }
			}
		}
		
		// The data
		private IChartable2D m_data = null;
		/// <summary>
		/// Starts at -1 and changes only through the ActiveSeries setter, which clamps it into the
		/// current series range.
		/// </summary>
		private long m_activeSeries = -1;
		private bool m_suspendUpdate = false;
		
		// The interactors
		private IContextMenu m_contextMenu = new ChartViewContextMenu();
		/// <summary>
		/// Null when no data is set or when the data's type maps to a null interactor; every zoom
		/// check tests for null first.
		/// </summary>
		private IChartInteractor m_currentInteractor = null;
		private IInteractorDictionary m_interactors = null;
		
		// The style
		private IChartStyleDictionary m_chartStyles = null;
		/// <summary>
		/// First of the four style sources handed to ChartStyleHelper in the Data setter.
		/// </summary>
		private IChartStyle m_chartStyle = null;
		/// <summary>
		/// Non-null only while a zoom drag is in progress: mouse down creates it, and mouse up,
		/// ResetZoom or ResetChart removes it.
		/// </summary>
		private C1.Win.C1Chart.AlarmZone m_zoomingZone = null;
		private bool m_scalesLocked = false;
		
		/// <summary>
		/// The command collection's field initializers create its fixed commands, so the
		/// constructor below can wire handlers straight away.
		/// </summary>
		private CommandCollection m_commands = new CommandCollection();

		#endregion
		
		#region Methods

		/// <summary>
		/// Constructor
		/// </summary>
		public ChartView()
		{
			// Must run first, because everything below uses m_c1Chart, which InitializeComponent
			// creates.
			InitializeComponent();
			
			// Initializes the default values
			DefaultValuesClass defaultValues = new DefaultValuesClass();
			
			// Initializes the data
			m_interactors		= defaultValues.Interactors;
			// The view keeps the default dictionaries themselves, so callers change the styles and
			// interactors by editing what the ChartStyles and Interactors properties return.
			m_chartStyles		= defaultValues.ChartStyles;
						
			// Wires command events
			m_commands.LockScales.Executing += new ExecutionEventHandler(OnLockScalesExecuting);
			m_commands.ZoomRectangle.Executing += new ExecutionEventHandler(OnZoomRectangleExecuting);
			m_commands.ResetZoom.Executing += new ExecutionEventHandler(OnResetZoomExecuting);
			m_commands.Save.Executing += new ExecutionEventHandler(OnSaveExecuting);
			m_commands.ShowProperties.Executing += new ExecutionEventHandler(OnShowPropertiesExecuting);
			
			// Wires event handler for chart interactors
			m_c1Chart.MouseDown		+= new MouseEventHandler(OnC1ChartMouseDown);
			m_c1Chart.MouseUp		+= new MouseEventHandler(OnC1ChartMouseUp);
			m_c1Chart.MouseMove		+= new MouseEventHandler(OnC1ChartMouseMove);
			
			// Initializes context menu
			m_contextMenu.Add(m_commands);
			// The menu object is cast both to ContextMenuStrip and to ToolStripDropDown, so it
			// must be a ContextMenuStrip for these two lines to work.
			m_c1Chart.ContextMenuStrip = m_contextMenu.MenuObject as ContextMenuStrip;
			(m_contextMenu.MenuObject as ToolStripDropDown).Opening += new CancelEventHandler(OnContextMenuOpening);
			
			m_zoomingZoneStyle = new AlarmZoneStyle();
			// Alpha 128 makes the zoom rectangle half transparent so the series under it stay
			// visible.
			m_zoomingZoneStyle.BackColor = Color.FromArgb(128, Color.Cyan);
			m_zoomingZoneStyle.ForeColor = Color.FromArgb(128, Color.DodgerBlue);
			
			// Reset data
			ResetChart();
		}
		
		/// <summary>
		/// Locks or unlocks the scales 
		/// </summary>
		private void OnLockScalesExecuting(object sender, IExecutionEventArgs e)
		{
			// Goes through the property so that locking also switches the axes off automatic
			// limits.
			ScalesLocked = !ScalesLocked;
			m_commands.LockScales.Checked = ScalesLocked;
		}

		/// <summary>
		/// Resets zooming
		/// </summary>
		private void OnResetZoomExecuting(object sender, IExecutionEventArgs e)
		{
			// Ends any zoom drag in progress before the axes return to automatic limits.
			if (m_zoomingZone != null) 
			{
				Helper.Remove(m_c1Chart.ChartArea.PlotArea.AlarmZones, m_zoomingZone);
				m_zoomingZone.Visible = false;
				m_zoomingZone = null;
			}
			
			// Gives the axes back to the chart's automatic range, which undoes both a rectangle
			// zoom and the limits UpdateChart set from the data bounds.
			m_c1Chart.ChartArea.AxisX.AutoMin = true;
			m_c1Chart.ChartArea.AxisX.AutoMax = true;
			m_c1Chart.ChartArea.AxisY.AutoMin = true;
			m_c1Chart.ChartArea.AxisY.AutoMax = true;
		}

		/// <summary>
		/// Allow zooming
		/// </summary>
		private void OnZoomRectangleExecuting(object sender, IExecutionEventArgs e)
		{
			// Does nothing unless the current interactor declares the itZoom flag; the cursor is
			// still refreshed.
			if(m_currentInteractor != null && (m_currentInteractor.ActiveInteractions & InteractionTypeEnum.itZoom) == InteractionTypeEnum.itZoom)
			{
				// Reads Checked before the flip below. When zoom mode is being switched on, the
				// interactor's mouse handlers are detached so drags only draw the zoom rectangle;
				// when it is switched off, they are attached again.
				if(m_commands.ZoomRectangle.Checked)
				{
					m_c1Chart.MouseDown		+= new MouseEventHandler(m_currentInteractor.OnMouseDown);
					m_c1Chart.MouseUp		+= new MouseEventHandler(m_currentInteractor.OnMouseUp);
					m_c1Chart.MouseMove		+= new MouseEventHandler(m_currentInteractor.OnMouseMove);
				}
				else
				{
					m_c1Chart.MouseDown		-= new MouseEventHandler(m_currentInteractor.OnMouseDown);
					m_c1Chart.MouseUp		-= new MouseEventHandler(m_currentInteractor.OnMouseUp);
					m_c1Chart.MouseMove		-= new MouseEventHandler(m_currentInteractor.OnMouseMove);
				}
				
				m_commands.ZoomRectangle.Checked = !m_commands.ZoomRectangle.Checked;
			}
			// Refreshes the cursor at once so the cross appears or disappears without waiting for
			// a mouse move.
			UpdateMouseCursor();
		}
		
		/// <summary>
		/// Saves the chart through the chart control's own SaveChartToFile, in the format of the
		/// XML filter offered by the dialog; nothing is written if the dialog is cancelled.
		/// </summary>
		private void OnSaveExecuting(object sender, IExecutionEventArgs e)
		{
			if(m_saveFileDialog == null)
			{
				m_saveFileDialog = new SaveFileDialog();
				m_saveFileDialog.Filter = "XML File|*.xml";
			}
			if(m_saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				m_c1Chart.SaveChartToFile(m_saveFileDialog.FileName);
			}
		}

		/// <summary>
		/// Shows the chart properties dialog element
		/// </summary>
		private void OnShowPropertiesExecuting(object sender, IExecutionEventArgs e)
		{
			// Opens the chart control's own properties dialog; edits made there act directly on
			// m_c1Chart.
			m_c1Chart.ShowProperties();
		}
		
		/// <summary>
		/// The cross cursor needs three things: an interactor that supports zoom, zoom mode
		/// switched on, and the pointer over the plot area. In every other case the default cursor
		/// is restored.
		/// </summary>
		private void UpdateMouseCursor()
		{
			if(m_currentInteractor != null && (m_currentInteractor.ActiveInteractions & InteractionTypeEnum.itZoom) == InteractionTypeEnum.itZoom && m_commands.ZoomRectangle.Checked)
			{
				// Cursor.Position is in screen coordinates and must be converted to the chart's
				// client coordinates before region hit-testing.
				Point mousePosition = m_c1Chart.PointToClient(Cursor.Position);
				if(m_c1Chart.ChartRegionFromCoord(mousePosition.X, mousePosition.Y) == C1.Win.C1Chart.ChartRegionEnum.PlotArea)
				{
					m_c1Chart.Cursor = Cursors.Cross;
					return;
				}
			}
			m_c1Chart.Cursor = Cursors.Default;
		}

		// Set chart accordingly to Interactor and ZoomActive values
		private void OnC1ChartMouseDown(object sender, MouseEventArgs e)
		{
			// Starts a zoom only for a left press inside the plot area while zoom mode is on.
			// Presses on titles, axes or the legend are ignored.
			if((e.Button & MouseButtons.Left) == MouseButtons.Left)
			{
				if(m_commands.ZoomRectangle.Checked)
				{
					C1.Win.C1Chart.ChartRegionEnum ChartRegion;
					ChartRegion = m_c1Chart.ChartRegionFromCoord(e.X, e.Y);
					if(ChartRegion == C1.Win.C1Chart.ChartRegionEnum.PlotArea)
					{
						double x = 0.0;
						double y = 0.0;
						// convert the X, Y pixel coordinate to its value.
						m_c1Chart.ChartGroups.Group0.CoordToDataCoord(e.X, e.Y, ref x, ref y);
						m_firstXValue = x;
						m_firstYValue = y;
						m_zoomingZone = m_zoomingZoneStyle.CreateNewAlarmZone();
						// The zone starts with zero width and height at the press point; mouse
						// moves then grow it.
						m_zoomingZone.FarExtent = m_zoomingZone.NearExtent = x;
						m_zoomingZone.UpperExtent = m_zoomingZone.LowerExtent = y;
						m_c1Chart.ChartArea.PlotArea.AlarmZones.Add(m_zoomingZone);
						m_zoomingZone.Visible = true;
						
					}
				}
			}
			// Forwards to the UserControl's own handler, which raises ChartView's MouseDown event
			// for its subscribers.
			base.OnMouseDown(e);
		}
		
		private void OnC1ChartMouseUp(object sender, MouseEventArgs e)
		{
			if((e.Button & MouseButtons.Left) == MouseButtons.Left)
			{
				if(m_commands.ZoomRectangle.Checked)
				{
					// Null when the press began outside the plot area or zoom mode was switched on
					// mid-drag; in those cases the axes are left unchanged.
					if (m_zoomingZone !=null) 
					{
						Helper.Remove(m_c1Chart.ChartArea.PlotArea.AlarmZones, m_zoomingZone);
						m_zoomingZone.Visible = false;
						// The zone's data extents become the axis limits. For example, a rectangle
						// from x 2 to 5 and y 10 to 40 zooms the axes to exactly those ranges.
						m_c1Chart.ChartArea.AxisX.Min =  m_zoomingZone.NearExtent;
						m_c1Chart.ChartArea.AxisX.Max =  m_zoomingZone.FarExtent;
						m_c1Chart.ChartArea.AxisY.Min =  m_zoomingZone.LowerExtent;
						m_c1Chart.ChartArea.AxisY.Max =  m_zoomingZone.UpperExtent;
						m_zoomingZone = null;
					}
				}
			}
			base.OnMouseUp(e);
		}
		
		/// <summary>
		/// The cursor is refreshed on every move while zoom mode is on, because the pointer can
		/// leave or enter the plot area.
		/// </summary>
		private void OnC1ChartMouseMove(object sender, MouseEventArgs e)
		{
			if(m_commands.ZoomRectangle.Checked)
			{
				UpdateMouseCursor();
				
				if((e.Button & MouseButtons.Left) == MouseButtons.Left)
				{
					if (m_zoomingZone != null)
					{
						double x = 0.0;
						double y = 0.0;
						// convert the X, Y pixel coordinate to its value.
						m_c1Chart.ChartGroups.Group0.CoordToDataCoord(e.X, e.Y, ref x, ref y);
						// Sorts the press point and the current point into a low and a high x and
						// y, so dragging in any direction gives a well-ordered rectangle.
						double newFarExtent = global::System.Math.Min(x, m_firstXValue);
						double newNearExtent = global::System.Math.Max(x, m_firstXValue);
						double newLowerExtent = global::System.Math.Min(y, m_firstYValue);
						double newUpperExtent = global::System.Math.Max(y, m_firstYValue);
						// Clamps the rectangle to the current axis range. Example: with a press at
						// x 2, the pointer at x 8 and an axis from 0 to 5, the zone runs from 2 to
						// 5.
						newFarExtent = global::System.Math.Max(newFarExtent, m_c1Chart.ChartArea.AxisX.Min);
						newNearExtent = global::System.Math.Min(newNearExtent, m_c1Chart.ChartArea.AxisX.Max);
						newLowerExtent = global::System.Math.Max(newLowerExtent, m_c1Chart.ChartArea.AxisY.Min);
						newUpperExtent = global::System.Math.Min(newUpperExtent, m_c1Chart.ChartArea.AxisY.Max);
						// NearExtent gets the smaller clamped x and FarExtent the larger, whatever
						// the variable names suggest.
						m_zoomingZone.NearExtent = newFarExtent;
						m_zoomingZone.FarExtent = newNearExtent;
						m_zoomingZone.LowerExtent = newLowerExtent;
						m_zoomingZone.UpperExtent = newUpperExtent;
					}
				}
			}
			base.OnMouseMove(e);
		}

		/// <summary>
		/// Retrieve the image format.
		/// </summary>
		private ImageFormat GetImageFormat(string Filter, int FilterIndex)
		{
			// Filter strings alternate description and pattern, and FilterIndex is one-based, so
			// the pattern is at element FilterIndex*2-1. Example: FilterIndex 2 picks element 3,
			// "*.tif", which maps to Tiff.
			char[] cSep = { '|' };
			string[] arFilter;
			string strFilter;
			arFilter = Filter.Split(cSep);
			strFilter = arFilter[(FilterIndex * 2) - 1];
			switch (strFilter)
			{
				case "*.jpeg":
				case "*.jpg":
					return ImageFormat.Jpeg;
				case "*.tif":
					return ImageFormat.Tiff;
				case "*.bmp":
				// Any pattern not listed, including "*.bmp", falls back to Bmp.
				default:
					return ImageFormat.Bmp;
			}
		}
		
		private void CopyToClipboard()
		{
			// Puts a memory bitmap of the chart on the clipboard.
			Clipboard.SetImage(m_c1Chart.GetImage(ImageFormat.MemoryBmp));
		}

		private void SaveAsBitmap()
		{
			// This local dialog hides the static field of the same name: each call creates a new
			// dialog offering bitmap, TIFF and JPEG, and the choice made is not kept.
			SaveFileDialog m_saveFileDialog = new SaveFileDialog();
			m_saveFileDialog.Title = "Save chart";
			m_saveFileDialog.AddExtension = true;
			m_saveFileDialog.Filter = "Bitmap File|*.bmp|Tiff File|*.tif|Jpeg File|*.jpg";
			
			DialogResult result = m_saveFileDialog.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				// The format comes from the filter the user picked, not from the extension typed
				// in the file name.
				m_c1Chart.SaveImage(m_saveFileDialog.FileName, this.GetImageFormat(m_saveFileDialog.Filter, m_saveFileDialog.FilterIndex));
			}
		}
		
		private void HandleChartInteractorEvents()
		{
			// The interactor is chosen by the exact runtime type of the data, the same key used
			// for the style dictionary.
			m_currentInteractor = m_interactors[m_data.GetType()];
			if(m_currentInteractor != null)
			{
				// Gives the interactor the chart and the active style, so this must run after
				// UpdateActiveChartStyle.
				m_currentInteractor.Chart = m_c1Chart;
				m_currentInteractor.ChartStyle = m_activeChartStyle;
				// These subscriptions come after ChartView's own, so on each event the view's zoom
				// handling runs first and the interactor's runs after it.
				m_c1Chart.MouseDown		+= new MouseEventHandler(m_currentInteractor.OnMouseDown);
				m_c1Chart.MouseUp		+= new MouseEventHandler(m_currentInteractor.OnMouseUp);
				m_c1Chart.MouseMove		+= new MouseEventHandler(m_currentInteractor.OnMouseMove);
				m_c1Chart.KeyDown		+= new KeyEventHandler(m_currentInteractor.OnKeyDown);
				m_c1Chart.KeyUp			+= new KeyEventHandler(m_currentInteractor.OnKeyUp);
				m_c1Chart.DragDrop		+= new DragEventHandler(m_currentInteractor.OnDragDrop);
				m_c1Chart.DragEnter		+= new DragEventHandler(m_currentInteractor.OnDragEnter);
				m_c1Chart.DragLeave		+= new EventHandler(m_currentInteractor.OnDragLeave);
			}
			// Both zoom commands are enabled only when the interactor declares itZoom; a null
			// interactor disables them.
			m_commands.ZoomRectangle.Enabled = m_currentInteractor != null && (m_currentInteractor.ActiveInteractions & InteractionTypeEnum.itZoom) == InteractionTypeEnum.itZoom;
			m_commands.ResetZoom.Enabled = m_currentInteractor != null && (m_currentInteractor.ActiveInteractions & InteractionTypeEnum.itZoom) == InteractionTypeEnum.itZoom;
		}
		
		/// <summary>
		/// Removing works because delegates built from the same instance method on the same
		/// interactor compare equal, so each subscription made in HandleChartInteractorEvents is
		/// matched.
		/// </summary>
		private void UnhandleChartInteractorEvents()
		{
			if(m_currentInteractor != null)
			{
				m_c1Chart.MouseDown		-= new MouseEventHandler(m_currentInteractor.OnMouseDown);
				m_c1Chart.MouseUp		-= new MouseEventHandler(m_currentInteractor.OnMouseUp);
				m_c1Chart.MouseMove		-= new MouseEventHandler(m_currentInteractor.OnMouseMove);
				m_c1Chart.KeyDown		-= new KeyEventHandler(m_currentInteractor.OnKeyDown);
				m_c1Chart.KeyUp			-= new KeyEventHandler(m_currentInteractor.OnKeyUp);
				m_c1Chart.DragDrop		-= new DragEventHandler(m_currentInteractor.OnDragDrop);
				m_c1Chart.DragEnter		-= new DragEventHandler(m_currentInteractor.OnDragEnter);
				m_c1Chart.DragLeave		-= new EventHandler(m_currentInteractor.OnDragLeave);
				// Detaches the interactor from the chart and style, so a shared interactor from
				// the dictionary holds no reference to this view's chart once the data changes.
				m_currentInteractor.Chart = null;
				m_currentInteractor.ChartStyle = null;
			}
			m_commands.ZoomRectangle.Enabled = false;
			m_commands.ResetZoom.Enabled = false;
			m_currentInteractor = null;
		}

		/// <summary>
		/// Updates the active chart style
		/// </summary>
		private void UpdateActiveChartStyle()
		{
			// Gets chart type and title chart style
			m_activeChartStyle = new ChartStyle((ChartTypeEnum)m_chartStyleHelper.GetPropertyValue("AllowedChartTypes"));
			m_activeChartStyle.ChartTitle = (string)m_chartStyleHelper.GetPropertyValue("ChartTitle");
			m_activeChartStyle.ChartTitleVisible = (bool)m_chartStyleHelper.GetPropertyValue("ChartTitleVisible");
			m_activeChartStyle.DefaultChartType = (ChartTypeEnum?)m_chartStyleHelper.GetPropertyValue("DefaultChartType");
			
			ChartTypeEnum allowedChartTypes = m_activeChartStyle.AllowedChartTypes;
			// A missing default type, or one that shares no flag with the allowed types, is
			// replaced. The first ChartTypeEnum value in Enum.GetValues order, which is ascending
			// numeric order, that overlaps the allowed flags is used.
			if(!m_activeChartStyle.DefaultChartType.HasValue || (m_activeChartStyle.DefaultChartType.Value & allowedChartTypes) == 0)
			{
				foreach(ChartTypeEnum chartType in Enum.GetValues(typeof(ChartTypeEnum)))
				{
					if((chartType & allowedChartTypes) != 0)
					{
						m_activeChartStyle.DefaultChartType = chartType;
						break;
					}
				}
			}
					
			// Fills per-series settings only for indices below the data's SeriesCount; UpdateChart
			// reads the same range.
			for(int i=0 ; i<m_data.SeriesCount ; i++)
			{
				// Gets series style
				m_activeChartStyle.SeriesColor[i] = (Color?)m_chartStyleHelper.GetPropertyValue("SeriesColor", i);
				m_activeChartStyle.SeriesTitle[i] = (string)m_chartStyleHelper.GetPropertyValue("SeriesTitle", i);
				m_activeChartStyle.XSeriesTitle[i] = (string)m_chartStyleHelper.GetPropertyValue("XSeriesTitle", i);
				m_activeChartStyle.SeriesVisible[i] = (bool)m_chartStyleHelper.GetPropertyValue("SeriesVisible", i);
			}
		}

		/// <summary>
		/// Updates the chart using the active chart style
		/// </summary>
		private void UpdateChart()
		{
			// Expects ResetChart to have emptied the series lists first: each call appends new
			// series and never clears the old ones.
			m_c1Chart.Header.Visible = m_activeChartStyle.ChartTitleVisible;
			m_c1Chart.Header.Text = m_activeChartStyle.ChartTitle;

			// Area and any type without a case here throw, so the default type picked in
			// UpdateActiveChartStyle must be Bar, Line or Scatter.
			switch(m_activeChartStyle.DefaultChartType)
			{
				case ChartTypeEnum.ctBar:
				{
					m_c1Chart.ChartGroups.Group0.ChartType = C1.Win.C1Chart.Chart2DTypeEnum.Bar;
					m_c1Chart.ChartGroups.Group0.ShowOutline = true;
					m_c1Chart.ChartGroups.Group0.Bar.ClusterOverlap = 0;
					m_c1Chart.ChartGroups.Group0.Bar.ClusterWidth = 100;
					m_c1Chart.ChartArea.PlotArea.ForeColor = Color.FromArgb(128, m_c1Chart.ChartArea.PlotArea.ForeColor);
				}
				break;
				case ChartTypeEnum.ctArea:
				{
					throw new Jaltevio.System.Exception(new LIString(String.Format("ChartType not implemented {0}", m_activeChartStyle.DefaultChartType)).LocalizedString);
				}
				case ChartTypeEnum.ctLine:
				{
					m_c1Chart.ChartGroups.Group0.ChartType = C1.Win.C1Chart.Chart2DTypeEnum.XYPlot;
				}
				break;
				case ChartTypeEnum.ctScatter:
				{
					m_c1Chart.ChartGroups.Group0.ChartType = C1.Win.C1Chart.Chart2DTypeEnum.XYPlot;
				}
				break;
				default:
				{
					throw new Jaltevio.System.Exception(new LIString(String.Format("ChartType not supported {0}", m_activeChartStyle.DefaultChartType)).LocalizedString);
				}
			}
			
			// Computes the bounds
			IRangeD xBounds = null;
			// Null until a visible series gives a range; a still-null bound later gives that axis
			// back to automatic limits.
			IRangeD yBounds = null;

			// Shows/hide specific series 
			for(int k=0 ; k<m_data.SeriesCount ; k++)
			{
				// Adds series if visible
				if(m_activeChartStyle.SeriesVisible[k])
				{
					// uses group0 as default group
					C1.Win.C1Chart.ChartDataSeries c1chartDataSeries = m_c1Chart.ChartGroups.Group0.ChartData.SeriesList.AddNewSeries();
					c1chartDataSeries.Label = m_activeChartStyle.SeriesTitle[k];

					// Sets chartDataSeries looks
					c1chartDataSeries.LineStyle.Color = m_activeChartStyle.SeriesColor[k].Value;
					
					// sets up X axis text. If none is specified, default text is set up
					m_c1Chart.ChartArea.AxisX.Text = m_activeChartStyle.XSeriesTitle[k];
					if(m_c1Chart.ChartArea.AxisX.Text == null)
					{
						m_c1Chart.ChartArea.AxisX.Text = Library.LocalizedString("ChartView.DefaultXSeriesTitle.Index");
					}
					
					// Cumulates the ranges
					if(m_data.XBounds[k] != null)
					{
						// The first range is cloned so the widening below changes the clone and
						// not the data's own range object. Example: ranges 0 to 10 and -2 to 5
						// merge into -2 to 10.
						if(xBounds == null)
							xBounds = (IRangeD)((m_data.XBounds[k] as ICloneable).Clone());
						else
						{
							xBounds.Minimum = global::System.Math.Min(xBounds.Minimum, m_data.XBounds[k].Minimum);
							xBounds.Maximum = global::System.Math.Max(xBounds.Maximum, m_data.XBounds[k].Maximum);
						}
					}

					// Cumulates the ranges
					if(m_data.Bounds[k] != null)
					{
						if(yBounds == null)
							yBounds = (IRangeD)((m_data.Bounds[k] as ICloneable).Clone());
						else
						{
							yBounds.Minimum = global::System.Math.Min(yBounds.Minimum, m_data.Bounds[k].Minimum);
							yBounds.Maximum = global::System.Math.Max(yBounds.Maximum, m_data.Bounds[k].Maximum);
						}
					}
					
					// Adds the values
					switch(m_activeChartStyle.DefaultChartType)
					{
						case ChartTypeEnum.ctBar:
						{
							// Bar series are set to ExcludeHoles instead of Show, which is why
							// their show/hide commands start unchecked.
							c1chartDataSeries.Display = C1.Win.C1Chart.SeriesDisplayEnum.ExcludeHoles;
						}
						break;
						case ChartTypeEnum.ctArea:
						{
						}
						break;
						case ChartTypeEnum.ctLine:
						{
							// Line series draw no symbols: the shape is None and the size 0, so
							// only the line in the series colour is drawn.
							c1chartDataSeries.SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;
							c1chartDataSeries.SymbolStyle.Color = m_activeChartStyle.SeriesColor[k].Value;
							c1chartDataSeries.SymbolStyle.OutlineColor = m_activeChartStyle.SeriesColor[k].Value;
							c1chartDataSeries.SymbolStyle.OutlineWidth = 0;
							c1chartDataSeries.SymbolStyle.Size = 0;
							c1chartDataSeries.Display = C1.Win.C1Chart.SeriesDisplayEnum.Show;
						}
						break;
						case ChartTypeEnum.ctScatter:
						{
							// Scatter series get a dotted line pattern and size-5 symbol settings,
							// with a black outline of width 0.
							c1chartDataSeries.SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;
							c1chartDataSeries.SymbolStyle.Color = m_activeChartStyle.SeriesColor[k].Value;
							c1chartDataSeries.SymbolStyle.Size = 5;
							c1chartDataSeries.SymbolStyle.OutlineColor = Color.Black;
							c1chartDataSeries.SymbolStyle.OutlineWidth = 0;
							c1chartDataSeries.LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Dot;
						}
						break;
						default:
						{
						}
						break;
					}
					
					
					// Extract the values series from the series
					double[] values = m_data.Series[k];
					
					int size = (values != null) ? values.Length : 0;
					// A null or empty value array leaves a labelled series with no points, but its
					// bounds have already been merged above.
					if(size == 0)
						continue;
					
					// Extracts the corresponding x values if any
					double[] xValues = m_data.XSeries[k];
					// Without x values the points use their positions. Five values are plotted at
					// x 0, 1, 2, 3 and 4.
					if(xValues == null)
					{
						xValues = new double[size];
						for(int j=0 ; j<size ; j++)
							xValues[j] = j;
					}
					else
					{
						if(size != xValues.Length)
						{
							// With different lengths, only the shorter length is plotted. Five
							// values with three x values give three points.
							size = global::System.Math.Min(size, xValues.Length);
						}
					}

					// Sets the decalage on X axis
					double sampleXDecalage = 0;
				
					// Bar chart has its own decalage
					if(m_activeChartStyle.DefaultChartType == ChartTypeEnum.ctBar)
					{
						// Bars are shifted right by half the spacing of the first two x values.
						// With x 0, 1, 2 the bars sit at 0.5, 1.5 and 2.5. A single point is not
						// shifted.
						if(size > 1)
							sampleXDecalage = (xValues[1] - xValues[0])/2;
					}

					for(int j=0 ; j<size ; j++)
					{
						// uses add method to avoid any cast between double[] and Object[]
						c1chartDataSeries.X.Add(xValues[j] + sampleXDecalage);
						c1chartDataSeries.Y.Add(values[j]);
					}
				}
			}

			// Sets the charts scales depending on data bounds
			if(!m_scalesLocked)
			{
				if(xBounds != null)
				{
					m_c1Chart.ChartArea.AxisX.Min = xBounds.Minimum;
					m_c1Chart.ChartArea.AxisX.Max = xBounds.Maximum;
				}
				else
				{
					m_c1Chart.ChartArea.AxisX.AutoMin = true;
					m_c1Chart.ChartArea.AxisX.AutoMax = true;
				}
				
				if(yBounds != null)
				{
					m_c1Chart.ChartArea.AxisY.Min = yBounds.Minimum;
					m_c1Chart.ChartArea.AxisY.Max = yBounds.Maximum;
				}
				else
				{
					m_c1Chart.ChartArea.AxisY.AutoMin = true;
					m_c1Chart.ChartArea.AxisY.AutoMax = true;
				}
			}
			
			// Sets up Y axis titles
			string buff = "";
			// The Y axis title joins the labels of all series added in Group0, for example "Red,
			// Green, Blue" for three visible series.
			foreach(C1.Win.C1Chart.ChartDataSeries axes in m_c1Chart.ChartGroups.Group0.ChartData.SeriesList)
			{
				if(buff == "")
				{
					buff = axes.Label;
				}
				else
				{
					buff = buff + ", " + axes.Label;
				}
			}
			
			m_c1Chart.ChartArea.AxisY.Text = buff;
			
			m_c1Chart.Legend.Compass = C1.Win.C1Chart.CompassEnum.East;
			// The legend is shown only when more than one series was added.
			m_c1Chart.Legend.Visible = m_c1Chart.ChartGroups.Group0.ChartData.SeriesList.Count > 1;

			// Enables group0 and group1
			m_c1Chart.ChartGroups.Group0.Visible = true;
			m_c1Chart.ChartGroups.Group1.Visible = true;
			m_c1Chart.ChartArea.Visible = true;
			
			// Rebuilds the show/hide commands from the series just added, so the context menu
			// lists the new labels.
			UpdateShowHideCommands();
		}
		
		/// <summary>
		/// Brings the chart back to its empty state: the title, the series in both groups and
		/// Group0's point styles are cleared, and the chart area is hidden.
		/// </summary>
		private void ResetChart()
		{
			m_c1Chart.Header.Text = "";

			m_c1Chart.ChartGroups.Group0.ChartData.SeriesList.Clear();
			m_c1Chart.ChartGroups.Group1.ChartData.SeriesList.Clear();
			m_c1Chart.ChartGroups.Group0.ChartData.PointStylesList.Clear();
			// Called after the series lists are cleared, so the rebuild removes every show/hide
			// command and adds none.
			UpdateShowHideCommands();
			m_c1Chart.ChartGroups.Group0.Visible = false;
			m_c1Chart.ChartGroups.Group1.Visible = false;
			m_c1Chart.ChartArea.Visible = false;

			if (m_zoomingZone !=null) 
			{
				Helper.Remove(m_c1Chart.ChartArea.PlotArea.AlarmZones, m_zoomingZone);
				m_zoomingZone.Visible = false;
				m_zoomingZone = null;
			}
			// Zoom mode is switched off and both zoom commands disabled;
			// HandleChartInteractorEvents enables them again if the next interactor supports zoom.
			m_commands.ZoomRectangle.Checked = false;
			m_commands.ZoomRectangle.Enabled = false;
			m_commands.ResetZoom.Enabled = false;
		}
		
		private void UpdateShowHideCommands()
		{
			// The handler is detached from the old commands before the collection replaces them
			// and attached to each new command afterwards, so no command ends up wired twice.
			foreach(ICommand command in m_commands.m_showHideCommands)
			{
				command.Executing -= new ExecutionEventHandler(OnShowHideCommandExecuting);
			}
			m_commands.UpdateShowHideCommands(this);
			foreach(ICommand command in m_commands.m_showHideCommands)
			{
				command.Executing += new ExecutionEventHandler(OnShowHideCommandExecuting);
			}
		}
		
		private void OnShowHideCommandExecuting(object sender, IExecutionEventArgs e)
		{
			// The sender is the show/hide command itself; its tag selects the series to flip.
			m_commands.ToggleShowHideCommand((ICommand)sender, this);
		}
		
		// Opening
		private void OnContextMenuOpening(object sender, CancelEventArgs e)
		{
			m_commands.UpdateShowHideCommandsState(this);
		}
		#endregion
		
		#region Properties

		/// <summary>
		/// Chart data
		/// </summary>
		[Category("Data"), Description("Data to be displayed on the chart. This can be a unique object or an object colletion. Note that a unique object may contain more than one series (eg. a color histogram)."), Browsable(false)]
		public IChartable2D Data
		{
			get { return m_data; }
			set
			{
				// Assigning the same reference returns early, without events and without
				// redrawing.
				if(m_data == value)
					return;

				IChartable2D oldValue = m_data;			
				PropertyChangeEventsHelper.FirePropertyChanging(m_propertyChanging, this, "Data", oldValue, value);
							
				// cleaning...
				if(m_data != null)
				{
					m_activeChartStyle = null;
					// The old interactor is detached before the new data is assigned, while
					// m_currentInteractor still refers to it.
					UnhandleChartInteractorEvents();
				}
				
				// assigns new value
				m_data = value;
				ResetChart();
			
				if(m_data != null)
				{
					// Scales are unlocked only when the type of data changes, because limits kept
					// from one type of data need not suit another.
					if(oldValue != null && oldValue.GetType() != m_data.GetType())
					{
						ScalesLocked = false;
					}
					
					// Retrieve the styles from the data's chartStyle property and from the dictionnary
					m_chartStyleHelper = new ChartStyleHelper(m_chartStyle, m_chartStyles[m_data.GetType()], m_data.ChartStyle, m_data.DefaultChartStyle);
					
					// Updates the chart style
					UpdateActiveChartStyle();

					// Add data to the chart
					UpdateChart();

					// Handles event chart interactions
					HandleChartInteractorEvents();
				}
				// PropertyChanged is raised after the new data is drawn and wired, with the
				// previous value passed along.
				PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "Data", oldValue);
			}
		}

		/// <summary>
		/// Current active series
		/// The mouse events will be passed to the active series only.
		/// </summary>
		[Category("Data"), Description("Current active series, i.e. series which respond to interactions")]
		public long ActiveSeries
		{
			get { return m_activeSeries; }
			// Clamps into the range of Group0's current series. With 3 series, 7 gives 2 and -5
			// gives 0; with no series the result is 0.
			set { m_activeSeries = global::System.Math.Max(0, global::System.Math.Min(m_c1Chart.ChartGroups.Group0.ChartData.SeriesList.Count-1, value)); }
		}
		
		[Browsable(false)]
		public IChartInteractor CurrentInteractor
		{
			// Null whenever no data is set or the data's type maps to a null interactor.
			get { return m_currentInteractor; }
		}
		
		/// <summary>
		/// Chart interactors. When MyChart.Data is set, the interactor registered for its type handles the chart interactions
		/// </summary>
		[Browsable(false)]
		public IInteractorDictionary Interactors
		{
			get { return m_interactors; }
		}

		/// <summary>
		/// Chart styles. It contains all the chart styles. When MyChart.Data is set, the corresponding chart style is loaded and data are displayed accordingly
		/// <para>Note that any MyChart.Data chart style has a higher priority than the chart style stored in this dictonnary</para>
		/// </summary>
		[Browsable(false)]
		public IChartStyleDictionary ChartStyles
		{
			get { return m_chartStyles; }
		}
		
		/// <summary>
		/// Returns the live style object, so changing its colours affects every zoom rectangle
		/// drawn afterwards.
		/// </summary>
		public AlarmZoneStyle ZoomingZoneStyle
		{
			get { return m_zoomingZoneStyle; }
		}
		
		/// <summary>
		/// If scales are locked, they won't change when Data changes.
		/// </summary>
		[Browsable(false)]
		public bool ScalesLocked
		{
			get { return m_scalesLocked; }
			set
			{
				// Locking switches the axes off automatic limits so the current range is kept.
				// Unlocking does not switch them back; the next UpdateChart or ResetZoom does.
				m_scalesLocked = value;
				if(m_scalesLocked)
				{
					m_c1Chart.ChartArea.AxisX.AutoMin = false;
					m_c1Chart.ChartArea.AxisX.AutoMax = false;
					m_c1Chart.ChartArea.AxisY.AutoMin = false;
					m_c1Chart.ChartArea.AxisY.AutoMax = false;
				}
				m_commands.LockScales.Checked = m_scalesLocked;
			}
		}

		[Browsable(false)]
		public ContextMenuStrip ContextMenuStrip
		{
			get
			{
				// This points at the inner chart's menu, which the constructor set to the view's
				// own context menu; assigning a different strip replaces that menu.
				return m_c1Chart.ContextMenuStrip;
			}
			set
			{
				m_c1Chart.ContextMenuStrip = value;
			}
		}

		public bool SuspendUpdate
		{
			get { return m_suspendUpdate; }
			set
			{
				m_suspendUpdate = value;
				// Suspending turns off the chart's repainting, so several changes can be made
				// before a single redraw when it is resumed.
				m_c1Chart.Repaint = !m_suspendUpdate;
			}
		}

		public CommandCollection Commands
		{
			get { return m_commands; }
		}
		
		/// <summary>
		/// The explicit interface implementation returns the same collection as the public Commands
		/// property.
		/// </summary>
		Jaltevio.Commands.ICommandCollection ICommandContainer.Commands
		{
			get { return m_commands; }
		}
		#endregion
		#endregion
		
		#region IDisposable

		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; m_c1Chart is a child control, so
			// base.Dispose disposes it with the rest of the Controls collection.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region UserControl: Designer generated code

		private C1.Win.C1Chart.C1Chart m_c1Chart;
		private IContainer components = null;

		/// <summary>
		/// BeginInit and EndInit bracket the chart's setup, and the chart is anchored on all four
		/// sides so it resizes with the view.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartView));
			this.m_c1Chart = new C1.Win.C1Chart.C1Chart();
			((ISupportInitialize)(this.m_c1Chart)).BeginInit();
			this.SuspendLayout();
			// m_c1Chart
			this.m_c1Chart.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.m_c1Chart.DataSource = null;
			this.m_c1Chart.Location = new Point(3, 3);
			this.m_c1Chart.Name = "m_c1Chart";
			this.m_c1Chart.PropBag = resources.GetString("m_c1Chart.PropBag");
			this.m_c1Chart.Size = new Size(144, 144);
			this.m_c1Chart.TabIndex = 0;
			// ChartView
            this.Controls.Add(this.m_c1Chart);
			this.Name = "ChartView";
			((ISupportInitialize)(this.m_c1Chart)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
