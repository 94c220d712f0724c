/*
 * Runs the report activity, which shows three measurement lists (the current window's automatic
 * set, its interactive set and the project's global set) next to image export and report tools
 * whose commands sit on two toolbars. When the multi-image item changes, the current window is
 * swapped, and ShowObjectSet adds or removes each set's spatial attribute and label attribute in
 * the window's drawn data. Base-class notifications that a set was replaced, and add or remove
 * events on the window's data, all go through the three set-changed handlers. Those handlers
 * redraw, refresh both tools' commands and rebind the matching list.
 */
using System;
using System.Collections.Generic;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio.Commands;
using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.Images.MultiImageView;
using Jaltevio.Images.IO;
using Jaltevio.System.Expressions;
using Jaltevio.Charts;
using Jaltevio.ObjectSets;
using Jaltevio.Controls;
using System.Drawing;
using Aphelion4.Toolbars;
using Aphelion4.Controls;
using Aphelion4.Commands;
using Aphelion4.Tools;
namespace Aphelion4.Activities
{
	public class Report : Activity
	{
		public static class LabelsHelper
		{
			/// <summary>
			/// Follows the shape attribute's extended property to a container object set and
			/// returns its Label attribute. It returns null when the property is not an object set,
			/// has no Label attribute, or that attribute is not a DrawableSpatialAttribute.
			/// </summary>
			public static DrawableSpatialAttribute GetLabelsAttribute(IAttribute shapeAttr)
			{
				ObjectSet containerObjectSet = ExtendedPropertiesHelper.Value[shapeAttr, "Property.MeasurementsDisplayTool.Labels"] as ObjectSet;
				if(containerObjectSet != null&&containerObjectSet.Attributes.ContainsKey("Label"))
				{
					return containerObjectSet.Attributes["Label"] as DrawableSpatialAttribute;
				}
				return null;
			}

		}
		QuickHelpView m_quickHelpView = new QuickHelpView(Aphelion4.Properties.Resources.Report_QuickHelp, "Report"); 

		ImageExportTool m_imageExportTool = new ImageExportTool();
		ImageExportToolbar m_imageExportToolbar = new ImageExportToolbar();

		ReportTool m_reportTool = new ReportTool();
		ReportToolbar m_reportToolbar = new ReportToolbar();

		ObjectSetView m_automaticObjectSetView = new ObjectSetView();
		ObjectSetView m_interactiveObjectSetView = new ObjectSetView();
		ObjectSetView m_globalObjectSetView = new ObjectSetView();

		IWindow m_currentWindow;

		/// <summary>
		/// Spatial attribute names searched by ShowObjectSet; when a set has both, BITMAP is used.
		/// </summary>
		const string m_automaticSpatialAttributeName = "BITMAP";
		const string m_interactiveSpatialAttributeName = "SHAPE";

		ControlCollection m_topRightContextualViews = new ControlCollection();
		ControlCollection m_bottomRightContextualViews = new ControlCollection();
		ControlCollection m_bottomContextualViews = new ControlCollection();

		public override ControlCollection TopRightContextualViews
		{
			get
			{
				return m_topRightContextualViews;
			}
		}

		public override ControlCollection BottomRightContextualViews
		{
			get
			{
				return m_bottomRightContextualViews;
			}
		}

		public override ControlCollection BottomContextualViews
		{
			get
			{
				return m_bottomContextualViews;
			}
		}

		public override Icon Icon
		{
			get
			{
				return Aphelion4.Properties.Resources.File_export;
			}
		}
		protected override void OnCurrentMultiImageViewItemChanged(MultiImageView.Item previousItem, MultiImageView.Item newItem)
		{

			base.OnCurrentMultiImageViewItemChanged(previousItem, newItem);
			// Assigning the new item's image window runs the CurrentWindow setter, which moves the
			// drawn measurements and list bindings over to that window.
			CurrentWindow = newItem != null ? newItem.ImageViewWindow : null;
		}



