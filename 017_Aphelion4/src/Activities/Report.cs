/*
 * Runs the report-generation activity: it sets up report and image export toolbars and three
 * measurement list panels (interactive, automatic, global), and keeps them and the image overlay
 * in step with the current image. When the current image changes, the CurrentWindow setter removes
 * the old window's interactive shapes, adds the new window's automatic and interactive spatial
 * attributes and their label overlays to its data, and shows only panels whose sets hold
 * measurements. Object set change callbacks and item data events go through ShowObjectSet to swap
 * overlays, then refresh tool commands and panel data. ShowObjectSet reads m_currentWindow, so it
 * needs a window whenever it gets a set with a spatial attribute.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio.Microscopy;
using Jaltevio.ObjectSets;
using Jaltevio.Scripting.CSharp;
using Jaltevio.Scripting.Python;
using Jaltevio.Windows;

using Aphelion4.Controls;
using Aphelion4.Properties;
using Aphelion4.Toolbars;

namespace Aphelion4.Activities
{
	public class Report : Activity
	{
		public Report()
			: base(new Jaltevio.System.LIString("Activity.Report Generation"), Resources.report48, ActivityPrivilegeLevelEnum.aplBoth, true)
		{
			m_interactiveObjectSetView.Text = Jaltevio.Library.LocalizedString("Activity.Measurements.Interactive Shape Measurements");
			m_automaticObjectSetView.Text = Jaltevio.Library.LocalizedString("Activity.Measurements.Object Measurements");
			m_globalObjectSetView.Text = Jaltevio.Library.LocalizedString("Activity.Measurements.Object Global Measurements");

			// Panels are added in this order, so interactive, automatic, then global is the order
			// they are given to the base activity.
			m_bottomContextualViews.Add(m_interactiveObjectSetView);
			m_bottomContextualViews.Add(m_automaticObjectSetView);
			m_bottomContextualViews.Add(m_globalObjectSetView);
			Helper.SetHelp(m_quickHelpView, "Documentation.Report");

			m_topRightContextualViews.Add(m_quickHelpView);

			Toolbars.Add(m_reportToolbar);
			Toolbars.Add(m_imageExportToolbar);
			m_imageExportToolbar.Add(m_imageExportTool.Commands);
			m_reportToolbar.Add(m_reportTool.Commands);

			// The report tool gets the same view and export tool instances the activity shows, not
			// copies of its own.
			m_reportTool.InteractiveObjectSetView = m_interactiveObjectSetView;
			m_reportTool.AutomaticObjectSetView = m_automaticObjectSetView;
			m_reportTool.GlobalObjectSetView = m_globalObjectSetView;
			m_reportTool.ImageExportTool = m_imageExportTool;

			// Histogram and scatter plot commands are turned off on all three lists while in this
			// activity.
			m_automaticObjectSetView.Commands.Histogram.Enabled = false;
			m_automaticObjectSetView.Commands.ScatterPlot.Enabled = false;
			m_interactiveObjectSetView.Commands.Histogram.Enabled = false;
			m_interactiveObjectSetView.Commands.ScatterPlot.Enabled = false;
			m_globalObjectSetView.Commands.Histogram.Enabled = false;
			m_globalObjectSetView.Commands.ScatterPlot.Enabled = false;

			Helper.SetHelp(new Control[] { m_automaticObjectSetView, m_interactiveObjectSetView, m_globalObjectSetView }, "Documentation.MeasurementsList");

			// Registers the report tool under a named command container so its commands can be
			// found through the application.
			Application.Add(new Jaltevio.System.LIString("Aphelion4.CommandContainers.Report"), m_reportTool);
		}

		public override Jaltevio.Windows.ControlCollection TopRightContextualViews
		{
			get { return m_topRightContextualViews; }
		}

		public override Jaltevio.Windows.ControlCollection BottomRightContextualViews
		{
			get { return m_bottomRightContextualViews; }
		}

		private Jaltevio.Windows.IWindow m_currentWindow;

		public override Jaltevio.Windows.ControlCollection BottomContextualViews
		{
			get { return m_bottomContextualViews; }
		}

		public override System.Drawing.Icon Icon
		{
			get { return Aphelion4.Properties.Resources.File_export; }
		}

		protected override void OnCurrentMultiImageViewItemChanged(Jaltevio.Images.MultiImageView.Item previousItem, Jaltevio.Images.MultiImageView.Item newItem)
		{
			base.OnCurrentMultiImageViewItemChanged(previousItem, newItem);
			// A null item gives a null window, which still updates the global panel and clears the
			// old window's interactive overlay.
			CurrentWindow = newItem != null ? newItem.ImageViewWindow : null;
		}

		/// <summary>
		/// ShowObjectSet looks for BITMAP first and falls back to SHAPE only if BITMAP is missing.
		/// </summary>
		private const string m_automaticSpatialAttributeName = "BITMAP";
		private const string m_interactiveSpatialAttributeName = "SHAPE";
		private Aphelion4.Controls.QuickHelpView m_quickHelpView = new Aphelion4.Controls.QuickHelpView(global::Aphelion4.Properties.Resources.Report_QuickHelp, "Report");

		private Jaltevio.Images.IO.ImageExportTool m_imageExportTool = new Jaltevio.Images.IO.ImageExportTool();
		private Jaltevio.Images.IO.ImageExportToolbar m_imageExportToolbar = new Jaltevio.Images.IO.ImageExportToolbar();
		private Aphelion4.Tools.ReportTool m_reportTool = new Aphelion4.Tools.ReportTool();
		private Toolbars.ReportToolbar m_reportToolbar = new Toolbars.ReportToolbar();
		private Jaltevio.ObjectSets.ObjectSetView m_automaticObjectSetView = new Jaltevio.ObjectSets.ObjectSetView();
		private Jaltevio.ObjectSets.ObjectSetView m_interactiveObjectSetView = new Jaltevio.ObjectSets.ObjectSetView();
		private Jaltevio.ObjectSets.ObjectSetView m_globalObjectSetView = new Jaltevio.ObjectSets.ObjectSetView();

		private Jaltevio.Windows.ControlCollection m_topRightContextualViews = new Jaltevio.Windows.ControlCollection();
		private Jaltevio.Windows.ControlCollection m_bottomRightContextualViews = new Jaltevio.Windows.ControlCollection();
		private Jaltevio.Windows.ControlCollection m_bottomContextualViews = new Jaltevio.Windows.ControlCollection();

		private Jaltevio.Windows.IWindow CurrentWindow
		{
			get { return m_currentWindow; }
			set
			{
				Jaltevio.ObjectSets.IObjectSet gos = GlobalObjectSet;
            // The global panel is shown only when the set exists and has at least one object; with
            // zero objects it is hidden and not refreshed.
            bool showGlobalView = gos != null && gos.Objects.Count > 0;
            Application.MainForm.SetPanelVisible(m_globalObjectSetView, showGlobalView);
            if (showGlobalView) m_globalObjectSetView.Refresh();

            // This must run before the field is reassigned, because InteractiveObjectSet and
            // ShowObjectSet both read m_currentWindow and must still point at the old window.
            if (m_currentWindow != null)
            {
                ShowObjectSet(InteractiveObjectSet, false);
            }
            m_currentWindow = value;
				// Read after the assignment so both sets belong to the new window.
				Jaltevio.ObjectSets.IObjectSet aos = AutomaticObjectSet;
            Jaltevio.ObjectSets.IObjectSet ios = InteractiveObjectSet;
				if (m_currentWindow != null)
				{
					ShowObjectSet(aos, true);
					ShowObjectSet(ios, true);
            }
            // Panel visibility comes from the helper checks even when the new window is null.
            Application.MainForm.SetPanelVisible(m_automaticObjectSetView, Helper.AutomaticOSHasMeasurements(aos));
					Application.MainForm.SetPanelVisible(m_interactiveObjectSetView, Helper.InteractiveOSHasMeasurements(ios));
            m_imageExportTool.CurrentWindow = m_currentWindow;
				m_automaticObjectSetView.Data = aos;
				m_interactiveObjectSetView.Data = ios;
				m_globalObjectSetView.Data = GlobalObjectSet;
			}
		}

		/// <summary>
		/// Adds or removes one spatial attribute and its labels in the current window's data; the
		/// Contains checks keep repeated calls from adding duplicates or removing twice. A set with
		/// both BITMAP and SHAPE toggles only BITMAP.
		/// </summary>
		private void ShowObjectSet(Jaltevio.ObjectSets.IObjectSet objectSet, bool show)
		{
			if (objectSet == null) return;
			Jaltevio.ObjectSets.IAttribute shapeAttr = null;
			if (objectSet.Attributes.ContainsKey(new Jaltevio.System.LIString(m_automaticSpatialAttributeName))) shapeAttr = objectSet.Attributes[m_automaticSpatialAttributeName];
			else if(objectSet.Attributes.ContainsKey(new Jaltevio.System.LIString(m_interactiveSpatialAttributeName))) shapeAttr = objectSet.Attributes[m_interactiveSpatialAttributeName];
			if (shapeAttr != null)
			{
				Jaltevio.ObjectSets.DrawableSpatialAttribute labels = LabelsHelper.GetLabelsAttribute(shapeAttr);
				if (show)
				{
					// The shape goes in before its labels, and on hide the labels come out first,
					// so labels never sit in the data without their shape.
					if (!m_currentWindow.Data.Contains(shapeAttr)) m_currentWindow.Data.Add(shapeAttr);
					if (labels != null && !m_currentWindow.Data.Contains(labels)) m_currentWindow.Data.Add(labels);
				}
				else
				{
					if (labels != null && m_currentWindow.Data.Contains(labels)) m_currentWindow.Data.Remove(labels);
					if (m_currentWindow.Data.Contains(shapeAttr)) m_currentWindow.Data.Remove(shapeAttr);
				}
			}
		}

		/// <summary>
		/// Null when the current window has no default automatic attribute.
		/// </summary>
		private Jaltevio.ObjectSets.IObjectSet AutomaticObjectSet
		{
			get
			{
				Jaltevio.ObjectSets.IAttribute automaticAttribute = Helper.GetDefaultAutomaticAttribute(m_currentWindow);
				return automaticAttribute != null ? automaticAttribute.ObjectSet : null;
			}
		}

		private Jaltevio.ObjectSets.IObjectSet InteractiveObjectSet
		{
			get
			{
				return Application.Project.GetInteractiveObjectSet(m_currentWindow);
			}
		}

		private Jaltevio.ObjectSets.IObjectSet GlobalObjectSet
		{
			get { return Application.Project.ObjectsGlobalObjectSet; }
		}

		public static class LabelsHelper
		{
			/// <summary>
			/// Looks up the labels extended property on the shape attribute; returns its "Label"
			/// attribute only if the stored value is an ObjectSet holding that key and the
			/// attribute is a DrawableSpatialAttribute, otherwise null.
			/// </summary>
			public static Jaltevio.ObjectSets.DrawableSpatialAttribute GetLabelsAttribute(Jaltevio.ObjectSets.IAttribute shapeAttr)
			{
				ObjectSet extendedPropOs = Jaltevio.System.ExtendedPropertiesHelper.Value[shapeAttr, new Jaltevio.System.LIString("Property.MeasurementsDisplayTool.Labels")] as ObjectSet;
				if (extendedPropOs != null && extendedPropOs.Attributes.ContainsKey(new Jaltevio.System.LIString("Label"))) return extendedPropOs.Attributes["Label"] as Jaltevio.ObjectSets.DrawableSpatialAttribute;
				else return null;
			}
		}

		/// <summary>
		/// The three set-change handlers share these steps: hide the old overlay, show the new one,
		/// refresh both tools' commands so their state tracks the new sets, then rebind the panel.
		/// </summary>
		protected override void OnCurrentAutomaticObjectSetChanged(Jaltevio.ObjectSets.IObjectSet previousObjectSet, Jaltevio.ObjectSets.IObjectSet newObjectSet)
		{
			ShowObjectSet(previousObjectSet, false);
			ShowObjectSet(newObjectSet, true);
			m_imageExportTool.UpdateCommands();
			m_reportTool.UpdateCommands();
            m_automaticObjectSetView.Data = newObjectSet;
        }

		protected override void OnCurrentInteractiveObjectSetChanged(Jaltevio.ObjectSets.IObjectSet previousObjectSet, Jaltevio.ObjectSets.IObjectSet newObjectSet)
		{
			ShowObjectSet(previousObjectSet, false);
			ShowObjectSet(newObjectSet, true);
			m_imageExportTool.UpdateCommands();
			m_reportTool.UpdateCommands();
            m_interactiveObjectSetView.Data = newObjectSet;
        }

		/// <summary>
		/// The global set goes through the same ShowObjectSet, so a BITMAP or SHAPE attribute on it
		/// is also drawn on the current window.
		/// </summary>
		protected override void OnObjectsGlobalObjectSetChanged(Jaltevio.ObjectSets.IObjectSet previousObjectSet, Jaltevio.ObjectSets.IObjectSet newObjectSet)
		{
			ShowObjectSet(previousObjectSet, false);
			ShowObjectSet(newObjectSet, true);
			m_imageExportTool.UpdateCommands();
			m_reportTool.UpdateCommands();
            m_globalObjectSetView.Data = newObjectSet;
        }

		protected override void OnCurrentMultiImageViewItemDataChange(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			base.OnCurrentMultiImageViewItemDataChange(sender, e);
			// Only attributes carry an object set; any other item gives null.
			Jaltevio.ObjectSets.IObjectSet os = e.Item is Jaltevio.ObjectSets.IAttribute ? ((Jaltevio.ObjectSets.IAttribute)e.Item).ObjectSet : null;
			// When the removed attribute's set is the one a panel shows, it is handled as a change
			// to null, clearing that overlay and panel. If the item was not an attribute, null
			// matches the first panel whose Data is null, and that handler runs with two nulls,
			// which only refreshes commands and clears that panel's data.
			if (e.EventType == Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemRemoved)
			{
				if (os == m_automaticObjectSetView.Data) OnCurrentAutomaticObjectSetChanged(os, null);
				else if (os == m_interactiveObjectSetView.Data) OnCurrentInteractiveObjectSetChanged(os, null);
				else if (os == m_globalObjectSetView.Data) OnObjectsGlobalObjectSetChanged(os, null);
			}
			else if (e.EventType == Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemChanged)
			{
				// Changes to items that are not attributes are ignored.
				if (os == null) return;
				// Matched against the project's current sets for this window; the panel's present
				// data is passed as the previous set so its overlay is removed before the changed
				// set is shown. The global branch matches either the interactive or the objects
				// global set.
				if (Application.Project.GetAutomaticObjectSet(m_currentWindow) == os) OnCurrentAutomaticObjectSetChanged(m_automaticObjectSetView.Data, os);
				else if (Application.Project.GetInteractiveObjectSet(m_currentWindow) == os) OnCurrentInteractiveObjectSetChanged(m_interactiveObjectSetView.Data, os);
				else if (Application.Project.InteractiveGlobalObjectSet == os || Application.Project.ObjectsGlobalObjectSet == os) OnObjectsGlobalObjectSetChanged(m_globalObjectSetView.Data, os);
			}
		}
	}
}
