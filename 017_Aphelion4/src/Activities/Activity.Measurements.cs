/*
 * Builds a measurement work environment around the current image window. A drawing tool, two
 * measurement tools, four object set views and a chart view are wired together. The automatic tool
 * measures the "BITMAP" attribute of the image's automatic object set, and the drawn-shapes tool
 * measures the "SHAPE" attribute of a per-window interactive object set. The CurrentWindow setter
 * moves all tool and view bindings from the previous window to the new one and puts back the
 * graphic properties it had swapped out; the two OnCurrent…ObjectSetChanged overrides do the same
 * for one object set at a time. Drawing edits, deletions and compute commands all end in
 * OnObjectSetAltered, which marks the affected set unsaved and brings its panel forward. Histogram
 * ranges and scatter regions picked on the chart become key selections on the last active view's
 * object set, by filtering on the charted attributes stored as extended properties.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Jaltevio;
using static Jaltevio.Library;
using Jaltevio.Images;
using Jaltevio.Windows;
using Aphelion4.Controls;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.Commands;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.Utility;
using Jaltevio.Drawing;
using Jaltevio.Measurements;
using Jaltevio.Charts;
using Jaltevio.Math;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Charts.Interactor;
using Jaltevio.IO;
using Library = Jaltevio.Library;

namespace Aphelion4.Activities
{
	/// <summary>
	/// Defines an user interface and a work environment for the Measurement.dll library.
	/// </summary>
	public class Measurements : Activity
	{
		#region c-tor / d-tor

		/// <summary>
		/// Creates a new <see cref="Measurements"/>.
		/// </summary>
		public Measurements() :
			base(new LIString("Activity.Measurements"), Properties.Resources.settings_measurements48, ActivityPrivilegeLevelEnum.aplBoth, true)
		{
			// Each view's title is a localized key; SetOSViewTabText falls back to the same two
			// per-image keys when an object set has no name to show.
			m_interactiveObjectSetView.Text = Library.LocalizedString("Activity.Measurements.Interactive Shape Measurements");
			m_automaticObjectSetView.Text = Library.LocalizedString("Activity.Measurements.Object Measurements");
			m_objectsGlobalObjectSetView.Text = Library.LocalizedString("Activity.Measurements.Object Global Measurements");
			m_interactiveGlobalObjectSetView.Text = Library.LocalizedString("Activity.Measurements.Interactive Shape Global Measurements");
			m_chartView.Text = Library.LocalizedString("Activity.Measurements.Chart");

			// The four object set views share the bottom docking area, and BottomContextualViews
			// exposes them in this order.
			m_bottomContextualViews.Add(m_automaticObjectSetView);
			m_bottomContextualViews.Add(m_objectsGlobalObjectSetView);
			m_bottomContextualViews.Add(m_interactiveObjectSetView);
			m_bottomContextualViews.Add(m_interactiveGlobalObjectSetView);

			// Quick help goes top right and the single chart view bottom right; the overrides
			// below return these collections to the base activity.
			m_topRightContextualViews.Add(m_quickHelpView);

			m_bottomRightContextualViews.Add(m_chartView);

			// Interactive measurements
			m_interactiveMeasurementsTool.DrawingTool = m_drawingTool;
			// Measurements Display
			m_measurementsDisplayTool.InteractiveMeasurementsTool = m_interactiveMeasurementsTool;

			// Setup the measurement tools
			m_automaticMeasurementTool.Measurements = Application.Settings.Measurements.AutomaticMeasurementsSettings.MeasurementsDictionary;
			// The automatic tool and the drawn-shapes tool share one measurement dictionary from
			// settings, so drawn shapes and detected objects are measured with the same list; the
			// interactive tool gets its own settings.
			m_drawnShapesMeasurementTool.Measurements = Application.Settings.Measurements.AutomaticMeasurementsSettings.MeasurementsDictionary;
			m_interactiveMeasurementsTool.MeasurementSettingsDictionary = Application.Settings.Measurements.InteractiveMeasurementsSettings;

			// Setup the Object Set View's.			
			m_automaticObjectSetView.HideKeys = false;
			// Keys stay visible in both per-image views. None of the four views may delete the
			// bitmap attribute, which the automatic tool and the drawing tool keep bound.
			m_interactiveObjectSetView.HideKeys = false;
			m_automaticObjectSetView.BITMAPDeletionAllowed = false;
			m_interactiveObjectSetView.BITMAPDeletionAllowed = false;
			m_objectsGlobalObjectSetView.BITMAPDeletionAllowed = false;
			m_interactiveGlobalObjectSetView.BITMAPDeletionAllowed = false;

			// Setup the toolbars
			m_drawingTool.OnTheFlySelectionEnabled = true;
			// The drawing tool can select every kind of shape, places points without snapping, and
			// rotates selected shapes about their own centre.
			m_drawingTool.SelectionMode = SelectionModeEnum.smEverything;
			m_drawingTool.CoordinatesAlignment = CoordinatesAlignmentEnum.caFree;
			m_drawingTool.UseShadow = false;
			m_drawingTool.ShapeSetAutoSelect = true;
			m_drawingTool.RotationMode = RotationModeEnum.rmAlways;
			m_drawingTool.RotationCenterMode = RotationCenterModeEnum.rcmShapeCenter;
			// Delete on key down runs DeleteSelection; its Executed handler, wired further down,
			// then routes through OnObjectSetAltered.
			m_drawingTool.Commands.DeleteSelection.InputEvents.Add(new InputEvent(new InputState(), false, KeyEventTypeEnum.ketDown, Keys.Delete));
			// remove drawing mode text from the toolbar
			((Toolbar)m_drawingToolbar).Items.Remove(((Toolbar)m_drawingToolbar).CommandCenter.GetNode("DrawingModeText").Tags.Find<ToolStripItem>());
			// Removes the measurement toolbar item by position, so this depends on the item order
			// MeasurementToolbar builds.
			m_measurementToolbar.Items.RemoveAt(2);
			// Toolbars are added in this order: measurement first, then object set view, then
			// drawing.
			this.Toolbars.Add(m_measurementToolbar);
			this.Toolbars.Add(m_objectSetViewToolbar);
			this.Toolbars.Add(m_drawingToolbar);

			// Compute on either tool goes to one handler that tells the tools apart by sender.
			// ComputeGlobal is split per tool, because each result is appended to a different
			// project-wide global set.
			m_drawnShapesMeasurementTool.Commands.Compute.Executed += new ExecutionEventHandler(OnComputeExecuted);
			m_drawnShapesMeasurementTool.Commands.ComputeGlobal.Executed += new ExecutionEventHandler(OnComputeInteractiveGlobalExecuted);
			m_automaticMeasurementTool.Commands.Compute.Executed += new ExecutionEventHandler(OnComputeExecuted);
			m_automaticMeasurementTool.Commands.ComputeGlobal.Executed += new ExecutionEventHandler(OnComputeObjectsGlobalExecuted);
			// Histogram and ScatterPlot on both per-image views share one handler. It puts the
			// result on the chart and records which attributes were charted, so later chart
			// selections can filter on them.
			m_automaticObjectSetView.Commands.Histogram.Executed += new ExecutionEventHandler(OnChartingCommandExecuted);
			m_automaticObjectSetView.Commands.ScatterPlot.Executed += new ExecutionEventHandler(OnChartingCommandExecuted);
			m_interactiveObjectSetView.Commands.Histogram.Executed += new ExecutionEventHandler(OnChartingCommandExecuted);
			m_interactiveObjectSetView.Commands.ScatterPlot.Executed += new ExecutionEventHandler(OnChartingCommandExecuted);

			// Selecting and resizing histogram ranges is turned on. Each range added, removed or
			// resized on the chart becomes a change to the selected keys of the last active view's
			// object set.
			HistogramInteractor histogramInteractor = m_chartView.Interactors[typeof(Histogram)] as HistogramInteractor;
			histogramInteractor.ActiveInteractions = InteractionTypeEnum.itSelection | InteractionTypeEnum.itResizeRange;
			Jaltevio.Math.IRangeDCollection hisSelectedRanges = histogramInteractor.SelectedRanges;
			(hisSelectedRanges as ICollectionEvents).ItemAdded += new CollectionEventHandler(OnHistogramSelectionItemAdded);
			(hisSelectedRanges as ICollectionEvents).ItemRemoved += new CollectionEventHandler(OnHistogramSelectionItemRemoved);
			histogramInteractor.SelectedRangeResized += new OneAxisInteractor.SelectedRangeResizedHandler(OnHistogramSelectedRangeResized);

			// Scatter plots get the same treatment with rectangular regions, filtering on two
			// charted attributes instead of one.
			ScatterDataInteractor scatterDataInteractor = m_chartView.Interactors[typeof(ScatterData2D)] as ScatterDataInteractor;
			scatterDataInteractor.ActiveInteractions = InteractionTypeEnum.itSelection | InteractionTypeEnum.itResizeRegion;
			IBoxDCollection scaSelectedRegions = scatterDataInteractor.SelectedRegions;
			(scaSelectedRegions as ICollectionEvents).ItemAdded += new CollectionEventHandler(OnScatterDataItemAdded);
			(scaSelectedRegions as ICollectionEvents).ItemRemoved += new CollectionEventHandler(OnScatterDataItemRemoved);
			scatterDataInteractor.SelectedRegionResized += new ScatterDataInteractor.SelectedRegionResizedHandler(OnScatterDataSelectedRegionResized);

			// Drawing, deleting, keeping, moving, resizing and rotating all end in
			// OnObjectSetAltered. The move and resize handlers first check that the bounding box
			// really changed.
			m_drawingTool.Drawn += new EventHandler(OnDrawingToolShapeDrawn);
			m_drawingTool.Commands.DeleteSelection.Executed += new ExecutionEventHandler(OnInteractiveDrawingToolCommandExecuted);
			m_drawingTool.Commands.KeepSelection.Executed += new ExecutionEventHandler(OnInteractiveDrawingToolCommandExecuted);
			m_drawingTool.Moving += new EventHandler(OnDrawingToolMoving);
			m_drawingTool.Moved += new EventHandler(OnDrawingToolMoved);
			m_drawingTool.Resizing += new EventHandler(OnDrawingToolResizing);
			m_drawingTool.Resized += new EventHandler(OnDrawingToolResized);
			m_drawingTool.Rotated += new EventHandler(OnDrawingToolRotated);
			// Property changes are watched for DrawingMode and CurrentShapeSet, which decide what
			// may be edited and which panel comes forward.
			m_drawingTool.PropertyChanged += new PropertyChangedEventHandler(OnDrawingToolPropertyChanged);
			(m_drawingTool.Selection as ICollectionEvents).ItemAdded += new CollectionEventHandler(OnDrawingToolSelectionChanged);

			// Object set view commands
			m_automaticObjectSetView.Commands.DeleteSelectedAttributes.Executed += new ExecutionEventHandler(OnObjectSetViewCommandExecuted);
			// Deleting attributes or objects in either per-image view marks that view's object set
			// unsaved; the sender is the command itself.
			m_automaticObjectSetView.Commands.DeleteSelectedObjects.Executed += new ExecutionEventHandler(OnObjectSetViewCommandExecuted);
			m_interactiveObjectSetView.Commands.DeleteSelectedAttributes.Executed += new ExecutionEventHandler(OnObjectSetViewCommandExecuted);
			m_interactiveObjectSetView.Commands.DeleteSelectedObjects.Executed += new ExecutionEventHandler(OnObjectSetViewCommandExecuted);

			// Measurements
			m_automaticMeasurementTool.Measuring += new MeasureEventHandler(OnMeasurementToolMeasuring);
			// Measuring and Measured bracket each measurement run: view updates are suspended
			// before it and resumed afterwards.
			m_automaticMeasurementTool.Measured += new MeasureEventHandler(OnMeasurementToolMeasured);
			m_drawnShapesMeasurementTool.Measuring += new MeasureEventHandler(OnMeasurementToolMeasuring);
			m_drawnShapesMeasurementTool.Measured += new MeasureEventHandler(OnMeasurementToolMeasured);

			// Add to the toolbar's command collection
			m_drawingToolbar.Add(m_drawingTool.Commands);
			// The measurement toolbar holds the commands of both measurement tools.
			m_measurementToolbar.Add(m_drawnShapesMeasurementTool.Commands);
			m_measurementToolbar.Add(m_automaticMeasurementTool.Commands);

			// Set help
			Helper.SetHelp(new Control[] { 
				m_quickHelpView, 
				m_automaticObjectSetView, 
				m_interactiveObjectSetView, 
				m_objectsGlobalObjectSetView, 
				m_interactiveGlobalObjectSetView, 
				m_chartView }, "Documentation.Measurements");

			// The drawing tool and both measurement tools are registered with the application
			// under one command container name.
			Application.Add(new LIString("Aphelion4.CommandContainers.Measurements"), m_drawingTool);
			Application.Add(new LIString("Aphelion4.CommandContainers.Measurements"), m_automaticMeasurementTool);
			Application.Add(new LIString("Aphelion4.CommandContainers.Measurements"), m_drawnShapesMeasurementTool);
		}

		#endregion

		#region Activity overrides

		/// <summary>
		/// These overrides return the collections filled in the constructor.
		/// </summary>
		public override Jaltevio.Windows.ControlCollection TopRightContextualViews
		{
			get { return m_topRightContextualViews; }
		}

		public override Jaltevio.Windows.ControlCollection BottomRightContextualViews
		{
			get { return m_bottomRightContextualViews; }
		}

		public override Jaltevio.Windows.ControlCollection BottomContextualViews
		{
			get { return m_bottomContextualViews; }
		}

		/// <summary>
		/// The activity's one chart view serves as the default chart view for the base activity.
		/// </summary>
		public override Jaltevio.Charts.ChartView DefaultChartView
		{
			get { return m_chartView; }
		}

		/// <summary>
		/// While the activity is active it follows keyboard focus, so focusing an object set view
		/// can switch the drawing tool's target shape set.
		/// </summary>
		public override bool Active
 		{
			set
			{
				base.Active = value;

				// Removal with a new delegate instance works because C# delegate equality compares
				// target and method, not instance.
				if(value)
					Jaltevio.Windows.FocusWatcher.FocusChanged += new EventHandler(OnFocusChanged);
				else
					Jaltevio.Windows.FocusWatcher.FocusChanged -= new EventHandler(OnFocusChanged);
			}
		}

		/// <summary>
		/// Points the drawing tool at the shape set belonging to the focused object set view. It
		/// does nothing if the focused control is not an ObjectSetView, if the view or the tool has
		/// no data or window, or if the current shape set already belongs to that set. The loop
		/// does not stop at the first match, so if several window items belong to the set, the last
		/// one becomes current.
		/// </summary>
		private void OnFocusChanged(object sender, EventArgs e)
		{
			if(!(Jaltevio.Windows.FocusWatcher.FocusControl is ObjectSetView))
				return;

			ObjectSetView view = Jaltevio.Windows.FocusWatcher.FocusControl as ObjectSetView;

			IObjectSet objectSet = view.Data;

			if(objectSet == null || m_drawingTool.Window == null)
				return;

			if(m_drawingTool.CurrentShapeSet is IAttribute && (m_drawingTool.CurrentShapeSet as IAttribute).ObjectSet == objectSet)
				return;

			foreach(object item in m_drawingTool.Window.Data)
			{
				if(item is IAttribute && (item as IAttribute).ObjectSet == objectSet)
				{
					m_drawingTool.CurrentShapeSet = item as IShapeSet;
				}
			}
		}

		/// <summary>
		/// The activity's icon is the Compute image of the measurement toolbar.
		/// </summary>
		public override System.Drawing.Icon Icon
		{
			get
			{
				return Aphelion4.Properties.Resources.Shape_MeasurementToolbar_Compute;
			}
		}
		
		#endregion

		#region events handling

		private void OnDrawingToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			// Outside shape-set mode the drawing tool is pinned back to ShapeSets[0], the
			// interactive shape set put at index 0 by CurrentWindow and
			// OnCurrentInteractiveObjectSetChanged; nothing is pinned while ShapeSets is empty.
			if(e.PropertyName == "DrawingMode")
			{
				if(m_drawingTool.DrawingMode != DrawingModeEnum.dmShapeSet && m_drawingTool.ShapeSets.Count > 0)
					m_drawingTool.CurrentShapeSet = m_drawingTool.ShapeSets[0];
			}
			else if(e.PropertyName == "CurrentShapeSet")
			{
				// The interactive set at index 0, or the labels attribute, may be moved and
				// resized. Any other shape set, such as the automatic bitmap set, is locked
				// against moving and resizing.
				ObjectSetView activeOSView = null;
				ObjectSetView inactiveOSView = null;
				if(m_drawingTool.ShapeSets.Count > 0)
				{
					if(m_drawingTool.CurrentShapeSet == m_drawingTool.ShapeSets[0] || m_drawingTool.CurrentShapeSet == m_measurementsDisplayTool.LabelsAttribute)
					{
						m_drawingTool.AllowMove = true;
						m_drawingTool.AllowResize = true;
						activeOSView = m_automaticObjectSetView;
						inactiveOSView = m_interactiveObjectSetView;
					}
					else
					{
						m_drawingTool.AllowMove = false;
						m_drawingTool.AllowResize = false;
						activeOSView = m_interactiveObjectSetView;
						inactiveOSView = m_automaticObjectSetView;
					}
					// The view held in inactiveOSView is the one brought forward: the interactive
					// view while the interactive set or the labels are current, otherwise the
					// automatic view. This happens only when that view sits in a DockContent that
					// is not hidden.
					if(inactiveOSView.Tag is WeifenLuo.WinFormsUI.Docking.DockContent && 
						!(inactiveOSView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).IsHidden)
						ActivatePanel(inactiveOSView);
				}
			}
		}

		private void OnDrawingToolSelectionChanged(object sender, ICollectionEventArgs e)
		{
			if(m_drawingTool.CurrentShapeSet == m_drawingTool.ShapeSets[0])
			{
			}
		}

		private void OnDrawingToolShapeDrawn(object sender, EventArgs e)
		{
			DrawingTool drawingTool = (DrawingTool)sender;
			if(drawingTool.CurrentShapeSet.Count > 0)
			{
				// Get shape
				IShapeND shape = drawingTool.CurrentShapeSet[drawingTool.CurrentShapeSet.Count - 1];
				// When a completed drawing leaves at least one shape in the current set, it counts
				// as an edit of that set's object set.
				IDrawable drawable = shape as IDrawable;

				// update this list
				OnObjectSetAltered(sender, null);
			}
		}

		/// <summary>
		/// Passes the drawing tool itself as sender, so OnObjectSetAltered takes its drawing-tool
		/// branch whichever of the two commands ran.
		/// </summary>
		private void OnInteractiveDrawingToolCommandExecuted(object sender, IExecutionEventArgs e)
		{
			OnObjectSetAltered(m_drawingTool, null);
		}

		private void OnObjectSetViewCommandExecuted(object sender, IExecutionEventArgs e)
		{
			// The sender is the command, which OnObjectSetAltered finds in one of the two views'
			// command collections.
			OnObjectSetAltered(sender, null);
		}

		/// <summary>
		/// The first selected shape's bounding box size when a resize starts; OnDrawingToolResized
		/// compares against it.
		/// </summary>
		SizeD m_resizingInitSize = new SizeD();
		/// <summary>
		/// Stores the size only when both dimensions are known; otherwise the earlier stored value
		/// stays.
		/// </summary>
		void OnDrawingToolResizing(object sender, EventArgs e)
		{
			DrawingTool drawingTool = (DrawingTool)sender;
			if(drawingTool.Selection.Count > 0)
			{
				var size = drawingTool.Selection[0].BoundingBoxND.Size;
				if(size.X.HasValue && size.Y.HasValue)
				{
					m_resizingInitSize = new SizeD(size.X.Value, size.Y.Value);
				}
			}
		}

		/// <summary>
		/// Marks an edit only if the first selected shape's size differs from the stored one. For
		/// example, 40×20 before and 40×20 after does nothing, while 41×20 counts as an edit. Other
		/// selected shapes are not compared.
		/// </summary>
		void OnDrawingToolResized(object sender, EventArgs e)
		{
			DrawingTool drawingTool = (DrawingTool)sender;
			if(drawingTool.Selection.Count > 0)
			{
				var size = drawingTool.Selection[0].BoundingBoxND.Size;
				if(size.X.HasValue && size.Y.HasValue)
				{
					if(size.X.Value != m_resizingInitSize.Width || size.Y.Value != m_resizingInitSize.Height)
					{
						OnObjectSetAltered(sender, e);
					}
				}
			}
		}

		/// <summary>
		/// Top-left corner P1 of the first selected shape's bounding box, captured at the first
		/// Moving event of a drag.
		/// </summary>
		PointD m_movingInitPos = new PointD();
		/// <summary>
		/// Latch that keeps later Moving events of the same drag from overwriting the start
		/// position; Moved and Rotated clear it.
		/// </summary>
		bool m_isMoving = false;
		/// <summary>
		/// Only the first Moving event while the latch is clear, with a selection whose P1 is fully
		/// known, records the start point.
		/// </summary>
		void OnDrawingToolMoving(object sender, EventArgs e)
		{
			DrawingTool drawingTool = (DrawingTool)sender;
			if(!m_isMoving)
			{
				if(drawingTool.Selection.Count > 0)
				{
					var pt = drawingTool.Selection[0].BoundingBoxND.P1;
					if(pt.X.HasValue && pt.Y.HasValue)
					{
						m_isMoving = true;
						m_movingInitPos = new PointD(pt.X.Value, pt.Y.Value);
					}
				}
			}
		}

		/// <summary>
		/// Clears the latch, then compares P1 with the start. A click without a drag, for example
		/// (10,5) to (10,5), does not mark the set unsaved.
		/// </summary>
		void OnDrawingToolMoved(object sender, EventArgs e)
		{
			DrawingTool drawingTool = (DrawingTool)sender;
			m_isMoving = false;
			if(drawingTool.Selection.Count > 0)
			{
				var pt = drawingTool.Selection[0].BoundingBoxND.P1;
				if(pt.X.HasValue && pt.Y.HasValue)
				{
					if(pt.X.Value != m_movingInitPos.X || pt.Y.Value != m_movingInitPos.Y)
					{
						OnObjectSetAltered(sender, e);
					}
				}
			}
		}

		/// <summary>
		/// Any rotation with a non-empty selection counts as an edit, since there is no start angle
		/// to compare with. It also clears the move latch.
		/// </summary>
		void OnDrawingToolRotated(object sender, EventArgs e)
		{
			DrawingTool drawingTool = (DrawingTool)sender;
			m_isMoving = false;
			if(drawingTool.Selection.Count > 0)
			{
				OnObjectSetAltered(sender, e);
			}
		}

		/// <summary>
		/// While true, OnCurrentMultiImageViewItemDataChange ignores changes, so the activity's own
		/// edits to window data do not trigger a rebind. It is only raised through PropertyRestore
		/// scopes.
		/// </summary>
		bool m_skipCurrentMultiImageViewItemDataChanged = false;
		/// <summary>
		/// While true, OnCurrentInteractiveObjectSetChanged returns at once. It is raised when this
		/// activity itself makes its bound interactive set the project's current one.
		/// </summary>
		bool m_skipCurrentInteractiveOSChanged = false;
		/// <summary>
		/// Chooses by sender. For the drawing tool, it marks the current shape set's object set
		/// unsaved; for the interactive set or the labels, it also shows, activates and refreshes
		/// the interactive view. For a command, it marks the automatic or interactive set unsaved,
		/// depending on which tool's or view's command collection holds it. Every sender ends with
		/// a title update of the current image item.
		/// </summary>
		private void OnObjectSetAltered(object sender, EventArgs e)
		{
			#region drowing tool
			if(sender is DrawingTool)
			{
				DrawingTool drawingTool = (DrawingTool)sender;

				// Only shape sets that are attributes of a saveable object set are affected; any
				// other current set gets no drawing-tool handling here.
				if(drawingTool.CurrentShapeSet is IAttribute && (drawingTool.CurrentShapeSet as IAttribute).ObjectSet is ISaveable)
				{
					((drawingTool.CurrentShapeSet as IAttribute).ObjectSet as ISaveable).Saved = false;

					// The labels attribute counts as interactive, so editing labels also marks the
					// interactive set unsaved.
					if((drawingTool.CurrentShapeSet as IAttribute).ObjectSet == m_interactiveObjectSetView.Data ||
						drawingTool.CurrentShapeSet == m_measurementsDisplayTool.LabelsAttribute)
					{
						(m_interactiveObjectSetView.Data as ISaveable).Saved = false;

						Application.MainForm.SetPanelVisible(m_interactiveObjectSetView, true);
						ActivatePanel(m_interactiveObjectSetView);
						
						m_interactiveObjectSetView.Refresh();
						// The project's current interactive set is switched only once there are
						// shapes. The flag stops the resulting callback from rebuilding the
						// binding that is already in place.
						if(drawingTool.CurrentShapeSet.Count > 0)
						{
							if(Application.Project.CurrentInteractiveObjectSet != m_interactiveObjectSetView.Data)
							{
								using(new PropertyRestore(this, "m_skipCurrentInteractiveOSChanged", true))
								{
									Application.Project.CurrentInteractiveObjectSet = m_interactiveObjectSetView.Data;
								}
							}
						}
					}
				}
			}
			#endregion

			#region commands execution
			else if(m_automaticObjectSetView.Commands.Contains(sender as ICommand) ||
				m_automaticMeasurementTool.Commands.Contains(sender as ICommand))
			{
				// Commands from the automatic view or the automatic measurement tool mark only the
				// automatic set unsaved.
				if(m_automaticObjectSetView.Data is ISaveable)
					(m_automaticObjectSetView.Data as ISaveable).Saved = false;
			}
			else if(m_interactiveObjectSetView.Commands.Contains(sender as ICommand) ||
				m_drawnShapesMeasurementTool.Commands.Contains(sender as ICommand))
			{
				// Commands from the interactive view or the drawn-shapes tool mark only the
				// interactive set unsaved.
				if(m_interactiveObjectSetView.Data is ISaveable)
					(m_interactiveObjectSetView.Data as ISaveable).Saved = false;
			}
			#endregion

			// This runs for every sender, including one that matched no branch above.
			if(Application.MainForm.CurrentMultiImageViewItem != null)
				Application.MainForm.CurrentMultiImageViewItem.UpdateTitle();
		}

		/// <summary>
		/// Called when a measurement is performed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMeasurementToolMeasuring(object sender, MeasureEventArgs e)
		{
			// Update the scaling first
			if((sender as MeasurementTool).Data is IShapeSet)
			{
				((sender as MeasurementTool).Data as IShapeSet).Resolution = Resolution;
				// The measured shape set gets the current Resolution before measuring, so results
				// are scaled by it. The status bar then shows the name and resolution of that
				// set's object set.
				Application.MainForm.UpdateNameAndResolutionInStatusBar(((sender as MeasurementTool).Data as IAttribute).ObjectSet);
			}

			// A per-image view is suspended only when the measured attribute belongs to its object
			// set and the event carries a measurement list. Without a list, only the two global
			// views are suspended. For example, an automatic Compute on BITMAP with a list
			// suspends the automatic view alone.
			m_automaticObjectSetView.SuspendUpdate = e.Data is IAttribute &&
				(e.Data as IAttribute).ObjectSet == m_automaticObjectSetView.Data &&
				e.Measurements != null;

			m_interactiveObjectSetView.SuspendUpdate = e.Data is IAttribute &&
				(e.Data as IAttribute).ObjectSet == m_interactiveObjectSetView.Data &&
				e.Measurements != null;

			m_objectsGlobalObjectSetView.SuspendUpdate = e.Measurements == null;

			m_interactiveGlobalObjectSetView.SuspendUpdate = e.Measurements == null;
		}

		/// <summary>
		/// All four views are resumed, whichever ones Measuring suspended.
		/// </summary>
		private void OnMeasurementToolMeasured(object sender, MeasureEventArgs e)
		{
			m_automaticObjectSetView.SuspendUpdate = false;
			m_interactiveObjectSetView.SuspendUpdate = false;
			m_objectsGlobalObjectSetView.SuspendUpdate = false;
			m_interactiveGlobalObjectSetView.SuspendUpdate = false;
		}

		/// <summary>
		/// The measurement window follows the current image item. A null item clears every binding
		/// through the setter's no-window branch.
		/// </summary>
		protected override void OnCurrentMultiImageViewItemChanged(Jaltevio.Images.MultiImageView.Item previousItem, Jaltevio.Images.MultiImageView.Item newItem)
		{
			base.OnCurrentMultiImageViewItemChanged(previousItem, newItem);

			CurrentWindow = newItem != null ? newItem.ImageViewWindow : null;
		}

		/// <summary>
		/// Rebinds when the current image item's data gains or loses an attribute, unless the
		/// activity itself is changing that data.
		/// </summary>
		protected override void OnCurrentMultiImageViewItemDataChange(object sender, ICollectionEventArgs e)
		{
			base.OnCurrentMultiImageViewItemDataChange(sender, e);

			if(m_skipCurrentMultiImageViewItemDataChanged)
				return;

			// Items that are not attributes give a null set. On removal, that null still matches a
			// view whose Data is null, and it then unbinds that view.
			IObjectSet objectSet = e.Item is IAttribute ? (e.Item as IAttribute).ObjectSet : null;


			if(e.EventType == CollectionEventTypeEnum.cetItemRemoved)
			{
				if(objectSet == m_automaticObjectSetView.Data)
					OnCurrentAutomaticObjectSetChanged(objectSet, null);
				else if(objectSet == m_interactiveObjectSetView.Data)
					OnCurrentInteractiveObjectSetChanged(objectSet, null);
			}
			else if(e.EventType == CollectionEventTypeEnum.cetItemAdded)
			{
				if(objectSet == null)
					return;

				// An added spatial attribute of type IBitmapShape becomes the automatic set. Any
				// other attribute with an object set becomes the interactive set.
				if(e.Item is ISpatialAttribute && (e.Item as IAttribute).DataType.Equals(typeof(IBitmapShape)))
				{
					OnCurrentAutomaticObjectSetChanged(m_automaticObjectSetView.Data, objectSet);
				}
				else
				{
					OnCurrentInteractiveObjectSetChanged(m_interactiveObjectSetView.Data, objectSet);
				}
			}
		}

		/// <summary>
		/// Switches the active view only when the new content is one of the four object set views,
		/// or null. Focusing any other control leaves the last view's toolbar commands and chart in
		/// place. Null deactivates the last view and records no view.
		/// </summary>
		protected override void OnMainFormActiveContentChanged(Control control)
		{
			if(control == m_lastActiveObjectSetView)
				return;

			if(!(control != m_interactiveObjectSetView && control != m_automaticObjectSetView &&
				control != m_objectsGlobalObjectSetView && control != m_interactiveGlobalObjectSetView) || control == null)
			{
				ActivateOSView(m_lastActiveObjectSetView, false);

				m_lastActiveObjectSetView = control as ObjectSetView;

				ActivateOSView(m_lastActiveObjectSetView, true);
			}
		}

		/// <summary>
		/// The view whose commands sit on the object set view toolbar and whose chart is shown.
		/// Chart selections filter on its data.
		/// </summary>
		ObjectSetView m_lastActiveObjectSetView = null;

		/// <summary>
		/// Activating a view adds its commands to the toolbar and shows the chart last stored on
		/// its object set. Deactivating removes the commands and clears the chart, so each object
		/// set keeps its own chart between switches.
		/// </summary>
		private void ActivateOSView(ObjectSetView objectSetView, bool active)
		{
			Library.TraceManager.Trace(string.Format("ActivateOSView(objectSetView={0}, active={1})", objectSetView != null ? objectSetView.Text : "(null)", active.ToString()), 1, "GUI");
			if(objectSetView == null)
				return;

			IChartable2D chartData = ExtendedPropertiesHelper.Value[objectSetView.Data, m_chartableDataPropertyName] as IChartable2D;

			if(active)
			{
				m_objectSetViewToolbar.Add(objectSetView.Commands);
				m_chartView.Data = chartData;
			}
			else
			{
				m_objectSetViewToolbar.Remove(objectSetView.Commands);
				m_chartView.Data = null;
			}
		}

		/// <summary>
		/// The image window the tools are bound to; the CurrentWindow setter is its only writer.
		/// </summary>
		private IWindow m_currentWindow = null;
		/// <summary>
		/// First it updates global panel visibility and detaches any camera. Then it unbinds the
		/// previous window, records its interactive set, puts back graphic properties and returns
		/// the default bitmap attribute to its data. Finally it binds the new window's interactive
		/// set (existing or newly created) and automatic set, plus the labels, and shows the views
		/// that have measurements.
		/// </summary>
		private IWindow CurrentWindow
		{
			get { return m_currentWindow; }
			set
			{
				Library.TraceManager.Trace(string.Format("--> Measurements.CurrentWindow_set(value={0})", value is ImageView ? (value as ImageView).Text : "null"), 1, "Measurements");
				// Setting the same window again does nothing, so nothing is rebound twice.
				if(value == m_currentWindow) return;
				// set objects global data
				{
					IObjectSet objectsOS = Application.Project.ObjectsGlobalObjectSet;
					// A global panel is shown only when its project set exists and holds at least
					// one object.
					Application.MainForm.SetPanelVisible(m_objectsGlobalObjectSetView, objectsOS != null && objectsOS.Objects.Count > 0);
				}
				// set interactive global data
				{
					IObjectSet interactiveOS = Application.Project.InteractiveGlobalObjectSet;
					Application.MainForm.SetPanelVisible(m_interactiveGlobalObjectSetView, interactiveOS != null && interactiveOS.Objects.Count > 0);
				}
				IWindow previousWindow = m_currentWindow;
				// The camera subscription belongs to the old window and is dropped before the
				// switch.
				if(m_camera != null)
				{
					m_camera.ImageAvailable -= new ImageAvailableEventHandler(OnVideoImageAvailable);
					m_camera = null;
				}
				m_currentWindow = value;

				if(previousWindow != null)
				{
					ActivateOSView(m_lastActiveObjectSetView, false);
					//// For measurements, set the window and keep track of the interactive and automatic view of the recently detached window
					// Keep track of the interactive view
					if(m_drawingTool.ShapeSets.Count > 0 && m_drawingTool.ShapeSets[0].Count > 0)
					{
						// The project maps each window to an interactive set. If the drawing
						// tool's index-0 set belongs to a different set than the one recorded, the
						// mapping is updated so the window gets that set back next time. This only
						// happens when that set holds shapes.
						IObjectSet objectSet = Application.Project.GetInteractiveObjectSet(previousWindow);
						IAttribute shapesAttr = m_drawingTool.ShapeSets[0] as IAttribute;
						if(shapesAttr != null && shapesAttr.ObjectSet != objectSet)
							Application.Project.SetInteractiveObjectSet(previousWindow, shapesAttr.ObjectSet);

						// The interactive attribute gets back the graphic properties saved when it
						// was bound; the saved copy is dropped either way.
						if(shapesAttr != null)
							(shapesAttr as IDrawable).GraphicPropertiesCollection = m_interactiveInitialGPC;
						m_interactiveInitialGPC = null;
					}

					using(new PropertyRestore(this, "m_skipCurrentMultiImageViewItemDataChanged", true))
					{
						// Keep track of the automatic view
						ISpatialAttribute defaultRegionAttribute = Helper.GetDefaultAutomaticAttribute(previousWindow);
						m_interactiveMeasurementsTool.Attribute = null;
						m_drawingTool.CurrentShapeSet = null;
						m_drawingTool.ShapeSets.Clear();
						m_drawingTool.Window = null;
						if((defaultRegionAttribute != null) && !previousWindow.Data.Contains(defaultRegionAttribute))
							previousWindow.Data.Add(defaultRegionAttribute);
						if(defaultRegionAttribute != null && m_automaticInitialGPC != null)
						{
							(defaultRegionAttribute as IDrawable).GraphicPropertiesCollection = m_automaticInitialGPC;
						}
						m_automaticInitialGPC = null;
					}
				}
				// The window has already been switched, so ImageData reads the new window.
				// Assigning Image moves the Resolution listener to the new image.
				object currentImage = ImageData;
				Image = currentImage as IImage;

				#region set interactive data (objectset, drawing tool)

				// Tools are bound only when the window has image data; otherwise the else branch
				// clears everything.
				if(m_currentWindow != null && currentImage != null)
				{
					IObjectSet interactiveObjectSet = Application.Project.GetInteractiveObjectSet(m_currentWindow);
					IAttribute interactiveRegionAttribute;
					// An existing "SHAPE" attribute is reused and its current graphic properties
					// are saved. Otherwise a new set named "I_" plus the image name is created,
					// for example "I_cells" for an image named "cells". It has one IShape
					// attribute, and it is flagged as needing saving but already saved, so an
					// empty new set does not count as unsaved.
					if(interactiveObjectSet != null && interactiveObjectSet.Attributes.ContainsKey(new LIString(m_intRegionAttributeName)))
					{
						// already set
						interactiveRegionAttribute = interactiveObjectSet.Attributes[m_intRegionAttributeName];
						(interactiveRegionAttribute as IShapeSet).Resolution = Resolution;
						// Saved so it can be put back when the set is unbound; a display clone
						// replaces it below.
						m_interactiveInitialGPC = (interactiveRegionAttribute as IDrawable).GraphicPropertiesCollection;
					}
					else
					{
						interactiveObjectSet = new ObjectSet();
						ExtendedPropertiesHelper.Name[interactiveObjectSet] = new LIString("I_" + ExtendedPropertiesHelper.Name[currentImage].LocalizedString, false);
						interactiveRegionAttribute = interactiveObjectSet.Attributes.Add(typeof(IShape), m_intRegionAttributeName);
						(interactiveRegionAttribute as IShapeSet).Resolution = Resolution;
						// For a new set, the saved properties are a clone of the interactive
						// settings, because the set has none of its own.
						m_interactiveInitialGPC = (Application.Settings.Measurements.InteractiveMeasurementsGPC.Clone(true)) as IGraphicPropertiesCollection;
						(interactiveObjectSet as ISaveable).MustBeSaved = true;
						(interactiveObjectSet as ISaveable).Saved = true;
					}
					// Set the current level color / resolution for measurements
					if(currentImage is IImage)
						SetMeasurersImageProperty(currentImage as IImage);
					else
					{
						// When the data is not an IImage, it is treated as a device. The image of
						// the first image-source viewer feeds the measurers and the interactive
						// tool, and the device's image source pushes later frames through
						// OnVideoImageAvailable.
						IViewable[] viewables = (m_currentWindow as ImageView).Viewables();
						if(viewables.Length > 0 && viewables[0] is IImageSourceViewer && (viewables[0] as IImageSourceViewer).ImageViewer.Data is IImage)
						{
							IImage viewerImage = (viewables[0] as IImageSourceViewer).ImageViewer.Data as IImage;
							SetMeasurersImageProperty(viewerImage);
							m_interactiveMeasurementsTool.Image = viewerImage;
						}

						m_camera = (currentImage as IDevice).Facets.Find<IImageSource>();
						if(m_camera != null)
							m_camera.ImageAvailable += new ImageAvailableEventHandler(OnVideoImageAvailable);
					}

					using(new PropertyRestore(this, "m_skipCurrentMultiImageViewItemDataChanged", true))
					{
						(interactiveRegionAttribute as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.InteractiveMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
						// The drawing tool starts over with the interactive set alone at index 0,
						// the position the DrawingMode handler and the detach step rely on. The
						// set shows a fresh clone of the interactive settings.
						m_drawingTool.ShapeSets.Clear();
						m_drawingTool.ShapeSets.Add(interactiveRegionAttribute as IShapeSet);
						m_drawingTool.CurrentShapeSet = interactiveRegionAttribute as IShapeSet;
						m_drawingTool.AllowMove = true;
						m_drawingTool.AllowResize = true;
					}

					// The drawn-shapes tool measures the same SHAPE attribute the drawing tool
					// edits.
					m_drawnShapesMeasurementTool.Data = interactiveRegionAttribute as IShapeSet;
					m_interactiveObjectSetView.Data = interactiveObjectSet;

					//// Restore saved contents, or create if required
					// set automatic data
					ISpatialAttribute automaticAttribute = Helper.GetDefaultAutomaticAttribute(m_currentWindow);
					IObjectSet automaticObjectSet = automaticAttribute != null ? automaticAttribute.ObjectSet : null;
					OnCurrentAutomaticObjectSetChanged(null, automaticObjectSet);

					using(new PropertyRestore(this, "m_skipCurrentMultiImageViewItemDataChanged", true))
					{
						// The window is attached after the shape sets are in place. The labels
						// attribute is appended last and takes the interactive shapes' line
						// colour, getting StandardProperties first if it has none.
						m_drawingTool.Window = m_currentWindow;
						m_interactiveMeasurementsTool.Attribute = interactiveRegionAttribute;
						m_drawingTool.ShapeSets.Add(m_measurementsDisplayTool.LabelsAttribute as IShapeSet);
						if((m_measurementsDisplayTool.LabelsAttribute as IDrawable).StandardProperties == null)
							(m_measurementsDisplayTool.LabelsAttribute as IDrawable).GraphicPropertiesCollection.Add(new StandardProperties());
						(m_measurementsDisplayTool.LabelsAttribute as IDrawable).StandardProperties.LineColor = (interactiveRegionAttribute as IDrawable).StandardProperties.LineColor;
					}

					// Show the object set views if they have data			
					Application.MainForm.SetPanelVisible(m_interactiveObjectSetView, Helper.InteractiveOSHasMeasurements(interactiveObjectSet));
					// Prefers the automatic view as the active view when it has measurements;
					// otherwise the interactive view, when the project's current interactive set
					// has objects.
					Application.MainForm.SetPanelVisible(m_automaticObjectSetView, Helper.AutomaticOSHasMeasurements(automaticObjectSet));
					if(Helper.AutomaticOSHasMeasurements(automaticObjectSet))
					{
						ActivatePanel(m_automaticObjectSetView);
						OnMainFormActiveContentChanged(m_automaticObjectSetView);
					}
					else if(Application.Project.CurrentInteractiveObjectSet != null && Application.Project.CurrentInteractiveObjectSet.Objects.Count > 0)
						OnMainFormActiveContentChanged(m_interactiveObjectSetView);

					// Restores the last view's toolbar commands and chart, which the detach step
					// removed, even when neither branch above switched views.
					ActivateOSView(m_lastActiveObjectSetView, true);
				}
				else
				{
					// With no window or image, the last view is deactivated, the automatic set is
					// unbound, both tools and both per-image views are cleared, and the tab titles
					// go back to their defaults.
					OnMainFormActiveContentChanged(null);
					OnCurrentAutomaticObjectSetChanged(null, null);
					m_interactiveMeasurementsTool.Attribute = null;
					m_automaticMeasurementTool.Data = null;
					m_drawnShapesMeasurementTool.Data = null;
					m_automaticObjectSetView.Data = null;
					m_interactiveObjectSetView.Data = null;
					SetOSViewTabText(m_automaticObjectSetView, null);
					SetOSViewTabText(m_interactiveObjectSetView, null);
				}
				#endregion

				Library.TraceManager.Trace("<-- Measurements.CurrentWindow_set", 1, "Measurements");
			}
		}

		/// <summary>
		/// Every frame from the camera becomes the interactive tool's image.
		/// </summary>
		private void OnVideoImageAvailable(object sender, IImageAvailableEventArgs e)
		{
			m_interactiveMeasurementsTool.Image = e.Image;
		}


		/// <summary>
		/// Set the current automatic <see cref="IObjectSet"/>.
		/// </summary>
		/// <param name="previousObjectSet"></param>
		/// <param name="newObjectSet"></param>
		protected override void OnCurrentAutomaticObjectSetChanged(IObjectSet previousObjectSet, IObjectSet newObjectSet)
		{
			// The whole rebind runs with item data events ignored; the view is refreshed after the
			// scope ends.
			using(new PropertyRestore(this, "m_skipCurrentMultiImageViewItemDataChanged", true))
			{
				// Delete or refresh the bitmap attribute
				if(previousObjectSet != null && previousObjectSet.Attributes.ContainsKey(new LIString(m_autoRegionAttributeName)))
				{
					// The previous set's bitmap shape set leaves the drawing tool and gets back
					// the graphic properties saved when it was bound.
					IShapeSet shapeSet = (previousObjectSet.Attributes[new LIString(m_autoRegionAttributeName)]) as IShapeSet;
					if(m_drawingTool.ShapeSets.Contains(shapeSet)) m_drawingTool.ShapeSets.Remove(shapeSet);
					(shapeSet as IDrawable).GraphicPropertiesCollection = m_automaticInitialGPC;
					m_automaticInitialGPC = null;
				}


				// The new set's own properties are saved and a clone of the automatic settings is
				// shown; the shape set is added to the drawing tool only once. If the BITMAP
				// attribute is not a shape set, the tool gets null but the view still shows the
				// set.
				if(newObjectSet != null && newObjectSet.Attributes.ContainsKey(new LIString(m_autoRegionAttributeName)))
				{
					IAttribute shapeAttr = newObjectSet.Attributes[new LIString(m_autoRegionAttributeName)];
					if(shapeAttr is IShapeSet)
					{
						m_automaticInitialGPC = (shapeAttr as IDrawable).GraphicPropertiesCollection;
						(shapeAttr as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.AutomaticMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
						if(!m_drawingTool.ShapeSets.Contains(shapeAttr as IShapeSet))
							m_drawingTool.ShapeSets.Add(shapeAttr as IShapeSet);
					}
					m_automaticMeasurementTool.Data = shapeAttr as IShapeSet;
					m_automaticObjectSetView.Data = newObjectSet;
					SetOSViewTabText(m_automaticObjectSetView, ExtendedPropertiesHelper.Name[newObjectSet].Value);
				}
				else
				{
					m_automaticMeasurementTool.Data = null;
					m_automaticObjectSetView.Data = null;
					SetOSViewTabText(m_automaticObjectSetView, null);
				}

				// The panel is visible only when the new set has automatic measurements; this also
				// hides it when the set is null.
				Application.MainForm.SetPanelVisible(m_automaticObjectSetView, Helper.AutomaticOSHasMeasurements(newObjectSet));
			}
			m_automaticObjectSetView.Refresh();
		}

		protected override void OnCurrentInteractiveObjectSetChanged(IObjectSet previousObjectSet, IObjectSet newObjectSet)
		{
			// Skipped entirely while this activity is making its own interactive set the project's
			// current one.
			if(m_skipCurrentInteractiveOSChanged)
				return;

			using(new PropertyRestore(this, "m_skipCurrentMultiImageViewItemDataChanged", true))
			{
				//// Delete or refresh the stored line and shape attributes
				if(previousObjectSet != null && previousObjectSet.Attributes.ContainsKey(new LIString(m_intRegionAttributeName)))
				{
					// The previous SHAPE set gets back its saved properties, the labels leave the
					// drawing tool, and the interactive tool is detached.
					IShapeSet shapeSet = previousObjectSet.Attributes[new LIString(m_intRegionAttributeName)] as IShapeSet;
					(shapeSet as IDrawable).GraphicPropertiesCollection = m_interactiveInitialGPC;
					m_interactiveInitialGPC = null;
					// remove the display labels
					if(m_drawingTool.ShapeSets.Contains(m_measurementsDisplayTool.LabelsAttribute as IShapeSet))
						m_drawingTool.ShapeSets.Remove(m_measurementsDisplayTool.LabelsAttribute as IShapeSet);
					m_interactiveMeasurementsTool.Attribute = null;
				}

				IAttribute interactiveRegionAttribute = null;
				// If the new set has no SHAPE attribute, a fresh "I_" set is created and bound
				// instead of it, named after the current image data.
				if(newObjectSet != null && newObjectSet.Attributes.ContainsKey(new LIString(m_intRegionAttributeName)))
				{
					interactiveRegionAttribute = newObjectSet.Attributes[m_intRegionAttributeName];
					m_interactiveInitialGPC = (interactiveRegionAttribute as IDrawable).GraphicPropertiesCollection;
				}
				else
				{
					ObjectSet interactiveObjectSet = new ObjectSet();
					ExtendedPropertiesHelper.Name[interactiveObjectSet] = new LIString("I_" + ExtendedPropertiesHelper.Name[ImageData].LocalizedString, false);
					interactiveRegionAttribute = interactiveObjectSet.Attributes.Add(typeof(IShape), m_intRegionAttributeName);
					(interactiveRegionAttribute as IShapeSet).Resolution = Resolution;
					m_interactiveInitialGPC = Application.Settings.Measurements.InteractiveMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
					(interactiveObjectSet as ISaveable).MustBeSaved = true;
					(interactiveObjectSet as ISaveable).Saved = true;
				}
				// Set the current level color for measurements
				(interactiveRegionAttribute as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.InteractiveMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
				// As in CurrentWindow, the labels are appended again and coloured like the
				// interactive shapes.
				m_interactiveMeasurementsTool.Attribute = interactiveRegionAttribute;
				m_drawingTool.ShapeSets.Add(m_measurementsDisplayTool.LabelsAttribute as IShapeSet);
				if((m_measurementsDisplayTool.LabelsAttribute as IDrawable).StandardProperties == null)
					(m_measurementsDisplayTool.LabelsAttribute as IDrawable).GraphicPropertiesCollection.Add(new StandardProperties());
				(m_measurementsDisplayTool.LabelsAttribute as IDrawable).StandardProperties.LineColor = (interactiveRegionAttribute as IDrawable).StandardProperties.LineColor;

				// put interactive data list at the bottom
				int index = -1;
				// The new SHAPE set takes the old one's slot, or is inserted at index 0. For
				// example, [SHAPE old, BITMAP, labels] becomes [SHAPE new, BITMAP, labels], and
				// [BITMAP, labels] becomes [SHAPE new, BITMAP, labels].
				if(previousObjectSet != null && previousObjectSet.Attributes.ContainsKey(new LIString(m_intRegionAttributeName)))
				{
					IShapeSet shapeSet = previousObjectSet.Attributes[new LIString(m_intRegionAttributeName)] as IShapeSet;
					if(m_drawingTool.ShapeSets.Contains(shapeSet))
						index = m_drawingTool.ShapeSets.IndexOf(shapeSet);
				}
				if(index > -1)
					m_drawingTool.ShapeSets[index] = interactiveRegionAttribute as IShapeSet;
				else
					m_drawingTool.ShapeSets.Insert(0, interactiveRegionAttribute as IShapeSet);

				m_drawnShapesMeasurementTool.Data = interactiveRegionAttribute as IShapeSet;

				// The view shows the attribute's own set, which is the newly created one when the
				// new set had no SHAPE attribute. Panel visibility below still tests the set that
				// was passed in.
				m_interactiveObjectSetView.Data = interactiveRegionAttribute.ObjectSet;
				SetOSViewTabText(m_interactiveObjectSetView, ExtendedPropertiesHelper.Name[interactiveRegionAttribute.ObjectSet].Value);

				// Show the bottom if required
				Application.MainForm.SetPanelVisible(m_interactiveObjectSetView, Helper.InteractiveOSHasMeasurements(newObjectSet));
			}
			m_interactiveObjectSetView.Refresh();
		}

		/// <summary>
		/// The global panel is shown whenever the project replaces its set, even with a null set.
		/// </summary>
		protected override void OnObjectsGlobalObjectSetChanged(IObjectSet previousObjectSet, IObjectSet newObjectSet)
		{
			m_objectsGlobalObjectSetView.Data = newObjectSet;
			m_objectsGlobalObjectSetView.Refresh();
			Application.MainForm.SetPanelVisible(m_objectsGlobalObjectSetView, true);
		}

		protected override void OnInteractiveGlobalObjectSetChanged(IObjectSet previousObjectSet, IObjectSet newObjectSet)
		{
			m_interactiveGlobalObjectSetView.Data = newObjectSet;
			m_interactiveGlobalObjectSetView.Refresh();
			Application.MainForm.SetPanelVisible(m_interactiveGlobalObjectSetView, true);
		}

		/// <summary>
		/// Only views docked in a DockContent (kept in Tag) get a tab title. A null text restores
		/// each per-image view's localized default and leaves the global views with an empty title.
		/// </summary>
		private void SetOSViewTabText(ObjectSetView osView, string text)
		{
			if(osView.Tag is WeifenLuo.WinFormsUI.Docking.DockContent)
			{
				if(text != null)
					(osView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).TabText = text;
				else
				{
					if(osView == m_automaticObjectSetView)
						(osView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).TabText = Library.LocalizedString("Activity.Measurements.Object Measurements");
					else if(osView == m_interactiveObjectSetView)
						(osView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).TabText = Library.LocalizedString("Activity.Measurements.Interactive Shape Measurements");
					else
						(osView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).TabText = "";
				}
			}
		}

		/// <summary>
		/// Whatever the helper reports for the current window; Resolution handles both an Image and
		/// an IDevice.
		/// </summary>
		private object ImageData
		{
			get { return Helper.GetImageData(m_currentWindow); }
		}

		/// <summary>
		/// Held weakly so the activity does not keep the image alive; Image reads null once the
		/// image is collected.
		/// </summary>
		private System.WeakReference m_image = new System.WeakReference(null);
		private IImage Image
		{
			get { return m_image.Target as IImage; }
			// Moves the PropertyChanged subscription from the old image to the new one, so only
			// the current image's Resolution changes reach the interactive attribute.
			set
			{
				IImage oldImage = Image;

				if(oldImage == value)
					return;

				if(Image != null)
					(Image as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnImagePropertyChanged);
				m_image.Target = value;
				if(Image != null)
					(Image as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnImagePropertyChanged);
			}
		}

		/// <summary>
		/// An Image gives its own resolution. A device gives the first resolution in the
		/// application's collection whose name matches its configuration's ResolutionName, or the
		/// calibration's current resolution when there is no name or no match. Any other data, or
		/// none, gives null.
		/// </summary>
		private IResolution Resolution
		{
			get
			{
				object imgMgrData = ImageData;

				if(imgMgrData == null)
					return null;

				 if(imgMgrData is Jaltevio.Images.Image)
				{
					return (imgMgrData as Jaltevio.Images.Image).Resolution;
				}
				else if(imgMgrData is IDevice)
				{
					DeviceConfiguration deviceConfiguration = ExtendedPropertiesHelper.Value[imgMgrData, m_currentConfigurationPropertyName] as DeviceConfiguration;
					if(deviceConfiguration != null && deviceConfiguration.ResolutionName != null)
					{
						IResolutionCollection resolutionCollection = Library.Application.Get<IResolutionCollection>(true)[0];
						foreach(IResolution resolution in resolutionCollection)
						{
							if(resolution.Name().Equals(deviceConfiguration.ResolutionName))
							{
								return resolution;
							}
						}
					}
					return Application.Settings.Calibration.CurrentResolution;
				}
				return null;
			}
		}

		/// <summary>
		/// One weak reference to the image is stored on every registered measurer, so measurers can
		/// reach the image without keeping it alive.
		/// </summary>
		private void SetMeasurersImageProperty(IImage image)
		{
			WeakReference imageWeakRef = new WeakReference(image);
			foreach(IMeasurer measurer in Jaltevio.Measurements.Globals.Measurers)
			{
				ExtendedPropertiesHelper.Value[measurer, new LIString("Property.Measurer.Image")] = imageWeakRef;
			}
		}

		/// <summary>
		/// An interactive Compute makes the view's set the project's current interactive set
		/// without triggering a rebind, then shows and activates the view. An automatic Compute
		/// also makes the automatic view the last active one, so its toolbar and chart take over.
		/// Both then pass the command to OnObjectSetAltered, which marks the matching set unsaved.
		/// </summary>
		private void OnComputeExecuted(object sender, IExecutionEventArgs e)
		{
			if(sender == m_drawnShapesMeasurementTool.Commands.Compute)
			{
				if(Application.Project.CurrentInteractiveObjectSet != m_interactiveObjectSetView.Data)
				{
					using(new PropertyRestore(this, "m_skipCurrentInteractiveOSChanged", true))
					{
						Application.Project.CurrentInteractiveObjectSet = m_interactiveObjectSetView.Data;
					}
				}

				m_interactiveObjectSetView.Refresh();
				Application.MainForm.SetPanelVisible(m_interactiveObjectSetView, true);
				ActivatePanel(m_interactiveObjectSetView);
			}
			else if(sender == m_automaticMeasurementTool.Commands.Compute)
			{
				m_automaticObjectSetView.Refresh();
				Application.MainForm.SetPanelVisible(m_automaticObjectSetView, true);
				ActivatePanel(m_automaticObjectSetView);
				OnMainFormActiveContentChanged(m_automaticObjectSetView);
			}
			OnObjectSetAltered(sender, null);
		}

		/// <summary>
		/// The result set from the command gets a string attribute carrying the current image's
		/// name on its first object. Its BITMAP attribute, if any, is restyled with the interactive
		/// settings. The result is then merged into the project's interactive global set, which is
		/// created on first use.
		/// </summary>
		private void OnComputeInteractiveGlobalExecuted(object sender, IExecutionEventArgs e)
		{
			IObjectSet objectSet = e.Result as IObjectSet;
			if(objectSet != null)
			{
                //Insert image name
                IAttribute imageAttribute = objectSet.Attributes[m_autoRegionAttributeName];
                IObject obj = objectSet.Objects[objectSet.Keys[0]];
                IAttribute ImageAttr = objectSet.Attributes.Add(typeof(string), m_globalOSImageProp);
                obj[ImageAttr.Name] = ExtendedPropertiesHelper.Name[ImageData].Value;
				if(imageAttribute != null)
					(imageAttribute as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.InteractiveMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
				IObjectSet currentGlobalObjectSet = Application.Project.InteractiveGlobalObjectSet;
				if(currentGlobalObjectSet == null)
				{
					currentGlobalObjectSet = new ObjectSet();
					Application.Project.InteractiveGlobalObjectSet = currentGlobalObjectSet;
				}
				ObjectSet union = new ObjectSet();
				// The merge goes through a separate union set and is copied back, so the project's
				// global set keeps receiving the combined contents.
				Jaltevio.ObjectSets.Utility.Functions.Append(currentGlobalObjectSet, objectSet, union);
				Jaltevio.ObjectSets.Utility.Functions.Copy(union, currentGlobalObjectSet);
				m_interactiveGlobalObjectSetView.Refresh();
				Application.MainForm.SetPanelVisible(m_interactiveGlobalObjectSetView, true);
				ActivatePanel(m_interactiveGlobalObjectSetView);
				OnMainFormActiveContentChanged(m_interactiveGlobalObjectSetView);
			}
		}

		/// <summary>
		/// Same merge as the interactive global compute, but into the project's objects global set,
		/// with the automatic settings used for the BITMAP attribute.
		/// </summary>
		private void OnComputeObjectsGlobalExecuted(object sender, IExecutionEventArgs e)
		{
			IObjectSet objectSet = e.Result as IObjectSet;
			if(objectSet != null)
			{
                //Insert image name
                IAttribute imageAttribute = objectSet.Attributes[m_autoRegionAttributeName];
                IObject obj = objectSet.Objects[objectSet.Objects.Keys[0]];
                IAttribute ImageAttr = objectSet.Attributes.Add(typeof(string), m_globalOSImageProp);
                obj[ImageAttr.Name] = ExtendedPropertiesHelper.Name[ImageData].Value;
				if(imageAttribute != null)
					(imageAttribute as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.AutomaticMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
				IObjectSet currentGlobalObjectSet = Application.Project.ObjectsGlobalObjectSet;
				if(currentGlobalObjectSet == null)
				{
					currentGlobalObjectSet = new ObjectSet();
					Application.Project.ObjectsGlobalObjectSet = currentGlobalObjectSet;
				}
				ObjectSet union = new ObjectSet();
				Jaltevio.ObjectSets.Utility.Functions.Append(currentGlobalObjectSet, objectSet, union);
				Jaltevio.ObjectSets.Utility.Functions.Copy(union, currentGlobalObjectSet);
				m_objectsGlobalObjectSetView.Refresh();
				Application.MainForm.SetPanelVisible(m_objectsGlobalObjectSetView, true);
				ActivatePanel(m_objectsGlobalObjectSetView);
				OnMainFormActiveContentChanged(m_objectsGlobalObjectSetView);
			}
		}

		/// <summary>
		/// Shows the chart result. When the last active view holds an ObjectSet, it stores the
		/// chart and the charted attributes on that set: the first selected attribute, and the
		/// second one or null. ActivateOSView restores the chart, and the selection filters read
		/// the attributes.
		/// </summary>
		private void OnChartingCommandExecuted(object sender, IExecutionEventArgs e)
		{
			IChartable2D chartData = e.Result as IChartable2D;
			m_chartView.Data = chartData;

			if(m_lastActiveObjectSetView.Data is Jaltevio.ObjectSets.ObjectSet)
			{
				ExtendedPropertiesHelper.SetValue(m_lastActiveObjectSetView.Data, m_chartableDataPropertyName, chartData, ExtendedPropertyFeaturesEnum.epfDefault);

				// Get the selected attributes
				Jaltevio.System.Collections.Generic.ICollection<IAttribute> setAttributes = m_lastActiveObjectSetView.SelectedAttributes;
				// Each attribute is looked up by name in the view's own set, so the stored
				// attribute belongs to the set the filters run on.
				ExtendedPropertiesHelper.SetValue(m_lastActiveObjectSetView.Data, m_chartedAttribute1PropertyName, m_lastActiveObjectSetView.Data.Attributes[setAttributes[0].Name], ExtendedPropertyFeaturesEnum.epfDefault);
				if(setAttributes.Count > 1)
					ExtendedPropertiesHelper.SetValue(m_lastActiveObjectSetView.Data, m_chartedAttribute2PropertyName, m_lastActiveObjectSetView.Data.Attributes[setAttributes[1].Name], ExtendedPropertyFeaturesEnum.epfDefault);
				else
					ExtendedPropertiesHelper.SetValue(m_lastActiveObjectSetView.Data, m_chartedAttribute2PropertyName, null, ExtendedPropertyFeaturesEnum.epfDefault);

				HistogramInteractor histogramInteractor = m_chartView.Interactors[typeof(Histogram)] as HistogramInteractor;
				histogramInteractor.ActiveInteractions = InteractionTypeEnum.itSelection | InteractionTypeEnum.itResizeRange;
			}
		}

		private void OnImagePropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			// A resolution change on the current image is copied to the interactive attribute, so
			// later measurements use it.
			if(e.PropertyName == "Resolution")
			{
				(m_interactiveMeasurementsTool.Attribute as IShapeSet).Resolution = (sender as IImage).Resolution;
			}
		}

		/// <summary>
		/// Selects the objects in the new histogram range, with the view and the window suspended
		/// during the batch.
		/// </summary>
		void OnHistogramSelectionItemAdded(object sender, ICollectionEventArgs e)
		{
			using(new SuspendUpdateRestorer(m_lastActiveObjectSetView))
			{
				using(new SuspendUpdateRestorer(m_currentWindow as ISuspendUpdate))
				{
					SelectObjectsInRange(e.Item as Jaltevio.Math.IRangeD, true);
				}
			}
		}

		/// <summary>
		/// Deselects the objects in the removed range, with the same suspension.
		/// </summary>
		void OnHistogramSelectionItemRemoved(object sender, ICollectionEventArgs e)
		{
			using(new SuspendUpdateRestorer(m_lastActiveObjectSetView))
			{
				using(new SuspendUpdateRestorer(m_currentWindow as ISuspendUpdate))
				{
					SelectObjectsInRange(e.Item as Jaltevio.Math.IRangeD, false);
				}
			}
		}

		/// <summary>
		/// Filters the last active view's set on the first charted attribute between the range's
		/// minimum and maximum into a temporary set. The keys in that set are then added to or
		/// removed from the selection.
		/// </summary>
		void SelectObjectsInRange(Jaltevio.Math.IRangeD range, bool select)
		{
			if(m_lastActiveObjectSetView != null && m_lastActiveObjectSetView.Data != null)
			{
				IAttribute histogramAttr = ExtendedPropertiesHelper.Value[m_lastActiveObjectSetView.Data, m_chartedAttribute1PropertyName] as IAttribute;
				using(ObjectSet filteredObjectSet = new ObjectSet())
				{
					Jaltevio.ObjectSets.Filtering.Functions.Filter(m_lastActiveObjectSetView.Data, filteredObjectSet, histogramAttr, range.Minimum, range.Maximum);
					UpdateSelection(m_lastActiveObjectSetView.Data, filteredObjectSet, select);
				}
			}
		}

		/// <summary>
		/// The old range is deselected before the new one is selected. Objects inside both ranges
		/// therefore end up selected; for example, going from 1–3 to 2–5 keeps an object at 2.5
		/// selected.
		/// </summary>
		void OnHistogramSelectedRangeResized(int rangeIndex, RangeD formerValue, IRangeD range)
		{
			using(new SuspendUpdateRestorer(m_lastActiveObjectSetView))
			{
				using(new SuspendUpdateRestorer(m_currentWindow as ISuspendUpdate))
				{
					SelectObjectsInRange(formerValue, false);
					SelectObjectsInRange(range, true);
				}
			}
		}

		/// <summary>
		/// Scatter selections suspend only the view, not the window.
		/// </summary>
		void OnScatterDataItemAdded(object sender, ICollectionEventArgs e)
		{
			using(new SuspendUpdateRestorer(m_lastActiveObjectSetView))
			{
				SelectObjectsInRegion(e.Item as IBoxD, true);
			}
		}

		void OnScatterDataItemRemoved(object sender, ICollectionEventArgs e)
		{
			using(new SuspendUpdateRestorer(m_lastActiveObjectSetView))
			{
				SelectObjectsInRegion(e.Item as IBoxD, false);
			}
		}

		/// <summary>
		/// Box corners can come in any order, so each axis uses the smaller and larger coordinate.
		/// For example, P1 (5,1) and P2 (2,4) give x from 2 to 5 and y from 1 to 4. X filters the
		/// first attribute's own set, and Y filters that result through its attribute named like
		/// the second.
		/// </summary>
		void SelectObjectsInRegion(IBoxD region, bool select)
		{
			if(m_lastActiveObjectSetView != null && m_lastActiveObjectSetView.Data != null)
			{
				IAttribute histogramAttr1 = ExtendedPropertiesHelper.Value[m_lastActiveObjectSetView.Data, m_chartedAttribute1PropertyName] as IAttribute;
				IAttribute histogramAttr2 = ExtendedPropertiesHelper.Value[m_lastActiveObjectSetView.Data, m_chartedAttribute2PropertyName] as IAttribute;
				using(ObjectSet filteredObjectSet1 = new ObjectSet())
				{
					using(ObjectSet filteredObjectSet2 = new ObjectSet())
					{
						double min = System.Math.Min(region.P1.X.Value, region.P2.X.Value);
						double max = System.Math.Max(region.P1.X.Value, region.P2.X.Value);
						Jaltevio.ObjectSets.Filtering.Functions.Filter(histogramAttr1.ObjectSet, filteredObjectSet1, histogramAttr1, min, max);
						min = System.Math.Min(region.P1.Y.Value, region.P2.Y.Value);
						max = System.Math.Max(region.P1.Y.Value, region.P2.Y.Value);
						Jaltevio.ObjectSets.Filtering.Functions.Filter(filteredObjectSet1, filteredObjectSet2, filteredObjectSet1.Attributes[histogramAttr2.Name], min, max);
						UpdateSelection(histogramAttr1.ObjectSet, filteredObjectSet2, select);
					}
				}
			}
		}

		/// <summary>
		/// Selection is a key collection stored as an extended property of the set; without one,
		/// nothing happens. Events stay disabled for the whole batch, and adding skips keys that
		/// are already selected.
		/// </summary>
		void UpdateSelection(IObjectSet os, IObjectSet filteredOS, bool add)
		{
			IKeyCollection selection = ExtendedPropertiesHelper.Value[os, m_selectionPropertyName] as IKeyCollection;
			if(selection != null)
			{
				using(new PropertyRestore(selection, "DisableEvents", true))
				{
					foreach(Key key in filteredOS.Objects.Keys)
					{
						if(add)
						{
							if(!selection.Contains(key))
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
		/// As with histogram ranges, the former region is deselected before the resized one is
		/// selected.
		/// </summary>
		void OnScatterDataSelectedRegionResized(int regionIndex, BoxD formerValue, IBoxD region)
		{
			using(new SuspendUpdateRestorer(m_lastActiveObjectSetView))
			{
				using(new SuspendUpdateRestorer(m_currentWindow as ISuspendUpdate))
				{
					SelectObjectsInRegion(formerValue, false);
					SelectObjectsInRegion(region, true);
				}
			}
		}

		/// <summary>
		/// All panel activation in this activity goes through the main form.
		/// </summary>
		private void ActivatePanel(ObjectSetView osView)
		{
			Application.MainForm.ActivatePanel(osView);
		}

		#endregion

		#region fields

		// - UI -
		ControlCollection m_topRightContextualViews = new ControlCollection();
		/// <summary>
		/// Filled once in the constructor and returned by the contextual-view overrides.
		/// </summary>
		ControlCollection m_bottomRightContextualViews = new ControlCollection();
		ControlCollection m_bottomContextualViews = new ControlCollection();

		// - Display -
		Controls.QuickHelpView m_quickHelpView = new Controls.QuickHelpView(Properties.Resources.Measurement_QuickHelp, "Measurements");

		/// <summary>
		/// The automatic and interactive views follow the current window; the two global views show
		/// project-wide sets.
		/// </summary>
		ObjectSetView m_automaticObjectSetView = new ObjectSetView();
		ObjectSetView m_interactiveObjectSetView = new ObjectSetView();
		ObjectSetView m_objectsGlobalObjectSetView = new ObjectSetView();
		ObjectSetView m_interactiveGlobalObjectSetView = new ObjectSetView();

		ChartView m_chartView = new ChartView();

		// - Tools -
		MeasurementTool m_automaticMeasurementTool = new MeasurementTool("Object Measurements", "Object Global Measurements");
		/// <summary>
		/// Each tool is constructed with two names, for a per-image result and a global result.
		/// </summary>
		MeasurementTool m_drawnShapesMeasurementTool = new MeasurementTool("Interactive Shape Measurements", "Interactive Shape Global Measurements");
		InteractiveMeasurementsTool m_interactiveMeasurementsTool = new InteractiveMeasurementsTool();
		MeasurementsDisplayTool m_measurementsDisplayTool = new MeasurementsDisplayTool();
		/// <summary>
		/// Edits the interactive set at index 0, the automatic bitmap set when present, and the
		/// measurement labels.
		/// </summary>
		DrawingTool m_drawingTool = new DrawingTool();

		// - Property names -
		private readonly LIString m_chartableDataPropertyName = new LIString("Property.AphelionLab.Measurements.ChartableData");
		/// <summary>
		/// Extended-property keys stored on object sets: the chart data and the one or two
		/// attributes charted from it.
		/// </summary>
		private readonly LIString m_chartedAttribute1PropertyName = new LIString("Property.AphelionLab.Measurements.ChartedAttribute1");
		private readonly LIString m_chartedAttribute2PropertyName = new LIString("Property.AphelionLab.Measurements.ChartedAttribute2");
		/// <summary>
		/// Name of the string attribute that global computes add to hold the image name.
		/// </summary>
		private readonly LIString m_globalOSImageProp = new LIString("Measurements.Global._Image");
		private readonly LIString m_globalOSRegionProp = new LIString("Measurements.Global.Region");
		/// <summary>
		/// Key under which an object set keeps its selected keys; chart selections add to and
		/// remove from it.
		/// </summary>
		static LIString m_selectionPropertyName = new LIString("Property.Object.Selection");

		// - Toolbars -
		ObjectSetViewToolbar m_objectSetViewToolbar = new ObjectSetViewToolbar();
		/// <summary>
		/// Commands are added to these toolbars in the constructor; the object set view toolbar
		/// swaps commands as views activate.
		/// </summary>
		MeasurementToolbar m_measurementToolbar = new MeasurementToolbar();
		DrawingToolbar m_drawingToolbar = new DrawingToolbar();

		// - Constants -
		internal LIString GlobalOSImagePropAttrName
		{
			// Gives other code in the assembly the name of the image-name attribute in global
			// sets.
			get { return m_globalOSImageProp; }
		}
		/// <summary>
		/// Attribute names looked up in object sets: the automatic region set and the drawn
		/// interactive shapes.
		/// </summary>
		private const string m_autoRegionAttributeName = "BITMAP";
		private const string m_intRegionAttributeName = "SHAPE";

		/// <summary>
		/// Extended-property key for a device's current configuration, read by Resolution.
		/// </summary>
		private readonly LIString m_currentConfigurationPropertyName = new LIString("Property.Device.CurrentConfiguration");

		/// <summary>
		/// Graphic properties an attribute had before it was restyled for display, put back when it
		/// is unbound, then cleared.
		/// </summary>
		private Jaltevio.Drawing.IGraphicPropertiesCollection m_automaticInitialGPC = null;
		private Jaltevio.Drawing.IGraphicPropertiesCollection m_interactiveInitialGPC = null;
		/// <summary>
		/// Image source of a device window, subscribed while that window is current so live frames
		/// reach the interactive tool.
		/// </summary>
		Jaltevio.Images.IImageSource m_camera = null;
		#endregion
	}
}