		IWindow CurrentWindow
		{
			get
			{
				return m_currentWindow;
			}
			set
			{
				// The global panel is shown only when the project's global set has at least one
				// object, whatever window is current.
				IObjectSet globalOS = GlobalObjectSet;
				bool globalOSHasMeasurements = globalOS != null && globalOS.Objects.Count > 0;
				Application.MainForm.SetPanelVisible(m_globalObjectSetView, globalOSHasMeasurements);
				if(globalOSHasMeasurements)
				{
					m_globalObjectSetView.Refresh();
				}
				if(m_currentWindow != null)
				{
					// This must run before m_currentWindow is replaced, because both ShowObjectSet
					// and InteractiveObjectSet act on the window held in that field.
					ShowObjectSet(InteractiveObjectSet, false);
				}
				m_currentWindow = value;
				// These are read after the assignment, so they are the sets belonging to the new
				// window.
				IObjectSet automaticObjectSet = AutomaticObjectSet;
				IObjectSet interactiveObjectSet = InteractiveObjectSet;

				// With no window there is nothing to draw into, but the panel visibility, the
				// export tool and the list bindings below are still updated.
				if(m_currentWindow != null)
				{
					ShowObjectSet(automaticObjectSet, true);
					ShowObjectSet(interactiveObjectSet, true);
				}

				Application.MainForm.SetPanelVisible(m_automaticObjectSetView, Helper.AutomaticOSHasMeasurements(automaticObjectSet));
				Application.MainForm.SetPanelVisible(m_interactiveObjectSetView, Helper.InteractiveOSHasMeasurements(interactiveObjectSet));

				m_imageExportTool.CurrentWindow = m_currentWindow;
				m_automaticObjectSetView.Data = automaticObjectSet;
				m_interactiveObjectSetView.Data = interactiveObjectSet;
				m_globalObjectSetView.Data = GlobalObjectSet;
			}
		}

		/// <summary>
		/// Adds or removes a set's spatial attribute and its labels in the current window's data.
		/// The Contains checks make repeated calls harmless, so an attribute is never added twice
		/// or removed when absent. Labels are removed before the shape, the reverse of the adding
		/// order. A null set, or one holding neither attribute name, is left alone. Otherwise
		/// m_currentWindow must be non-null.
		/// </summary>
		void ShowObjectSet(IObjectSet objectSet, bool show)
		{
			if(objectSet == null)
			{
				return;
			}
			IAttribute shapeAttr = null;
			if(objectSet.Attributes.ContainsKey(m_automaticSpatialAttributeName))
			{
				shapeAttr = objectSet.Attributes[m_automaticSpatialAttributeName];
			}
			else if(objectSet.Attributes.ContainsKey(m_interactiveSpatialAttributeName))
			{
				shapeAttr = objectSet.Attributes[m_interactiveSpatialAttributeName];
			}
			if(shapeAttr != null)
			{
				DrawableSpatialAttribute labels = LabelsHelper.GetLabelsAttribute(shapeAttr);
				if(show)
				{
					if(!m_currentWindow.Data.Contains(shapeAttr))
					{
						m_currentWindow.Data.Add(shapeAttr);
					}
					if(labels != null && !m_currentWindow.Data.Contains(labels))
					{
						m_currentWindow.Data.Add(labels);
					}
				}
				else
				{
					if(labels != null && m_currentWindow.Data.Contains(labels))
					{
						m_currentWindow.Data.Remove(labels);
					}
					if(m_currentWindow.Data.Contains(shapeAttr))
					{
						m_currentWindow.Data.Remove(shapeAttr);
					}
				}
			}
		}

		IObjectSet AutomaticObjectSet
		{
			get
			{
				// Null when the window has no default automatic attribute; otherwise the object
				// set that attribute belongs to.
				IAttribute attr = Helper.GetDefaultAutomaticAttribute(m_currentWindow);
				if(attr == null)
				{
					return null;
				}
				return attr.ObjectSet;
			}
		}

		IObjectSet InteractiveObjectSet
		{
			get
			{
				return Application.Project.GetInteractiveObjectSet(m_currentWindow);
			}
		}

		IObjectSet GlobalObjectSet
		{
			get
			{
				return Application.Project.ObjectsGlobalObjectSet;
			}
		}
		protected override void OnCurrentAutomaticObjectSetChanged(IObjectSet previousObjectSet, IObjectSet newObjectSet)
		{
			// The old drawing is taken down before the new one is put up; either argument may be
			// null, which ShowObjectSet ignores. Both tools then re-evaluate their commands
			// against the new set.
			ShowObjectSet(previousObjectSet, false);
			ShowObjectSet(newObjectSet, true);
			m_imageExportTool.UpdateCommands();
			m_reportTool.UpdateCommands();
			m_automaticObjectSetView.Data = newObjectSet;
		}

		protected override void OnCurrentInteractiveObjectSetChanged(IObjectSet previousObjectSet, IObjectSet newObjectSet)
		{
			ShowObjectSet(previousObjectSet, false);
			ShowObjectSet(newObjectSet, true);
			m_imageExportTool.UpdateCommands();
			m_reportTool.UpdateCommands();
			m_interactiveObjectSetView.Data = newObjectSet;
		}

