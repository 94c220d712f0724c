/*
 * Keeps the measurement workspace in step with whichever image window is current: the drawing
 * tool, the automatic and drawn-shape measurement tools, four object-set views, the chart view and
 * the object-set toolbar. The CurrentWindow setter is the hub. It detaches the old window's
 * attributes and gives back their saved graphic properties, then finds or creates the interactive
 * object set with a "SHAPE" attribute and binds the automatic "BITMAP" attribute. Drawing-tool and
 * command events all lead to OnObjectSetAltered, which clears the Saved flag of the object set
 * involved. Chart selections filter the last active view's object set and change its selection
 * keys, and two skip flags stop change handlers from re-entering while the class rewires data
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio;
using Jaltevio.Charts;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.Filtering;
using Jaltevio.ObjectSets.Utility;
using Jaltevio.Images;
using Jaltevio.Commands;
using Jaltevio.Windows;
using Jaltevio.Measurements;
using Jaltevio.Math;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.IO;

namespace Aphelion4.Activities
{
	/// <summary>
	/// Activity for the measurement workspace. Its fields are tied together by one rule: the
	/// drawing tool's first shape set is always the interactive "SHAPE" attribute of the current
	/// window, so several handlers read ShapeSets[0] as "the interactive shapes".
	/// </summary>
	public class Measurements : Activity
	{		
		private Jaltevio.Windows.ControlCollection m_topRightContextualViews;
		private Jaltevio.Windows.ControlCollection m_bottomRightContextualViews;
		private Jaltevio.Windows.ControlCollection m_bottomContextualViews;
		private Aphelion4.Controls.QuickHelpView m_quickHelpView;

		private Jaltevio.ObjectSets.ObjectSetView m_automaticObjectSetView;
		private Jaltevio.ObjectSets.ObjectSetView m_interactiveObjectSetView;
		private Jaltevio.ObjectSets.ObjectSetView m_objectsGlobalObjectSetView;
		private Jaltevio.ObjectSets.ObjectSetView m_interactiveGlobalObjectSetView;
		/// <summary>
		/// View whose commands are on the object-set toolbar and whose chartable data is shown in
		/// the chart view; chart selections filter this view's object set.
		/// </summary>
		private Jaltevio.ObjectSets.ObjectSetView m_lastActiveObjectSetView;

		private Jaltevio.Charts.ChartView m_chartView;

		/// <summary>
		/// Measures the "BITMAP" attribute of the automatic object set (bound in
		/// OnCurrentAutomaticObjectSetChanged).
		/// </summary>
		private Jaltevio.Measurements.MeasurementTool m_automaticMeasurementTool;
		/// <summary>
		/// Measures the drawn "SHAPE" attribute of the interactive object set.
		/// </summary>
		private Jaltevio.Measurements.MeasurementTool m_drawnShapesMeasurementTool;

		private Jaltevio.Measurements.InteractiveMeasurementsTool m_interactiveMeasurementsTool;
		/// <summary>
		/// Its LabelsAttribute is added to the drawing tool as an extra shape set, so labels can be
		/// moved and resized like drawn shapes.
		/// </summary>
		private Jaltevio.Measurements.MeasurementsDisplayTool m_measurementsDisplayTool;
		private Jaltevio.Drawing.DrawingTool m_drawingTool;

		/// <summary>
		/// Graphic properties the automatic attribute had before this class put a clone of the
		/// settings' automatic GPC in their place; they are written back when the attribute is
		/// detached, and the field is then reset to null.
		/// </summary>
		private Jaltevio.Drawing.IGraphicPropertiesCollection m_automaticInitialGPC;
		/// <summary>
		/// Same as the automatic one above, but for the interactive "SHAPE" attribute.
		/// </summary>
		private Jaltevio.Drawing.IGraphicPropertiesCollection m_interactiveInitialGPC;

		private Jaltevio.ObjectSets.ObjectSetViewToolbar m_objectSetViewToolbar;
		private Jaltevio.Measurements.MeasurementToolbar m_measurementToolbar;
		private Jaltevio.Drawing.DrawingToolbar m_drawingToolbar;

		private IWindow m_currentWindow;
		/// <summary>
		/// Image source of a device window; it is subscribed to ImageAvailable only while that
		/// window is current.
		/// </summary>
		private IImageSource m_camera;
		/// <summary>
		/// Holds the current image without keeping it alive; the Image property hooks the image's
		/// PropertyChanged through it.
		/// </summary>
		private WeakReference m_image;

		/// <summary>
		/// Attribute name holding the automatic (bitmap) regions of an object set.
		/// </summary>
		private const string m_autoRegionAttributeName = "BITMAP";
		/// <summary>
		/// Attribute name holding the interactively drawn shapes of an object set.
		/// </summary>
		private const string m_intRegionAttributeName = "SHAPE";

		/// <summary>
		/// Extended-property key under which an object set stores its IChartable2D data for the
		/// chart view.
		/// </summary>
		private readonly Jaltevio.System.LIString m_chartableDataPropertyName = new Jaltevio.System.LIString("Property.Chartable.Data");
		/// <summary>
		/// Extended-property keys naming the attributes charted on the first and second axis; the
		/// histogram uses only the first, scatter selection uses both.
		/// </summary>
		private readonly Jaltevio.System.LIString m_chartedAttribute1PropertyName = new Jaltevio.System.LIString("Property.Chart.Attribute1");
		private readonly Jaltevio.System.LIString m_chartedAttribute2PropertyName = new Jaltevio.System.LIString("Property.Chart.Attribute2");
		/// <summary>
		/// Column added to each result set appended to a global object set, filled with the name of
		/// the image it was measured on.
		/// </summary>
		private readonly Jaltevio.System.LIString m_globalOSImageProp = new Jaltevio.System.LIString("GLOBALOS_IMG_PROP");
		internal Jaltevio.System.LIString GlobalOSImagePropAttrName
		{
			get
			{
				return m_globalOSImageProp;
			}
		}
		private readonly Jaltevio.System.LIString m_globalOSRegionProp = new Jaltevio.System.LIString("GLOBALOS_RGN_PROP");
		/// <summary>
		/// Read from a device to find its current configuration, whose resolution name picks the
		/// measuring resolution.
		/// </summary>
		private readonly Jaltevio.System.LIString m_currentConfigurationPropertyName = new Jaltevio.System.LIString("Property.Device.CurrentConfiguration");
		/// <summary>
		/// Key of the IKeyCollection that holds the selected object keys of an object set.
		/// </summary>
		private static Jaltevio.System.LIString m_selectionPropertyName = new Jaltevio.System.LIString("Property.Object.Selection");

		/// <summary>
		/// Bounding-box corner recorded by the first Moving event, compared in Moved to see whether
		/// the shape really moved.
		/// </summary>
		private Jaltevio.Drawing.PointD m_movingInitPos;
		private bool m_isMoving;
		/// <summary>
		/// Bounding-box size recorded in Resizing, compared in Resized.
		/// </summary>
		private Jaltevio.Drawing.SizeD m_resizingInitSize;

		/// <summary>
		/// While true, OnCurrentMultiImageViewItemDataChange returns right after the base call; it
		/// is targeted around every place where this class edits window data or drawing-tool shape
		/// sets itself, so those edits are not handled twice.
		/// </summary>
		private bool m_skipCurrentMultiImageViewItemDataChanged = false;
		/// <summary>
		/// While true, OnCurrentInteractiveObjectSetChanged returns at once; it is targeted when
		/// this class itself assigns Project.CurrentInteractiveObjectSet from data it has already
		/// bound.
		/// </summary>
		private bool m_skipCurrentInteractiveOSChanged = false;

		public override Jaltevio.Windows.ControlCollection TopRightContextualViews
		{
			get
			{
				return m_topRightContextualViews;
			}
		}

		public override Jaltevio.Windows.ControlCollection BottomRightContextualViews
		{
			get
			{
				return m_bottomRightContextualViews;
			}
		}

		public override Jaltevio.Windows.ControlCollection BottomContextualViews
		{
			get
			{
				return m_bottomContextualViews;
			}
		}

		public override Jaltevio.Charts.ChartView DefaultChartView
		{
			get
			{
				return m_chartView;
			}
		}

		public override System.Drawing.Icon Icon
		{
			get
			{				
				return Properties.Resources.Shape_MeasurementToolbar_Compute; 
			}
		}

		/// <summary>
		/// Focus changes are followed only while the activity is active. Removing with a new
		/// delegate works because delegates to the same method on the same target compare equal.
		/// </summary>
		public override bool Active
		{
			set
			{
				base.Active = value;

				if (value)
				{
					Jaltevio.Windows.FocusWatcher.FocusChanged += new EventHandler(OnFocusChanged);
				}
				else
				{
					Jaltevio.Windows.FocusWatcher.FocusChanged -= new EventHandler(OnFocusChanged);
				}
			}
		}

		/// <summary>
		/// When an object-set view gets focus, makes the drawing tool draw into the window
		/// attribute that belongs to that view's object set. Nothing happens when no window is
		/// attached or when the current shape set already belongs to that set. The loop does not
		/// stop at a match, so if several window attributes share the object set, the last one
		/// wins.
		/// </summary>
		private void OnFocusChanged(object sender, EventArgs e)
		{
			if (Jaltevio.Windows.FocusWatcher.FocusControl is ObjectSetView)
			{
				IObjectSet objectSet = (Jaltevio.Windows.FocusWatcher.FocusControl as ObjectSetView).Data;

				if (objectSet != null && m_drawingTool.Window != null
					&& !(m_drawingTool.CurrentShapeSet is IAttribute && (m_drawingTool.CurrentShapeSet as IAttribute).ObjectSet == objectSet))
				{
					foreach (object data in m_drawingTool.Window.Data)
					{
						if (data is IAttribute && (data as IAttribute).ObjectSet == objectSet)
						{
							m_drawingTool.CurrentShapeSet = data as IShapeSet;
						}
					}
				}
			}
		}

		/// <summary>
		/// Leaving Move mode sends drawing back to the interactive shapes at index 0. A new current
		/// shape set decides whether shapes may be moved or resized: interactive shapes and labels
		/// may, automatic bitmap regions may not. It also picks the matching view, but brings that
		/// view forward only if its dock panel is already visible, so hidden panels stay hidden.
		/// </summary>
		private void OnDrawingToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "DrawingMode")
			{
				if (m_drawingTool.DrawingMode != Jaltevio.Drawing.DrawingModeEnum.Move && m_drawingTool.ShapeSets.Count > 0)
				{
					m_drawingTool.CurrentShapeSet = m_drawingTool.ShapeSets[0];
				}
			}
			else if (e.PropertyName == "CurrentShapeSet")
			{
				Jaltevio.ObjectSets.ObjectSetView objectSetView = null;

				if (m_drawingTool.ShapeSets.Count > 0)
				{
					if (m_drawingTool.CurrentShapeSet == m_drawingTool.ShapeSets[0] || m_drawingTool.CurrentShapeSet == m_measurementsDisplayTool.LabelsAttribute)
					{
						m_drawingTool.AllowMove = true;
						m_drawingTool.AllowResize = true;

						objectSetView = m_interactiveObjectSetView;
					}
					else
					{
						m_drawingTool.AllowMove = false;
						m_drawingTool.AllowResize = false;

						objectSetView = m_automaticObjectSetView;
					}

					if (objectSetView.Tag is WeifenLuo.WinFormsUI.Docking.DockContent && !(objectSetView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).IsHidden)
					{
						// If the DockContent is already visible then activate it

						ActivatePanel(objectSetView);
					}
				}
			}
		}

		private void OnDrawingToolSelectionChanged(object sender, ICollectionEventArgs e)
		{
			IShapeSet selectedItem = m_drawingTool.CurrentShapeSet;
			IShapeSet mainItem = m_drawingTool.ShapeSets[0];
		}

		/// <summary>
		/// A drawn shape counts as a change only if the current shape set is not empty afterwards.
		/// </summary>
		private void OnDrawingToolShapeDrawn(object sender, EventArgs e)
		{
			Jaltevio.Drawing.DrawingTool drawingTool = (Jaltevio.Drawing.DrawingTool)sender;

			if (drawingTool.CurrentShapeSet.Count > 0)
			{
				OnObjectSetAltered(sender, null);
			}
		}

		/// <summary>
		/// Reports the change as coming from the drawing tool, so OnObjectSetAltered takes its
		/// drawing-tool path rather than the command path.
		/// </summary>
		private void OnInteractiveDrawingToolCommandExecuted(object sender, Jaltevio.Commands.IExecutionEventArgs e)
		{
			OnObjectSetAltered(m_drawingTool, null);
		}

		/// <summary>
		/// The sender is the command, which OnObjectSetAltered matches against each view's and
		/// tool's command collections.
		/// </summary>
		private void OnObjectSetViewCommandExecuted(object sender, IExecutionEventArgs e)
		{
			OnObjectSetAltered(sender, null);
		}

		/// <summary>
		/// Records the size of the first selected shape before a resize; if either coordinate is
		/// null, the previous record is kept.
		/// </summary>
		private void OnDrawingToolResizing(object sender, EventArgs e)
		{
			Jaltevio.Drawing.DrawingTool drawingTool = (Jaltevio.Drawing.DrawingTool)sender;

			if (drawingTool.Selection.Count > 0)
			{
				ICoordinatesD sizeCoordinates = drawingTool.Selection[0].BoundingBoxND.Size;

				if (sizeCoordinates.X != null)
				{
					if (sizeCoordinates.Y != null)
					{
						m_resizingInitSize = new SizeD((double)sizeCoordinates.X, (double)sizeCoordinates.Y);
					}
				}
			}
		}

		/// <summary>
		/// Reports a change only when the size differs from the one recorded in Resizing; for
		/// example 40×20 before and 40×20 after reports nothing, while 40×25 after does.
		/// </summary>
		private void OnDrawingToolResized(object sender, EventArgs e)
		{
			Jaltevio.Drawing.DrawingTool drawingTool = (Jaltevio.Drawing.DrawingTool)sender;

			if (drawingTool.Selection.Count > 0)
			{
				ICoordinatesD sizeCoordinates = drawingTool.Selection[0].BoundingBoxND.Size;

				if (sizeCoordinates.X != null)
				{
					if (sizeCoordinates.Y != null)
					{
						if ((double)sizeCoordinates.X != m_resizingInitSize.Width || (double)sizeCoordinates.Y != m_resizingInitSize.Height)
						{
							OnObjectSetAltered(sender, e);
						}
					}
				}
			}
		}

		/// <summary>
		/// Only the first Moving event records the start corner; later ones return early until
		/// Moved or Rotated clears m_isMoving.
		/// </summary>
		private void OnDrawingToolMoving(object sender, EventArgs e)
		{
			Jaltevio.Drawing.DrawingTool drawingTool = (Jaltevio.Drawing.DrawingTool)sender;

			if (m_isMoving == true)
			{
				return;
			}

			if (drawingTool.Selection.Count > 0)
			{
				ICoordinatesD positionCoordinates = drawingTool.Selection[0].BoundingBoxND.P1;

				if (positionCoordinates.X != null)
				{
					if (positionCoordinates.Y != null)
					{
						m_isMoving = true;
						m_movingInitPos = new PointD((double)positionCoordinates.X, (double)positionCoordinates.Y);
					}
				}
			}
		}

		/// <summary>
		/// Clears the moving flag before anything else, so the next drag records a fresh start even
		/// when there is no selection.
		/// </summary>
		private void OnDrawingToolMoved(object sender, EventArgs e)
		{
			Jaltevio.Drawing.DrawingTool drawingTool = (Jaltevio.Drawing.DrawingTool)sender;
			m_isMoving = false;

			if (drawingTool.Selection.Count > 0)
			{
				ICoordinatesD positionCoordinates = drawingTool.Selection[0].BoundingBoxND.P1;

				if (positionCoordinates.X != null)
				{
					if (positionCoordinates.Y != null)
					{
						// A move that ends where it began, such as a click without dragging, is
						// not reported as a change.
						if ((double)positionCoordinates.X != m_movingInitPos.X || (double)positionCoordinates.Y != m_movingInitPos.Y)
						{
							OnObjectSetAltered(sender, e);
						}
					}
				}
			}
		}

		/// <summary>
		/// Rotation is reported whenever something is selected, with no before/after comparison; it
		/// also clears the moving flag.
		/// </summary>
		private void OnDrawingToolRotated(object sender, EventArgs e)
		{
			Jaltevio.Drawing.DrawingTool drawingTool = (Jaltevio.Drawing.DrawingTool)sender;
			m_isMoving = false;

			if (drawingTool.Selection.Count > 0)
			{
				OnObjectSetAltered(sender, e);
			}
		}


		/// <summary>
		/// Marks the edited object set as unsaved and brings the right view forward. For a
		/// drawing-tool sender, the owner of the current shape set is marked. If that is the
		/// interactive set or the labels, the interactive panel is also shown, activated and
		/// refreshed. For any other sender, the sender is matched as a command against the
		/// automatic side (view plus automatic tool) and then the interactive side (view plus
		/// drawn-shapes tool). Finally the current image item's title is refreshed.
		/// </summary>
		private void OnObjectSetAltered(object sender, EventArgs e)
		{
			if (sender is Jaltevio.Drawing.DrawingTool)
			{
				Jaltevio.Drawing.DrawingTool drawingTool = (Jaltevio.Drawing.DrawingTool)sender;

				if (drawingTool.CurrentShapeSet is IAttribute && ((IAttribute)drawingTool.CurrentShapeSet).ObjectSet is ISaveable)
				{
					((ISaveable)((IAttribute)drawingTool.CurrentShapeSet).ObjectSet).Saved = false;

					if (((IAttribute)drawingTool.CurrentShapeSet).ObjectSet == m_interactiveObjectSetView.Data || drawingTool.CurrentShapeSet == m_measurementsDisplayTool.LabelsAttribute)
					{
						(m_interactiveObjectSetView.Data as ISaveable).Saved = false;
						Application.MainForm.SetPanelVisible(m_interactiveObjectSetView, true);

						ActivatePanel(m_interactiveObjectSetView);

						m_interactiveObjectSetView.Refresh();

						// Makes the project's current interactive set follow the edited one once
						// it holds shapes. The skip flag keeps
						// OnCurrentInteractiveObjectSetChanged from rebuilding the drawing tool
						// for data that is already bound.
						if (drawingTool.CurrentShapeSet.Count > 0 && Application.Project.CurrentInteractiveObjectSet != m_interactiveObjectSetView.Data)
						{
							using (PropertyRestore restore = new PropertyRestore(this, "m_skipCurrentInteractiveOSChanged", true))
							{
								Application.Project.CurrentInteractiveObjectSet = m_interactiveObjectSetView.Data;
							}
						}
					}
				}
			}
			else
			{
				if (m_automaticObjectSetView.Commands.Contains(sender as ICommand) || 
					m_automaticMeasurementTool.Commands.Contains(sender as ICommand))
				{
					if (m_automaticObjectSetView.Data is ISaveable)
					{
						((ISaveable)m_automaticObjectSetView.Data).Saved = false;
					}
				}
				else if (m_interactiveObjectSetView.Commands.Contains(sender as ICommand) || m_drawnShapesMeasurementTool.Commands.Contains(sender as ICommand))
				{
					if (m_interactiveObjectSetView.Data is ISaveable)
					{
						((ISaveable)m_interactiveObjectSetView.Data).Saved = false;
					}
				}
			}

			// Runs on both paths, so the image item's title is refreshed after every reported
			// change.
			if (Application.MainForm.CurrentMultiImageViewItem != null)
			{
				Application.MainForm.CurrentMultiImageViewItem.UpdateTitle();
			}
		}

		/// <summary>
		/// Before measuring, stamps the current resolution on the measured shape set and shows it
		/// in the status bar. A per-image view suspends updates only when the measured attribute
		/// belongs to its own object set and e.Measurements is not null. Both global views suspend
		/// when e.Measurements is null. OnMeasurementToolMeasured lifts all four again.
		/// </summary>
		private void OnMeasurementToolMeasuring(object sender, MeasureEventArgs e)
		{
			if ((sender as MeasurementTool).Data is IShapeSet)
			{
				((IShapeSet)(sender as MeasurementTool).Data).Resolution = Resolution;
				Application.MainForm.UpdateNameAndResolutionInStatusBar(((IAttribute)((MeasurementTool)sender).Data).ObjectSet);
			}

			((ISuspendUpdate)m_automaticObjectSetView).SuspendUpdate = e.Data is IAttribute && (e.Data as IAttribute).ObjectSet == m_automaticObjectSetView.Data && e.Measurements != null;
			((ISuspendUpdate)m_interactiveObjectSetView).SuspendUpdate = e.Data is IAttribute && (e.Data as IAttribute).ObjectSet == m_interactiveObjectSetView.Data && e.Measurements != null;
			((ISuspendUpdate)m_objectsGlobalObjectSetView).SuspendUpdate = e.Measurements == null;
			((ISuspendUpdate)m_interactiveGlobalObjectSetView).SuspendUpdate = e.Measurements == null;
		}

		private void OnMeasurementToolMeasured(object sender, MeasureEventArgs e)
		{
			((ISuspendUpdate)m_automaticObjectSetView).SuspendUpdate = false;
			((ISuspendUpdate)m_interactiveObjectSetView).SuspendUpdate = false;
			((ISuspendUpdate)m_objectsGlobalObjectSetView).SuspendUpdate = false;
			((ISuspendUpdate)m_interactiveGlobalObjectSetView).SuspendUpdate = false;
		}

		/// <summary>
		/// The new item's image window becomes the current window; a null item gives a null window,
		/// which clears all bindings.
		/// </summary>
		protected override void OnCurrentMultiImageViewItemChanged(Jaltevio.Images.MultiImageView.Item previousItem, Jaltevio.Images.MultiImageView.Item newItem)
		{
			base.OnCurrentMultiImageViewItemChanged(previousItem, newItem);

			this.CurrentWindow = (newItem != null) ? newItem.ImageViewWindow : null;
		}

		/// <summary>
		/// Keeps the bindings right when attributes are added to or removed from the current image
		/// item. Removing an attribute of a bound set is handled as that side switching to null.
		/// Adding one rebinds a side: bitmap spatial attributes go to the automatic side and all
		/// others to the interactive side. An item that is not an attribute gives os null, which is
		/// ignored on add. On remove, it matches a view whose Data is also null.
		/// </summary>
		protected override void OnCurrentMultiImageViewItemDataChange(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			base.OnCurrentMultiImageViewItemDataChange(sender, e);

			if (m_skipCurrentMultiImageViewItemDataChanged)
			{
				return;
			}

			IObjectSet os = e.Item is IAttribute ? ((IAttribute)e.Item).ObjectSet : null;

			if (e.EventType == CollectionEventTypeEnum.ItemRemoved)
			{
				if (os == m_automaticObjectSetView.Data)
				{
					OnCurrentAutomaticObjectSetChanged(os, null);
				}
				else if (os == m_interactiveObjectSetView.Data)
				{
					OnCurrentInteractiveObjectSetChanged(os, null);
				}
			}
			else if (e.EventType == CollectionEventTypeEnum.ItemAdded)
			{
				if (os == null)
				{
					return;
				}

				if (e.Item is ISpatialAttribute && ((IAttribute)(e.Item as ISpatialAttribute)).DataType.Equals(typeof(IBitmapShape)))
				{
					OnCurrentAutomaticObjectSetChanged(m_automaticObjectSetView.Data, os);
				}
				else
				{
					OnCurrentInteractiveObjectSetChanged(m_interactiveObjectSetView.Data, os);
				}
			}
		}

		/// <summary>
		/// Reacts only to the four object-set views or null; any other content leaves the toolbar
		/// and chart as they are. Choosing the view that is already last active returns early, so
		/// its commands are not added to the toolbar twice.
		/// </summary>
		protected override void OnMainFormActiveContentChanged(Control control)
		{
			if (control == m_lastActiveObjectSetView)
			{
				return;
			}

			if (control == m_interactiveObjectSetView || control == m_automaticObjectSetView || control == m_objectsGlobalObjectSetView || control == m_interactiveGlobalObjectSetView || control == null)
			{
				ActivateOSView(m_lastActiveObjectSetView, false);
				m_lastActiveObjectSetView = control as ObjectSetView;
				ActivateOSView(m_lastActiveObjectSetView, true);
			}
		}

		/// <summary>
		/// Adds or removes the view's commands on the shared toolbar and points the chart at the
		/// IChartable2D stored on its object set; the chart gets null when the set has none.
		/// </summary>
		private void ActivateOSView(ObjectSetView objectSetView, bool active)
		{
			Jaltevio.Library.TraceManager.Trace("ActivateOSView(objectSetView=" + (objectSetView != null ? objectSetView.Text : "(null)") + ", active=" + active.ToString() + ")", 1, "GUI");
			if (objectSetView == null)
			{
				return;
			}

			IChartable2D chartOS = ExtendedPropertiesHelper.Value[objectSetView.Data, m_chartableDataPropertyName] as IChartable2D;

			if (active)
			{
				m_objectSetViewToolbar.Add(objectSetView.Commands);
				m_chartView.Data = chartOS;
			}
			else
			{
				m_objectSetViewToolbar.Remove(objectSetView.Commands);
				m_chartView.Data = null;
			}

		}

		/// <summary>
		/// Switching windows detaches everything from the old window and binds the new one.
		/// </summary>
		private IWindow CurrentWindow
		{
			get
			{
				return m_currentWindow;
			}
			set
			{
				Jaltevio.Library.TraceManager.Trace("--> Measurements.CurrentWindow_set(value=" + (value is ImageView ? ((ImageView)value).Text : "null") + ")", 1, "Measurements");

				// Re-setting the same window does nothing, so the rest runs only on a real change.
				if (value == m_currentWindow)
				{
					return;
				}

				IObjectSet globalOS;
				
				// Restore the workspace to its default state
				
				globalOS = Application.Project.ObjectsGlobalObjectSet;
				// Each switch resets the global panels: a panel is shown only while its global set
				// exists and holds objects.
				Application.MainForm.SetPanelVisible(m_objectsGlobalObjectSetView, null != globalOS && globalOS.Objects.Count > 0);
				
				globalOS = Application.Project.InteractiveGlobalObjectSet;
				Application.MainForm.SetPanelVisible(m_interactiveGlobalObjectSetView, null != globalOS && globalOS.Objects.Count > 0);
				
				IWindow oldWindow = m_currentWindow;

				// The camera handler is unhooked before m_currentWindow changes, so frames from
				// the old device no longer reach the interactive tool.
				if (m_camera != null)
				{
					m_camera.ImageAvailable -= new ImageAvailableEventHandler(OnVideoImageAvailable);
					m_camera = null;
				}

				m_currentWindow = value;

				IObjectSet interactiveOS;
				IAttribute interactiveAttribute;
				
				if (oldWindow != null)
				{
					ActivateOSView(m_lastActiveObjectSetView, false);

					// If the old window's interactive shapes are not empty, their object set is
					// recorded as that window's interactive set in the project, so
					// GetInteractiveObjectSet finds it again when the window returns. Its original
					// graphic properties are then written back.
					if (m_drawingTool.ShapeSets.Count > 0 && m_drawingTool.ShapeSets[0].Count > 0)
					{
						interactiveOS = Application.Project.GetInteractiveObjectSet(oldWindow);
						interactiveAttribute = m_drawingTool.ShapeSets[0] as IAttribute;

						if (interactiveAttribute != null && interactiveAttribute.ObjectSet != interactiveOS)
						{
							Application.Project.SetInteractiveObjectSet(oldWindow, interactiveAttribute.ObjectSet);
						}

						if (interactiveAttribute != null)
						{
							(interactiveAttribute as IDrawable).GraphicPropertiesCollection = m_interactiveInitialGPC;
						}

						m_interactiveInitialGPC = null;
					}

					using (PropertyRestore skipRestore = new PropertyRestore(this, "m_skipCurrentMultiImageViewItemDataChanged", true))
					{
						IAttribute oldDefaultAutoAttribute = Helper.GetDefaultAutomaticAttribute(oldWindow);

						m_interactiveMeasurementsTool.Attribute = null;
						m_drawingTool.CurrentShapeSet = null;
						m_drawingTool.ShapeSets.Clear();
						m_drawingTool.Window = null;							// has to go before attaching new attribute to provide immediate feedback

						// The old window's default automatic attribute is put back into its data
						// if it is missing, and gets back its original graphic properties.
						if (oldDefaultAutoAttribute != null && !oldWindow.Data.Contains(oldDefaultAutoAttribute))
						{
							oldWindow.Data.Add(oldDefaultAutoAttribute);
						}

						if (oldDefaultAutoAttribute != null && m_automaticInitialGPC != null)
						{
							(oldDefaultAutoAttribute as IDrawable).GraphicPropertiesCollection = m_automaticInitialGPC;
						}

						m_automaticInitialGPC = null;
					}
				}

				// Setting Image moves the resolution-change subscription to the new image.
				object data = ImageData;
				Image = data as IImage;

				if (m_currentWindow != null && data != null)
				{
					interactiveOS = Application.Project.GetInteractiveObjectSet(m_currentWindow);

					// Reuses the window's saved interactive set when it has a "SHAPE" attribute.
					// Otherwise it creates one named "I_" plus the image name, marked as needing
					// saving but not yet changed.
					if (interactiveOS != null && interactiveOS.Attributes.ContainsKey(new LIString(m_intRegionAttributeName)))
					{
						interactiveAttribute = interactiveOS.Attributes[m_intRegionAttributeName];
						(interactiveAttribute as IShapeSet).Resolution = Resolution;

						m_interactiveInitialGPC = (interactiveAttribute as IDrawable).GraphicPropertiesCollection;
					}
					else
					{
						ObjectSet newISOS = new ObjectSet();
						interactiveOS = newISOS;
						ExtendedPropertiesHelper.Name[newISOS] = new LIString(@"I_" + ExtendedPropertiesHelper.Name[data].LocalizedString, false);
						interactiveAttribute = newISOS.Attributes.Add(typeof(IShape), new LIString(m_intRegionAttributeName));
						(interactiveAttribute as IShapeSet).Resolution = Resolution;
						m_interactiveInitialGPC = (Application.Settings.Measurements.InteractiveMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection);

						(newISOS as ISaveable).MustBeSaved = true;
						(newISOS as ISaveable).Saved = true;
					}

					// A still image is handed to the measurers directly. For a live device, the
					// image shown by the first viewable is used for now, and each later camera
					// frame reaches the interactive tool through OnVideoImageAvailable.
					if (data is IImage)
					{
						SetMeasurersImageProperty(data as IImage);
					}
					else
					{
						ImageView imageView = m_currentWindow as ImageView;
						IViewable[] viewables = imageView.Viewables();

						if (viewables.Length != 0 &&
							viewables[0] is IImageSourceViewer &&
							(viewables[0] as IImageSourceViewer).ImageViewer.Data is IImage)
						{
							IImage image = (viewables[0] as IImageSourceViewer).ImageViewer.Data as IImage;
							SetMeasurersImageProperty(image);
							m_interactiveMeasurementsTool.Image = image;
						}

						m_camera = (data as IDevice).Facets.Find<IImageSource>();

						if (m_camera != null)
						{
							m_camera.ImageAvailable += new ImageAvailableEventHandler(OnVideoImageAvailable);
						}
					}

					// The drawing tool is rebuilt with the interactive attribute alone at index 0,
					// the position the other handlers rely on; it is drawn with a fresh clone of
					// the settings' interactive GPC.
					using (PropertyRestore skipRestore = new PropertyRestore(this, "m_skipCurrentMultiImageViewItemDataChanged", true))
					{
						(interactiveAttribute as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.InteractiveMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
						m_drawingTool.ShapeSets.Clear();
						m_drawingTool.ShapeSets.Add(interactiveAttribute as IShapeSet);
						m_drawingTool.CurrentShapeSet = interactiveAttribute as IShapeSet;
						m_drawingTool.AllowMove = true;
						m_drawingTool.AllowResize = true;
					}
					m_drawnShapesMeasurementTool.Data = interactiveAttribute as IShapeSet;
					m_interactiveObjectSetView.Data = interactiveOS;

					IAttribute automaticAttribute = Helper.GetDefaultAutomaticAttribute(m_currentWindow);
					IObjectSet autoOS = automaticAttribute != null ? automaticAttribute.ObjectSet : null;
					// Binds the automatic side, which appends the "BITMAP" shape set after the
					// interactive one.
					OnCurrentAutomaticObjectSetChanged(null, autoOS);

					using (PropertyRestore skipRestore = new PropertyRestore(this, "m_skipCurrentMultiImageViewItemDataChanged", true))
					{
						m_drawingTool.Window = m_currentWindow;					// has to go after attaching to provide feedback
						m_interactiveMeasurementsTool.Attribute = interactiveAttribute;

						// The labels are added last and take the interactive shapes' line color;
						// StandardProperties are created first when the labels have none, so the
						// color can be set.
						m_drawingTool.ShapeSets.Add(m_measurementsDisplayTool.LabelsAttribute as IShapeSet);

						if ((m_measurementsDisplayTool.LabelsAttribute as IDrawable).StandardProperties == null)
						{
							(m_measurementsDisplayTool.LabelsAttribute as IDrawable).GraphicPropertiesCollection.Add(new StandardProperties());
						}

						(m_measurementsDisplayTool.LabelsAttribute as IDrawable).StandardProperties.LineColor = (interactiveAttribute as IDrawable).StandardProperties.LineColor;
					}

					Application.MainForm.SetPanelVisible(m_interactiveObjectSetView, Helper.InteractiveOSHasMeasurements(interactiveOS));
					Application.MainForm.SetPanelVisible(m_automaticObjectSetView, Helper.AutomaticOSHasMeasurements(autoOS));

					// Brings forward the automatic view when it has measurements, else the
					// interactive view when the project's current interactive set has objects;
					// otherwise the previous last active view stays.
					if (Helper.AutomaticOSHasMeasurements(autoOS))
					{
						// Font smoothing is off in OS view windows before activation
						ActivatePanel(m_automaticObjectSetView);

						OnMainFormActiveContentChanged(m_automaticObjectSetView);
					}
					else if (Application.Project.CurrentInteractiveObjectSet != null &&
						Application.Project.CurrentInteractiveObjectSet.Objects.Count > 0)
					{
						OnMainFormActiveContentChanged(m_interactiveObjectSetView);
					}
					// Puts back the toolbar commands and chart data of the last active view, which
					// were removed while the old window was detached; this matters when
					// OnMainFormActiveContentChanged returned early because that view was already
					// last active.
					ActivateOSView(m_lastActiveObjectSetView, true);
				}
				else
				{
					// With no window or no image data, the last active view is dropped and both
					// sides are cleared, with their tabs reset to the default titles.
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

				Jaltevio.Library.TraceManager.Trace("<-- Measurements.CurrentWindow_set", 1, "Measurements");
			}
		}

		/// <summary>
		/// Each new frame from the current device becomes the image measured by the interactive
		/// tool.
		/// </summary>
		private void OnVideoImageAvailable(object sender, IImageAvailableEventArgs e)
		{
			m_interactiveMeasurementsTool.Image = e.Image;
		}

		/// <summary>
		/// Moves the automatic side from one object set to another. The previous set's "BITMAP"
		/// shape set leaves the drawing tool and gets back its saved graphic properties. The new
		/// one saves its own properties, takes a clone of the settings' automatic GPC and joins the
		/// drawing tool if absent. A set without a "BITMAP" attribute clears the automatic tool and
		/// view even when the set itself is not null.
		/// </summary>
		protected override void OnCurrentAutomaticObjectSetChanged(IObjectSet previousObjectSet, IObjectSet newObjectSet)
		{
			using (PropertyRestore skipRestore = new PropertyRestore(this, "m_skipCurrentMultiImageViewItemDataChanged", true))
			{
				if (previousObjectSet != null && previousObjectSet.Attributes.ContainsKey(new LIString(m_autoRegionAttributeName)))
				{
					IShapeSet shapeSet = previousObjectSet.Attributes[m_autoRegionAttributeName] as IShapeSet;

					if (m_drawingTool.ShapeSets.Contains(shapeSet))
					{
						m_drawingTool.ShapeSets.Remove(shapeSet);
					}

					(shapeSet as IDrawable).GraphicPropertiesCollection = m_automaticInitialGPC;
					m_automaticInitialGPC = null;
				}

				if (newObjectSet != null && newObjectSet.Attributes.ContainsKey(new LIString(m_autoRegionAttributeName)))
				{
					IAttribute attribute = newObjectSet.Attributes[m_autoRegionAttributeName];

					if (attribute is IShapeSet)
					{
						m_automaticInitialGPC = (attribute as IDrawable).GraphicPropertiesCollection;
						(attribute as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.AutomaticMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
					}

					if (attribute is IShapeSet)
					{
						if (!m_drawingTool.ShapeSets.Contains(attribute as IShapeSet))
						{
							m_drawingTool.ShapeSets.Add(attribute as IShapeSet);
						}
					}

					m_automaticMeasurementTool.Data = attribute as IShapeSet;
					m_automaticObjectSetView.Data = newObjectSet;
					SetOSViewTabText(m_automaticObjectSetView, ExtendedPropertiesHelper.Name[newObjectSet].Value);
				}
				else
				{
					m_automaticMeasurementTool.Data = null;
					m_automaticObjectSetView.Data = null;
					SetOSViewTabText(m_automaticObjectSetView, null);
				}

				Application.MainForm.SetPanelVisible(m_automaticObjectSetView, Helper.AutomaticOSHasMeasurements(newObjectSet));
			}

			m_automaticObjectSetView.Refresh();
		}

		/// <summary>
		/// Moves the interactive side to another object set. The previous set's shapes get back
		/// their saved properties, and the labels and interactive tool are detached. If the new set
		/// is null or has no "SHAPE" attribute, a fresh "I_"-named set is created for the current
		/// image. The new shapes then take the slot the old ones held in the drawing tool, or are
		/// inserted at index 0, so ShapeSets[0] stays the interactive shapes.
		/// </summary>
		protected override void OnCurrentInteractiveObjectSetChanged(IObjectSet previousObjectSet, IObjectSet newObjectSet)
		{
			if (m_skipCurrentInteractiveOSChanged)
			{
				return;
			}

			using (PropertyRestore skipRestore = new PropertyRestore(this, "m_skipCurrentMultiImageViewItemDataChanged", true))
			{
				if (previousObjectSet != null && previousObjectSet.Attributes.ContainsKey(new LIString(m_intRegionAttributeName)))
				{
					((IDrawable)(previousObjectSet.Attributes[m_intRegionAttributeName] as IShapeSet)).GraphicPropertiesCollection = m_interactiveInitialGPC;
					m_interactiveInitialGPC = null;

					if (m_drawingTool.ShapeSets.Contains(m_measurementsDisplayTool.LabelsAttribute as IShapeSet))
					{
						m_drawingTool.ShapeSets.Remove(m_measurementsDisplayTool.LabelsAttribute as IShapeSet);
					}

					m_interactiveMeasurementsTool.Attribute = null;
				}

				IAttribute attribute = null;
				if (newObjectSet != null && newObjectSet.Attributes.ContainsKey(new LIString(m_intRegionAttributeName)))
				{
					attribute = newObjectSet.Attributes[m_intRegionAttributeName];

					m_interactiveInitialGPC = (attribute as IDrawable).GraphicPropertiesCollection;
				}
				else
				{	// old O/S without shapes
					ObjectSet newISOS = new ObjectSet();
					// This name comes from ImageData, so it follows the current window's data, not
					// the set passed in.
					ExtendedPropertiesHelper.Name[newISOS] = new LIString(@"I_" + ExtendedPropertiesHelper.Name[ImageData].LocalizedString, false);
					attribute = newISOS.Attributes.Add(typeof(IShape), new LIString(m_intRegionAttributeName));
					(attribute as IShapeSet).Resolution = Resolution;
					m_interactiveInitialGPC = (Application.Settings.Measurements.InteractiveMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection);

					((ISaveable)newISOS).MustBeSaved = true;
					((ISaveable)newISOS).Saved = true;
				}
				(attribute as IDrawable).GraphicPropertiesCollection = (Application.Settings.Measurements.InteractiveMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection);

				m_interactiveMeasurementsTool.Attribute = attribute;

				m_drawingTool.ShapeSets.Add(m_measurementsDisplayTool.LabelsAttribute as IShapeSet);

				if ((m_measurementsDisplayTool.LabelsAttribute as IDrawable).StandardProperties == null)
				{
					(m_measurementsDisplayTool.LabelsAttribute as IDrawable).GraphicPropertiesCollection.Add(new StandardProperties());
				}

				(m_measurementsDisplayTool.LabelsAttribute as IDrawable).StandardProperties.LineColor = (attribute as IDrawable).StandardProperties.LineColor;

				// Index of the previous "SHAPE" set in the drawing tool; -1 when there was none or
				// it was already removed.
				int index = -1;

				if (previousObjectSet != null && previousObjectSet.Attributes.ContainsKey(new LIString(m_intRegionAttributeName)))
				{
					IShapeSet shapeSet = previousObjectSet.Attributes[m_intRegionAttributeName] as IShapeSet;

					if (m_drawingTool.ShapeSets.Contains(shapeSet))
					{
						index = m_drawingTool.ShapeSets.IndexOf(shapeSet);
					}
				}

				if (index > -1)
				{
					m_drawingTool.ShapeSets[index] = attribute as IShapeSet;
				}
				else
				{
					m_drawingTool.ShapeSets.Insert(0, attribute as IShapeSet);
				}

				m_drawnShapesMeasurementTool.Data = attribute as IShapeSet;
				// The view is bound to the attribute's own set, which is the newly created one
				// when newObjectSet lacked shapes.
				m_interactiveObjectSetView.Data = attribute.ObjectSet;

				SetOSViewTabText(m_interactiveObjectSetView, ExtendedPropertiesHelper.Name[attribute.ObjectSet].Value);
				Application.MainForm.SetPanelVisible(m_interactiveObjectSetView, Helper.InteractiveOSHasMeasurements(newObjectSet));
			}

			m_interactiveObjectSetView.Refresh();
		}

		/// <summary>
		/// The panel is shown whenever the global set changes, even when the new set is null.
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
		/// Sets the dock tab title of a view. Null text falls back to the localized default for the
		/// automatic and interactive views and to empty for any other view. Views not hosted in a
		/// DockContent are left alone.
		/// </summary>
		private void SetOSViewTabText(ObjectSetView osView, string text)
		{
			if (osView.Tag is WeifenLuo.WinFormsUI.Docking.DockContent)
			{
				if (text != null)
				{
					(osView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).TabText = text;
				}
				else if (osView == m_automaticObjectSetView)
				{
					(osView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).TabText = Jaltevio.Library.LocalizedString("Activity.Measurements.Object Measurements");
				}
				else if (osView == m_interactiveObjectSetView)
				{
					(osView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).TabText = Jaltevio.Library.LocalizedString("Activity.Measurements.Interactive Shape Measurements");
				}
				else
				{
					(osView.Tag as WeifenLuo.WinFormsUI.Docking.DockContent).TabText = "";
				}
			}
		}


		/// <summary>
		/// Data of the current window as given by Helper; null when there is no window.
		/// </summary>
		private object ImageData
		{
			get { return Helper.GetImageData(m_currentWindow); }
		}

		/// <summary>
		/// Moves the PropertyChanged subscription from the old image to the new one; assigning the
		/// same image does nothing.
		/// </summary>
		private IImage Image
		{
			get
			{
				return m_image.Target as IImage;
			}
			set
			{
				if (Image == value)
				{
					return;
				}

				if (Image != null)
				{
					(Image as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnImagePropertyChanged);
				}

				m_image.Target = value;

				if (Image != null)
				{
					(Image as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnImagePropertyChanged);
				}
			}
		}

		/// <summary>
		/// Resolution that measurements use. An image gives its own resolution. A device gives the
		/// resolution from the first registered collection whose name matches the current
		/// configuration, else the calibration's current resolution. Any other data, or no data,
		/// gives null.
		/// </summary>
		private IResolution Resolution
		{
			get
			{
				object data = ImageData;

				if (null == data)
				{
					return null;
				}

				if (data is Jaltevio.Images.Image)
				{
					return (data as Jaltevio.Images.Image).Resolution;
				}
				else if (data is IDevice)
				{
					DeviceConfiguration conf = ExtendedPropertiesHelper.Value[data, m_currentConfigurationPropertyName] as DeviceConfiguration;

					if (conf != null && conf.ResolutionName != null)
					{
						foreach (IResolution resolution in Jaltevio.Library.Application.Get<IResolutionCollection>(true)[0])
						{
							if (resolution.Name().Equals(conf.ResolutionName))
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
		/// All measurers share one WeakReference to the image, stored under
		/// "Property.Measurer.Image", so they can reach the image without keeping it alive.
		/// </summary>
		private void SetMeasurersImageProperty(IImage image)
		{
			WeakReference imageReference = new WeakReference(image);

			foreach (IMeasurer measurer in Jaltevio.Measurements.Globals.Measurers)
			{
				ExtendedPropertiesHelper.Value[measurer, new LIString("Property.Measurer.Image")] = imageReference;
			}
		}

		/// <summary>
		/// After Compute, the measured side's view is refreshed, shown and activated. On the
		/// interactive side its set also becomes the project's current interactive set, with the
		/// skip flag targeted so the drawing tool is not rebuilt. Both paths then mark the matching
		/// set unsaved through OnObjectSetAltered's command path.
		/// </summary>
		private void OnComputeExecuted(object sender, IExecutionEventArgs e)
		{
			if (sender == m_drawnShapesMeasurementTool.Commands.Compute)
			{
				if (Application.Project.CurrentInteractiveObjectSet != m_interactiveObjectSetView.Data)
				{
					using (PropertyRestore skipRestore = new PropertyRestore(this, "m_skipCurrentInteractiveOSChanged", true))
					{
						Application.Project.CurrentInteractiveObjectSet = m_interactiveObjectSetView.Data;
					}
				}

				m_interactiveObjectSetView.Refresh();
				Application.MainForm.SetPanelVisible(m_interactiveObjectSetView, true);
				ActivatePanel(m_interactiveObjectSetView);
			}
			else if (sender == m_automaticMeasurementTool.Commands.Compute)
			{
				m_automaticObjectSetView.Refresh();
				Application.MainForm.SetPanelVisible(m_automaticObjectSetView, true);
				ActivatePanel(m_automaticObjectSetView);
			}

			OnObjectSetAltered(sender, null);
		}

		private void OnComputeInteractiveGlobalExecuted(object sender, IExecutionEventArgs e)
		{
			// add the result measurement to global object set
			IObjectSet os = e.Result as IObjectSet;
			if (os != null)
			{
				// The region attribute of the result is looked up under the "BITMAP" name; when
				// present, it is drawn with the interactive GPC.
				IAttribute interactiveRegionAttribute = os.Attributes[m_autoRegionAttributeName];
				// Only the first object of the result gets the image-name value below.
				IObject singleObject = os.Objects[os.Keys[0]];

				IAttribute imageAttribute = os.Attributes.Add(typeof(string), m_globalOSImageProp);
				singleObject.set_Value(imageAttribute.Name, ExtendedPropertiesHelper.Name[ImageData].Value);

				if (interactiveRegionAttribute != null)
				{
					(interactiveRegionAttribute as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.InteractiveMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
				}

				// The project's interactive global set is created on first use.
				IObjectSet destOS = Application.Project.InteractiveGlobalObjectSet;

				if (destOS == null)
				{
					destOS = new ObjectSet();
					Application.Project.InteractiveGlobalObjectSet = destOS;
				}

				ObjectSet temp = new ObjectSet();

				// concatenate both object sets into a temp before updating the global object set
				Jaltevio.ObjectSets.Utility.Functions.Append(destOS, os, temp);

				// The combined objects in temp are copied back into destOS, so the project keeps
				// the same global set instance.
				Jaltevio.ObjectSets.Utility.Functions.Copy(temp, destOS);

				m_interactiveGlobalObjectSetView.Refresh();

				Application.MainForm.SetPanelVisible(m_interactiveGlobalObjectSetView, true);
				ActivatePanel(m_interactiveGlobalObjectSetView);
				// Makes the global view the last active one, so its commands and chart data take
				// over.
				OnMainFormActiveContentChanged(m_interactiveGlobalObjectSetView);
			}
		}

		/// <summary>
		/// Same flow as the interactive global compute, but for the objects global set and with the
		/// automatic GPC.
		/// </summary>
		private void OnComputeObjectsGlobalExecuted(object sender, IExecutionEventArgs e)
		{
			// add the result measurement to global object set
			IObjectSet os = e.Result as IObjectSet;
			if (os != null)
			{
				IAttribute automaticAttribute = os.Attributes[m_autoRegionAttributeName];
				IObject singleObject = os.Objects[os.Objects.Keys[0]];
				IAttribute imageAttribute = os.Attributes.Add(typeof(string), m_globalOSImageProp);
				singleObject.set_Value(imageAttribute.Name, ExtendedPropertiesHelper.Name[ImageData].Value);

				if (automaticAttribute != null)
				{
					(automaticAttribute as IDrawable).GraphicPropertiesCollection = Application.Settings.Measurements.AutomaticMeasurementsGPC.Clone(true) as IGraphicPropertiesCollection;
				}

				IObjectSet destOS = Application.Project.ObjectsGlobalObjectSet;

				if (destOS == null)
				{
					destOS = new ObjectSet();
					Application.Project.ObjectsGlobalObjectSet = destOS;
				}

				ObjectSet temp = new ObjectSet();

				// concatenate both object sets into a temp before updating the global object set
				Jaltevio.ObjectSets.Utility.Functions.Append(destOS, os, temp);
			
				Jaltevio.ObjectSets.Utility.Functions.Copy(temp, destOS);
					
				m_objectsGlobalObjectSetView.Refresh();
					
				Application.MainForm.SetPanelVisible(m_objectsGlobalObjectSetView, true);
				ActivatePanel(m_objectsGlobalObjectSetView);
				OnMainFormActiveContentChanged(m_objectsGlobalObjectSetView);
			}
		}

		/// <summary>
		/// The sender is the watched image, so the interactive shapes follow its resolution
		/// directly.
		/// </summary>
		private void OnImagePropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			// keep measurers resolution on the same resolution as the image
			// and discard conversion from measurement's resolution to image resolution when changing it here
			if (e.PropertyName == "Resolution")
			{
				(m_interactiveMeasurementsTool.Attribute as IShapeSet).Resolution = (sender as IImage).Resolution;
			}
		}

		/// <summary>
		/// Histogram ranges select objects whose first charted value falls inside them; the view
		/// and window are wrapped in SuspendUpdateRestorer scopes while keys change.
		/// </summary>
		private void OnHistogramSelectionItemAdded(object sender, ICollectionEventArgs e)
		{
			using (new SuspendUpdateRestorer(m_lastActiveObjectSetView))
			using (new SuspendUpdateRestorer(m_currentWindow as ISuspendUpdate))
			{
				SelectObjectsInRange(e.Item as IRangeD, true);
			}
		}


		private void OnHistogramSelectionItemRemoved(object sender, ICollectionEventArgs e)
		{
			using (new SuspendUpdateRestorer(m_lastActiveObjectSetView))
			using (new SuspendUpdateRestorer(m_currentWindow as ISuspendUpdate))
			{
				SelectObjectsInRange(e.Item as IRangeD, false);
			}
		}


		/// <summary>
		/// Filters the last active view's set on its first charted attribute into a temporary set,
		/// then adds or removes the matching keys in the selection. Nothing happens when there is
		/// no view or no data.
		/// </summary>
		private void SelectObjectsInRange(IRangeD range, bool select)
		{
			if (m_lastActiveObjectSetView != null && m_lastActiveObjectSetView.Data != null)
			{
				IAttribute chartAttribute = ExtendedPropertiesHelper.Value[m_lastActiveObjectSetView.Data, m_chartedAttribute1PropertyName] as IAttribute;

				using (ObjectSet rangeOS = new ObjectSet())
				{
					Jaltevio.ObjectSets.Filtering.Functions.Filter(m_lastActiveObjectSetView.Data, rangeOS, chartAttribute, range.Minimum, range.Maximum);
					UpdateSelection(m_lastActiveObjectSetView.Data, rangeOS, select);
				}
			}
		}


		/// <summary>
		/// The former range is deselected before the new one is selected, so overlapping objects
		/// end up selected. For example, moving [2,5] to [4,8], an object at 4.5 is removed and
		/// then added back.
		/// </summary>
		private void OnHistogramSelectedRangeResized(int rangeIndex, RangeD formerValue, IRangeD range)
		{
			using (new SuspendUpdateRestorer(m_lastActiveObjectSetView))
			using (new SuspendUpdateRestorer(m_currentWindow as ISuspendUpdate))
			{
				SelectObjectsInRange(formerValue, false);
				SelectObjectsInRange(range, true);
			}
		}

		/// <summary>
		/// Scatter boxes select objects whose two charted values both fall inside the box.
		/// </summary>
		private void OnScatterDataItemAdded(object sender, ICollectionEventArgs e)
		{
			using (new SuspendUpdateRestorer(m_lastActiveObjectSetView))
			{
				SelectObjectsInRegion(e.Item as IBoxD, true);
			}
		}

		private void OnScatterDataItemRemoved(object sender, ICollectionEventArgs e)
		{
			using (new SuspendUpdateRestorer(m_lastActiveObjectSetView))
			{
				SelectObjectsInRegion(e.Item as IBoxD, false);
			}
		}

		/// <summary>
		/// Filters in two steps, first on the x attribute and then on the y attribute within the
		/// first result. Min/max make the box work whichever way it was drawn: P1=(5,10) and
		/// P2=(2,3) give x 2..5 and y 3..10. The y attribute is looked up by name in the
		/// intermediate set because the filter output has its own attributes.
		/// </summary>
		private void SelectObjectsInRegion(IBoxD region, bool select)
		{
			if (m_lastActiveObjectSetView != null && m_lastActiveObjectSetView.Data != null)
			{
				IAttribute chartAttribute1 = ExtendedPropertiesHelper.Value[m_lastActiveObjectSetView.Data, m_chartedAttribute1PropertyName] as IAttribute;
				IAttribute chartAttribute2 = ExtendedPropertiesHelper.Value[m_lastActiveObjectSetView.Data, m_chartedAttribute2PropertyName] as IAttribute;

				using (ObjectSet intermediate1OS = new ObjectSet())
				using (ObjectSet intermediate2OS = new ObjectSet())
				{
					double minimum = Math.Min((double)region.P1.X, (double)region.P2.X);
					double maximum = Math.Max((double)region.P1.X, (double)region.P2.X);
					Jaltevio.ObjectSets.Filtering.Functions.Filter(chartAttribute1.ObjectSet, intermediate1OS, chartAttribute1, minimum, maximum);

					minimum = Math.Min((double)region.P1.Y, (double)region.P2.Y);
					maximum = Math.Max((double)region.P1.Y, (double)region.P2.Y);
					Jaltevio.ObjectSets.Filtering.Functions.Filter(intermediate1OS, intermediate2OS, intermediate1OS.Attributes[chartAttribute2.Name], minimum, maximum);

					UpdateSelection(chartAttribute1.ObjectSet, intermediate2OS, select);
				}
			}
		}

		/// <summary>
		/// Adds or removes the filtered keys in the set's selection property, with DisableEvents
		/// targeted during the loop. Adding skips keys already selected, and a set with no
		/// selection collection is left alone.
		/// </summary>
		private void UpdateSelection(IObjectSet os, IObjectSet filteredOS, bool add)
		{
			IKeyCollection selection = ExtendedPropertiesHelper.Value[os, m_selectionPropertyName] as IKeyCollection;

			if (selection != null)
			{
				using (new PropertyRestore(selection, "DisableEvents", true))
				{
					foreach (Key key in filteredOS.Objects.Keys)
					{
						if (add)
						{
							if (!selection.Contains(key))
							{
								selection.Add(key);
							}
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
		/// Same deselect-then-select order as the histogram resize, so objects in both boxes stay
		/// selected.
		/// </summary>
		private void OnScatterDataSelectedRegionResized(int regionIndex, BoxD formerValue, IBoxD region)
		{
			using (new SuspendUpdateRestorer(m_lastActiveObjectSetView))
			using (new SuspendUpdateRestorer(m_currentWindow as ISuspendUpdate))
			{
				SelectObjectsInRegion(formerValue, false);
				SelectObjectsInRegion(region, true);
			}
		}

		/// <summary>
		/// Every panel activation in this class goes through the main form here.
		/// </summary>
		private void ActivatePanel(Jaltevio.ObjectSets.ObjectSetView osView)
		{
			Application.MainForm.ActivatePanel(osView);
		}
	}
}
