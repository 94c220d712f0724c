/*
 * Gathers exports from an image export tool and up to three object set views into a fresh
 * temporary folder, then opens the copied Excel workbook as the report. Each property setter goes
 * through PropertyChangeEventsHelper.Assign, and the matching private Set method moves this
 * object's PropertyChanged subscription from the old value to the new one before calling
 * UpdateCommands. UpdateCommands also reruns whenever a watched object raises PropertyChanged, and
 * it decides whether GenerateReport is enabled. Every temp folder is recorded in a static list and
 * deleted recursively when the application exits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Jaltevio.Commands;
using static Jaltevio.Commands.CommandCenter;
using Jaltevio.Images;
using Jaltevio.Images.IO;
using static Jaltevio.Library;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.IO;
using Jaltevio.System;
using Jaltevio.System.Collections;
using static Jaltevio.UI.One.Library;
using Jaltevio.Windows;
using static Aphelion4.Activities.Report;
using Aphelion4.Properties;
using Exception = System.Exception;
using Object = System.Object;
using Bitmap = System.Drawing.Bitmap;
using Clipboard = System.Windows.Forms.Clipboard;

namespace Aphelion4.Tools
{
	public class ReportTool: ICommandContainer, IPropertyChangeEvents
	{
		#region Public properties

		// ObjectSetViews
		public ObjectSetView InteractiveObjectSetView
		{
			get
			{
				return m_interactiveObjectSetView;
			}
			set
			{
				// The third string is the name of the private method below; the other three
				// properties follow the same pattern, so renaming a Set method leaves its string
				// pointing at the old name.
				PropertyChangeEventsHelper.Assign<ObjectSetView>(
					this, "InteractiveObjectSetView", "SetInteractiveObjectSetView",
					value, m_propertyChanging, m_propertyChanged);
			}
		}
		private void SetInteractiveObjectSetView(ObjectSetView value)
		{
			// Detach from the old view first, so a view that has been swapped out no longer
			// triggers UpdateCommands; since HandleEvents ignores null, assigning null only
			// detaches.
			HandleEvents(m_interactiveObjectSetView, false);
			m_interactiveObjectSetView = value;
			HandleEvents(m_interactiveObjectSetView, true);
			UpdateCommands();
		}
		public ObjectSetView AutomaticObjectSetView
		{
			get
			{
				return m_automaticObjectSetView;
			}
			set
			{
				PropertyChangeEventsHelper.Assign<ObjectSetView>(
					this, "AutomaticObjectSetView", "SetAutomaticObjectSetView",
					value, m_propertyChanging, m_propertyChanged);
			}
		}
		private void SetAutomaticObjectSetView(ObjectSetView value)
		{
			HandleEvents(m_automaticObjectSetView, false);
			m_automaticObjectSetView = value;
			HandleEvents(m_automaticObjectSetView, true);
			UpdateCommands();
		}
		public ObjectSetView GlobalObjectSetView
		{
			get
			{
				return m_globalObjectSetView;
			}
			set
			{
				PropertyChangeEventsHelper.Assign<ObjectSetView>(
					this, "GlobalObjectSetView", "SetGlobalObjectSetView",
					value, m_propertyChanging, m_propertyChanged);
			}
		}
		private void SetGlobalObjectSetView(ObjectSetView value)
		{
			HandleEvents(m_globalObjectSetView, false);
			m_globalObjectSetView = value;
			HandleEvents(m_globalObjectSetView, true);
			UpdateCommands();
		}
		// ImageExportTool
		public ImageExportTool ImageExportTool
		{
			get
			{
				return m_imageExportTool;
			}
			set
			{
				PropertyChangeEventsHelper.Assign<ImageExportTool>(
					this, "ImageExportTool", "SetImageExportTool",
					value, m_propertyChanging, m_propertyChanged);
			}
		}
		private void SetImageExportTool(ImageExportTool value)
		{
			HandleEvents(m_imageExportTool, false);
			m_imageExportTool = value;
			HandleEvents(m_imageExportTool, true);
			UpdateCommands();
		}
		#endregion
		#region Commands

		/// <summary>
		/// The three checks are evaluated independently. For example, suppose both export commands
		/// are enabled, an interactive view has ExportToExcel enabled but data with 2 attributes,
		/// and an automatic view has 3 attributes but ExportToExcel disabled. All three checks pass
		/// and the command is enabled, even though no single view meets both view conditions.
		/// </summary>
		public void UpdateCommands()
		{
			bool imageExportToolReady =
				m_imageExportTool != null &&
				m_imageExportTool.Commands.ExportWholeImage.Enabled &&
				m_imageExportTool.Commands.ExportWholeImageAndOS.Enabled;
			bool objectSetViewsReady =
				(m_interactiveObjectSetView != null && m_interactiveObjectSetView.Commands.ExportToExcel.Enabled) ||
				(m_automaticObjectSetView != null && m_automaticObjectSetView.Commands.ExportToExcel.Enabled) ||
				(m_globalObjectSetView != null && m_globalObjectSetView.Commands.ExportToExcel.Enabled);
			// Only data with more than two attributes counts here; the object count is not
			// checked, although generation skips any view that has no objects.
			bool objectSetsReady =
				(m_interactiveObjectSetView != null && m_interactiveObjectSetView.Data != null && m_interactiveObjectSetView.Data.Attributes.Count > 2) ||
				(m_automaticObjectSetView != null && m_automaticObjectSetView.Data != null && m_automaticObjectSetView.Data.Attributes.Count > 2) ||
				(m_globalObjectSetView != null && m_globalObjectSetView.Data != null && m_globalObjectSetView.Data.Attributes.Count > 2);
			m_commands.GenerateReport.Enabled = imageExportToolReady && objectSetViewsReady && objectSetsReady;
		}

		private void HandleEvents(IPropertyChangeEvents propertyChangeObject, Boolean handle)
		{
			if (propertyChangeObject == null) return;
			if (handle)
				propertyChangeObject.PropertyChanged += OnFriendToolPropertyChanged;
			else
				propertyChangeObject.PropertyChanged -= OnFriendToolPropertyChanged;
		}

		/// <summary>
		/// Any property change on any attached view or on the export tool reruns the full check,
		/// whatever property changed.
		/// </summary>
		private void OnFriendToolPropertyChanged(Object sender, IPropertyChangedEventArgs e)
		{
			UpdateCommands();
		}

		ICommandCollection ICommandContainer.Commands
		{
			get
			{
				return m_commands;
			}
		}

		/// <summary>
		/// Handler storage is created on the first subscription, and a removal before any
		/// subscription returns without creating it. The setters pass these fields to Assign, so
		/// they may still be null at that point.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				if (m_propertyChanging == null)
					m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				if (m_propertyChanging == null)
					return;
				m_propertyChanging.Remove(value);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if (m_propertyChanged == null)
					m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add(value);
			}
			remove
			{
				if (m_propertyChanged == null)
					return;
				m_propertyChanged.Remove(value);
			}
		}

		public CommandCollection Commands
		{
			get
			{
				return m_commands;
			}
		}
		#endregion
		#region Internal variables

		private CommandCollection m_commands = new CommandCollection();
		private WeakMulticastDelegate m_propertyChanging;
		private WeakMulticastDelegate m_propertyChanged;

		private ImageExportTool m_imageExportTool = null;

		private ObjectSetView m_interactiveObjectSetView = null;
		private ObjectSetView m_automaticObjectSetView = null;
		private ObjectSetView m_globalObjectSetView = null;
		/// <summary>
		/// Names the attribute that the automatic and global views draw; m_intRegionAttributeName
		/// plays the same role for the interactive view.
		/// </summary>
		LIString m_autoRegionAttributeName = new LIString("BITMAP");
		/// <summary>
		/// The hiding step during generation spells out "SHAPE" literally instead of using this
		/// field, so changing one does not change the other.
		/// </summary>
		LIString m_intRegionAttributeName = new LIString("SHAPE");

		/// <summary>
		/// The template and logo are looked up in the executable's folder. The other names are
		/// files written into the run's own temp folder, and each run gets a new folder, so these
		/// fixed names never collide between reports.
		/// </summary>
		private const string m_templateFileName = "report_template.xls";
		private const string m_imageAloneFileName = "image.tif";
		private const string m_imageAndInteractiveOSFileName = "imageAndInteractiveOS.tif";
		private const string m_imageAndAutomaticOSFileName = "imageAndAutomaticOS.tif";
		private const string m_imageAndGlobalOSFileName = "imageAndGlobalOS.tif";
		private const string m_excelInteractiveMeasurementsFileName = "Interactive_Measurements.xls";
		private const string m_excelAutomaticMeasurementsFileName = "Object_Measurements.xls";
		private const string m_excelGlobalMeasurementsFileName = "Global_Measurements.xls";
		private const string m_logoFileName = "Aphelion4_Logo.tif";
		#endregion
		#region Constructor

		public ReportTool()
		{
			// Initialize is static and does its work only once per process, so creating several
			// ReportTool instances attaches the exit cleanup a single time.
			Initialize();
			// UpdateCommands is not called here, so GenerateReport keeps its constructed enabled
			// state until a property is set or a watched object raises PropertyChanged.
			m_commands.GenerateReport.Executing += OnGenerateReportExecuting;
		}

		private static void Initialize()
		{
			// Check if initialization already done
			if (m_initialized)
				return;
			System.Windows.Forms.Application.ApplicationExit += OnApplicationExit;
			m_initialized = true;
		}

		private static void OnApplicationExit(Object sender, EventArgs e)
		{
			// Delete all temp folders
			foreach (string folder in m_tempFolders)
			{
				try
				{
					// Deletes each folder with its contents; an exception for one folder is
					// swallowed so that the remaining folders are still tried.
					Directory.Delete(folder, true);
				}
				catch { };
			}
		}
		#endregion
		#region Command execution (Report Generation)

		/// <summary>
		/// Returns silently when there is no export tool or no view at all. Otherwise it fills a
		/// new temp folder step by step, and any exception goes to the library handler, with the
		/// files already written left in place until exit.
		/// </summary>
		private void OnGenerateReportExecuting(Object sender, IExecutionEventArgs e)
		{
			if (m_imageExportTool == null)
				return;
			if (m_interactiveObjectSetView == null && m_automaticObjectSetView == null && m_globalObjectSetView == null)
				return;

			// Create temp folder
			string tmpFolder = Path.GetRandomFileName();
			// The random name is used twice, as the folder name and later as the workbook's base
			// name, giving a report path of the form temp\name\name.xls.
			string tmpFullPath = string.Format(@"{0}\{1}", Path.GetTempPath(), tmpFolder);
			try
			{
				// Create temp directory
				Directory.CreateDirectory(tmpFullPath);
				// The folder is recorded right after it is created, so it is removed at exit even
				// if a later step throws.
				m_tempFolders.Add(tmpFullPath);

				// Save parameters file
				string parametersFullLinkedPath = string.Format(@"{0}\parameters.txt", tmpFullPath);
				// Because the folder is new, AppendAllLines creates parameters.txt holding a
				// single line, the default histogram class count.
				File.AppendAllLines(parametersFullLinkedPath, new string[] {
					ObjectSetView.DefaultValues.HistogramClassCount.ToString()
				});

				// Create image without OS (whole image)
				m_imageExportTool.Commands.ExportWholeImage.Execute();
				// SaveClipboardToImage saves whatever image is on the clipboard right after the
				// export, so these two calls stay paired. If there is no image, image.tif is
				// simply not written.
				SaveClipboardToImage(tmpFullPath, m_imageAloneFileName);

				// Measurements from interactive shapes
				// Size of measurements depends on the number of shapes present
				if (m_interactiveObjectSetView != null && m_interactiveObjectSetView.Data != null && m_interactiveObjectSetView.Data.Objects.Count > 0 && m_interactiveObjectSetView.Commands.ExportToExcel.Enabled)
				{
					// This block is reached only when the view has data, at least one object and
					// an enabled ExportToExcel; otherwise its files are skipped and the report
					// continues.
					string excelFile = string.Format(@"{0}\{1}", tmpFullPath, m_excelInteractiveMeasurementsFileName);
					// Hide shape attribute temporarily (because it isn't needed in report)
					bool unhide = true;
					// unhide stays true only when this code itself adds SHAPE to the hidden list,
					// so an attribute the user had already hidden remains hidden afterwards.
					if (m_interactiveObjectSetView.Data.Attributes.Contains("SHAPE"))
					{
						if (!m_interactiveObjectSetView.HiddenAttributes.Contains(new LIString("SHAPE")))
						{
							m_interactiveObjectSetView.HiddenAttributes.Add(new LIString("SHAPE"));
						}
						else
						{
							// Already hidden no need to re-hide
							unhide = false;
						}
					}
					else
					{
						// No such attribute - no need to hide what doesn't exist
						unhide = false;
					}
					// Export measurements to excel (use default value for "All rows")
					m_interactiveObjectSetView.Commands.ExportToExcel.Execute(excelFile, null);

					// Create image including OS - objectsetview
					IAttribute interactiveShapesAttribute = m_interactiveObjectSetView.Data.Attributes[m_intRegionAttributeName];
					// The shapes attribute is read from Data by m_intRegionAttributeName, not
					// through the view's hidden list, and it is passed to the export together with
					// its labels attribute in one collection.
					DrawableSpatialAttribute interactiveLabelsAttribute = LabelsHelper.GetLabelsAttribute(interactiveShapesAttribute);
					Collection interactiveAttributes = new Collection();
					interactiveAttributes.Add(interactiveShapesAttribute);
					interactiveAttributes.Add(interactiveLabelsAttribute);
					m_imageExportTool.Commands.ExportWholeImageAndOS.Execute(interactiveAttributes, null);
					SaveClipboardToImage(tmpFullPath, m_imageAndInteractiveOSFileName);

					// Unhide shape attribute if needed
					if (unhide)
					{
						// Runs only after the Excel export, so that export saw SHAPE hidden; this
						// puts the hidden list back as it was before the report.
						m_interactiveObjectSetView.HiddenAttributes.Remove(new LIString("SHAPE"));
					}
				}

				// Measurements from automatic shapes - HistogramsMeasurements
				if (m_automaticObjectSetView != null && m_automaticObjectSetView.Data != null && m_automaticObjectSetView.Data.Objects.Count > 0 && m_automaticObjectSetView.Commands.ExportToExcel.Enabled)
				{
					string excelFile = string.Format(@"{0}\{1}", tmpFullPath, m_excelAutomaticMeasurementsFileName);
					// Export measurements to excel (use default value for "All rows")
					m_automaticObjectSetView.Commands.ExportToExcel.Execute(excelFile, null);

					// Create image including OS - objectsetview
					IAttribute autoShapesAttribute = m_automaticObjectSetView.Data.Attributes[m_autoRegionAttributeName];
					m_imageExportTool.Commands.ExportWholeImageAndOS.Execute(autoShapesAttribute, null);
					SaveClipboardToImage(tmpFullPath, m_imageAndAutomaticOSFileName);
				}

				// Measurements from Global measurements - HistogramsMeasurements
				if (m_globalObjectSetView != null && m_globalObjectSetView.Data != null && m_globalObjectSetView.Data.Objects.Count > 0 && m_globalObjectSetView.Commands.ExportToExcel.Enabled)
				{
					// Stays null unless some row of the global view matches the current image; in
					// that case the global files are skipped entirely.
					Key? globalMeasurementKey = default(Key?);
					// Get this image guid (of image currently excecuting ROI Tool commands)
					LIString imageGuidLabel = Application.Activities.Find<Aphelion4.Activities.Measurements>().GlobalOSImagePropAttrName;
					string currImageGuid = ExtendedPropertiesHelper.Name[Helper.GetImageData(m_imageExportTool.CurrentWindow)].Value;
					// Get row (key) of object set that has same guid
					for (Int32 n = m_globalObjectSetView.Data.Keys.Length - 1; n >= 0; n--)
					{
						// Keys are scanned from last to first and the loop stops at the first
						// match, so when several rows match, the one with the highest index wins.
						// With matches at indices 1 and 4, key 4 is used.
						Key currKey = m_globalObjectSetView.Data.Keys[n];
						// Object.Equals compares the stored cell against a string, so a cell
						// holding a value of any other type never matches.
						if (Object.Equals(m_globalObjectSetView.Data[imageGuidLabel, currKey], currImageGuid))
						{
							// Found current image
							globalMeasurementKey = currKey;
							break;
						}
					}

					if (globalMeasurementKey != null)
					{
						// The Excel export still covers the whole global view, while the image
						// export below draws only the matched row's BITMAP value.
						string excelFile = string.Format(@"{0}\{1}", tmpFullPath, m_excelGlobalMeasurementsFileName);
						// Export measurements to excel (use default value for "All rows")
						m_globalObjectSetView.Commands.ExportToExcel.Execute(excelFile, null);

						// Create image including OS - objectsetview
						IAttribute autoShapesAttribute = m_globalObjectSetView.Data.Attributes[m_autoRegionAttributeName];
						m_imageExportTool.Commands.ExportWholeImageAndOS.Execute(autoShapesAttribute[globalMeasurementKey.Value], null);
						SaveClipboardToImage(tmpFullPath, m_imageAndGlobalOSFileName);
					}
				}

				// Base excel file - this step needs to be done last
				string excel_filename = string.Format(@"{0}\{1}", Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), m_templateFileName);
				// File.Copy throws if the template is missing from the executable's folder, which
				// sends control to the catch before the logo copy and Process.Start run.
				string outputExcelFilename = string.Format(@"{0}\{1}.xls", tmpFullPath, tmpFolder);

				// Replace filename
				File.Copy(excel_filename, outputExcelFilename);
				// Setting only Archive replaces the attributes copied from the template, so a
				// read-only template still produces a writable report file.
				File.SetAttributes(outputExcelFilename, FileAttributes.Archive);

				// Logo file
				string logo_filename = string.Format(@"{0}\{1}", Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), m_logoFileName);
				string outputLogoFilename = string.Format(@"{0}\{1}", tmpFullPath, m_logoFileName);

				// Copy logo to resulting directory
				File.Copy(logo_filename, outputLogoFilename);
				File.SetAttributes(outputLogoFilename, FileAttributes.Archive);

				// Open excel file
				System.Diagnostics.Process.Start(outputExcelFilename);
			}
			catch (Exception ex)
			{
				// The exception is not rethrown, so the command handler returns normally; the
				// partly filled folder is still listed for deletion at exit.
				Jaltevio.Library.ExceptionHandler.HandleException(ex);
			}
		}

		/// <summary>
		/// Writes the clipboard's current image to folderName\fileName. A missing image, or one
		/// that isn't a Bitmap, is skipped silently, so callers cannot tell whether a file was
		/// written.
		/// </summary>
		private void SaveClipboardToImage(string folderName, string fileName)
		{
			Bitmap bitmap = Clipboard.GetImage() as Bitmap;
			if (bitmap != null)
			{
				using (Jaltevio.Images.Image image = new Jaltevio.Images.Image(bitmap))
				{
					image.Write(String.Format(@"{0}\{1}", folderName, fileName));
				}
			}
		}

		/// <summary>
		/// The list is static, so the single exit handler sees folders from every instance; this
		/// code only ever adds to it.
		/// </summary>
		private static List<string> m_tempFolders = new List<string>();
		#endregion
		#region Command Container

		public class CommandCollection: Jaltevio.Commands.CommandCollection
		{
			public Command GenerateReport
			{
				get
				{
					return m_generateReport;
				}
			}
			/// <summary>
			/// The input event string is the ReportToolbar key "Toolbar.ReportTool" followed by its
			/// item name "GenerateReport".
			/// </summary>
			private Command m_generateReport = new Command(
				new LIString("Command.Aphelion4.Report.GenerateReport"),
				new InputEvent("Toolbar.ReportTool.GenerateReport"));
			public CommandCollection()
			{
				Add(m_generateReport);
			}

		}

		// Initialized flag
		private static bool m_initialized = false;
		#endregion
	}
}