		protected override void OnObjectsGlobalObjectSetChanged(IObjectSet previousObjectSet, IObjectSet newObjectSet)
		{
			// Also reached for the project's interactive global set, which the data-change handler
			// routes to this same global list.
			ShowObjectSet(previousObjectSet, false);
			ShowObjectSet(newObjectSet, true);
			m_imageExportTool.UpdateCommands();
			m_reportTool.UpdateCommands();
			m_globalObjectSetView.Data = newObjectSet;
		}

		protected override void OnCurrentMultiImageViewItemDataChange(object sender, ICollectionEventArgs e)
		{
			base.OnCurrentMultiImageViewItemDataChange(sender, e);
			// Only attributes carry an object set; any other item added to the window data gives
			// null and stops in the Add branch below.
			IObjectSet objectSet = (e.Item is IAttribute) ? ((IAttribute)e.Item).ObjectSet : null;
			if(e.EventType == CollectionEventTypeEnum.Remove)
			{
				// On removal, the set is matched against what each list currently shows, and that
				// list is cleared by passing null as the new set.
				if(objectSet == m_automaticObjectSetView.Data)
				{
					OnCurrentAutomaticObjectSetChanged(objectSet, null);
				}
				else if(objectSet == m_interactiveObjectSetView.Data)
				{
					OnCurrentInteractiveObjectSetChanged(objectSet, null);
				}
				else if(objectSet == m_globalObjectSetView.Data)
				{
					OnObjectsGlobalObjectSetChanged(objectSet, null);
				}
			}
			else if(e.EventType == CollectionEventTypeEnum.Add)
			{
				if(objectSet == null)
				{
					return;
				}
				// On addition, the set is checked against the project's sets for the current
				// window in the order automatic, interactive, then either global set, and the
				// first match wins.
				if(Application.Project.GetAutomaticObjectSet(m_currentWindow) == objectSet)
				{
					OnCurrentAutomaticObjectSetChanged(m_automaticObjectSetView.Data, objectSet);
				}
				else if(Application.Project.GetInteractiveObjectSet(m_currentWindow) == objectSet)
				{
					OnCurrentInteractiveObjectSetChanged(m_interactiveObjectSetView.Data, objectSet);
				}
				else if(Application.Project.InteractiveGlobalObjectSet == objectSet ||
					Application.Project.ObjectsGlobalObjectSet == objectSet)
				{
					OnObjectsGlobalObjectSetChanged(m_globalObjectSetView.Data, objectSet);
				}
			}
		}

		public Report() : base(new LIString("Activity.Report Generation"), Aphelion4.Properties.Resources.report48, ActivityPrivilegeLevelEnum.aplBoth, true)
		{
			m_interactiveObjectSetView.Text = Jaltevio.Library.LocalizedString("Activity.Measurements.Interactive Shape Measurements");
			m_automaticObjectSetView.Text = Jaltevio.Library.LocalizedString("Activity.Measurements.Object Measurements");
			m_globalObjectSetView.Text = Jaltevio.Library.LocalizedString("Activity.Measurements.Object Global Measurements");

			m_bottomContextualViews.Add(m_interactiveObjectSetView);
			m_bottomContextualViews.Add(m_automaticObjectSetView);
			m_bottomContextualViews.Add(m_globalObjectSetView);
			m_topRightContextualViews.Add( m_quickHelpView );

			Toolbars.Add( m_reportToolbar );
			Toolbars.Add( m_imageExportToolbar );

			m_imageExportToolbar.Add( m_imageExportTool.Commands );
			m_reportToolbar.Add( m_reportTool.Commands );

			// The report tool is given all three lists and the export tool, so it works on the
			// same instances this activity keeps updated.
			m_reportTool.InteractiveObjectSetView = m_interactiveObjectSetView;
			m_reportTool.AutomaticObjectSetView = m_automaticObjectSetView;
			m_reportTool.GlobalObjectSetView = m_globalObjectSetView;
			m_reportTool.ImageExportTool = m_imageExportTool;

			m_automaticObjectSetView.Commands.Histogram.Enabled = false;
			m_automaticObjectSetView.Commands.ScatterPlot.Enabled = false;
			m_interactiveObjectSetView.Commands.Histogram.Enabled = false;
			m_interactiveObjectSetView.Commands.ScatterPlot.Enabled = false;
			m_globalObjectSetView.Commands.Histogram.Enabled = false;
			m_globalObjectSetView.Commands.ScatterPlot.Enabled = false;

			Helper.SetHelp(m_quickHelpView, "Documentation.Report");
			Helper.SetHelp(new System.Windows.Forms.Control[] { m_automaticObjectSetView, m_interactiveObjectSetView, m_globalObjectSetView }, "Documentation.MeasurementsList");

			// Registers the report tool as a command container under this name.
			Application.Add(new LIString("Aphelion4.CommandContainers.Report"), m_reportTool);
		}
	}

}
