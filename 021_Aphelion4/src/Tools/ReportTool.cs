/*
 * Builds an Excel report for the current image from an image export tool and up to three object
 * set views: interactive, automatic and global. The one GenerateReport command is enabled only
 * when the image can be exported, at least one view can export to Excel, and at least one view has
 * more than two attributes. Each friend property setter moves the PropertyChanged subscription
 * from the old object to the new one and recomputes that state. Running the command fills a
 * randomly named temp folder with a parameters file, clipboard-captured images, measurement
 * sheets, a copied template and a logo, then opens the template copy. Every folder made this way
 * is deleted when the application exits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Jaltevio.Commands;
using Jaltevio.Images.IO;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Windows;
using Jaltevio.ObjectSets;

using Aphelion4.Activities;
using Aphelion4.Activities.Report;

namespace Aphelion4.Tools
{
	public class ReportTool : ICommandContainer, IPropertyChangeEvents
	{
		#region Friend objects

		private ImageExportTool m_imageExportTool = null;
		/// <summary>
		/// ImageExportTool object that contain the image.
		/// </summary>
		public ImageExportTool ImageExportTool
		{
			get { return m_imageExportTool; }
			// Assign is passed the setter's name as a string, so that string must stay in step
			// with SetImageExportTool.
			set { this.Assign("ImageExportTool", "SetImageExportTool", value, m_propertyChanging, m_propertyChanged); }
		}
		private void SetImageExportTool(ImageExportTool value)
		{
			// Unsubscribing from the old object first stops it from still triggering
			// UpdateCommands after it is replaced, and HandleEvents ignores null, so an unset
			// field is fine here.
			HandleEvents(m_imageExportTool, false);
			m_imageExportTool = value;
			HandleEvents(m_imageExportTool, true);

			UpdateCommands();
		}

		private ObjectSetView m_interactiveObjectSetView = null;
		/// <summary>
		/// ObjectSetView object that provides the access to the interactive measurements (data and view).
		/// </summary>
		public ObjectSetView InteractiveObjectSetView
		{
			get { return m_interactiveObjectSetView; }
			set { this.Assign("InteractiveObjectSetView", "SetInteractiveObjectSetView", value, m_propertyChanging, m_propertyChanged); }
		}
		private void SetInteractiveObjectSetView(ObjectSetView value)
		{
			HandleEvents(m_interactiveObjectSetView, false);
			m_interactiveObjectSetView = value;
			HandleEvents(m_interactiveObjectSetView, true);

			UpdateCommands();
		}

		private ObjectSetView m_automaticObjectSetView = null;
		/// <summary>
		/// ObjectSetView object that provides the access to the automatic measurements (data and view).
		/// </summary>
		public ObjectSetView AutomaticObjectSetView
		{
			get { return m_automaticObjectSetView; }
			set { this.Assign("AutomaticObjectSetView", "SetAutomaticObjectSetView", value, m_propertyChanging, m_propertyChanged); }
		}
		private void SetAutomaticObjectSetView(ObjectSetView value)
		{
			HandleEvents(m_automaticObjectSetView, false);
			m_automaticObjectSetView = value;
			HandleEvents(m_automaticObjectSetView, true);

			UpdateCommands();
		}

		private ObjectSetView m_globalObjectSetView = null;
		/// <summary>
		/// ObjectSetView object that provides the access to the global measurements (data and view).
		/// </summary>
		public ObjectSetView GlobalObjectSetView
		{
			get { return m_globalObjectSetView; }
			set { this.Assign("GlobalObjectSetView", "SetGlobalObjectSetView", value, m_propertyChanging, m_propertyChanged); }
		}
		private void SetGlobalObjectSetView(ObjectSetView value)
		{
			HandleEvents(m_globalObjectSetView, false);
			m_globalObjectSetView = value;
			HandleEvents(m_globalObjectSetView, true);

			UpdateCommands();
		}

		#endregion

		public CommandCollection Commands { get { return m_commands; } }
		private CommandCollection m_commands = new CommandCollection();

		ICommandCollection ICommandContainer.Commands { get { return m_commands; } }

		#region Commands

		public class CommandCollection : Jaltevio.Commands.CommandCollection
		{
			#region Report

			public Command GenerateReport { get { return m_generateReport; } }
			private Command m_generateReport = new Command(new LIString("Command.Aphelion4.Report.GenerateReport"), new InputEvent("Toolbar.ReportTool.GenerateReport"));

			#endregion

			public CommandCollection()
			{
				//	Report
				Add(m_generateReport);
			}
		}

		public void UpdateCommands()
		{
			// Both export commands must be enabled because the report needs the plain image and
			// also the image with region overlays.
			bool image = ((m_imageExportTool != null) &&
				(m_imageExportTool.Commands.ExportWholeImage.Enabled) && (m_imageExportTool.Commands.ExportWholeImageAndOS.Enabled));
			bool exportToExcel = ((m_interactiveObjectSetView != null && m_interactiveObjectSetView.Commands.ExportToExcel.Enabled) ||
				(m_automaticObjectSetView != null && m_automaticObjectSetView.Commands.ExportToExcel.Enabled) ||
				(m_globalObjectSetView != null && m_globalObjectSetView.Commands.ExportToExcel.Enabled));
			// A view counts only with more than two attributes. If the interactive view has 2 and
			// the automatic view has 3, this is still true.
			bool measurements = ((m_interactiveObjectSetView != null && m_interactiveObjectSetView.Data != null && m_interactiveObjectSetView.Data.Attributes.Count > 2) ||
				(m_automaticObjectSetView != null && m_automaticObjectSetView.Data != null && m_automaticObjectSetView.Data.Attributes.Count > 2) ||
				(m_globalObjectSetView != null && m_globalObjectSetView.Data != null && m_globalObjectSetView.Data.Attributes.Count > 2));

			// The three checks can be met by different views. For example, Excel export may be
			// enabled only on the global view while the attribute count is met only by the
			// automatic view, and the command is still enabled.
			m_commands.GenerateReport.Enabled = image && exportToExcel && measurements;
		}

		private void HandleEvents(IPropertyChangeEvents propertyChangeObject, bool handle)
		{
			if (propertyChangeObject == null) return;

			if (handle)
				propertyChangeObject.PropertyChanged += OnFriendToolPropertyChanged;
			else
				propertyChangeObject.PropertyChanged -= OnFriendToolPropertyChanged;
		}
		private void OnFriendToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			UpdateCommands();
		}

		#endregion

		#region Template file and temp folder

		/// <summary>
		/// Static, so the folders from every ReportTool instance in the process are cleaned up by
		/// the single exit handler.
		/// </summary>
		private static List<string> m_tempFolders = new List<string>();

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

		//	Friend Object Set names

		private LIString m_autoRegionAttributeName = new LIString("BITMAP");
		private LIString m_intRegionAttributeName = new LIString("SHAPE");

		#region ctor

		static bool m_initialized = false;

		public ReportTool()
		{
			Initialize();

			m_commands.GenerateReport.Executing += OnGenerateReportExecuting;
		}

		private static void Initialize()
		{
			// The exit handler is hooked once per process, however many ReportTool instances are
			// created.
			if (m_initialized) return;

			System.Windows.Forms.Application.ApplicationExit += OnApplicationExit;

			m_initialized = true;
		}

		private static void OnApplicationExit(object sender, EventArgs e)
		{
			foreach (string fileName in m_tempFolders)
			{
				try
				{
					// The delete is recursive, and a failure is ignored so that one folder that
					// cannot be removed does not stop the rest.
					Directory.Delete(fileName, true);
				}
				catch {}
			}
		}

		#endregion

		#region IPropertChangeEvents Members

		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// The delegate list is created on first subscription, and removing a handler
				// before any has been added does nothing.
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
		private WeakMulticastDelegate m_propertyChanging;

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
				if (m_propertyChanged != null)
					m_propertyChanged.Remove(value);
			}
		}
		private WeakMulticastDelegate m_propertyChanged;

		#endregion

		#region Report

		private void OnGenerateReportExecuting(object sender, IExecutionEventArgs e)
		{			
			if (m_imageExportTool == null) return;
			// Without an export tool or any view the command quietly does nothing.
			if (m_interactiveObjectSetView == null && m_automaticObjectSetView == null && m_globalObjectSetView == null) return;

			//	Common temp folder

			string tempFolderName = Path.GetRandomFileName();

			string reportFolderName =
				string.Format("{0}\\{1}", Path.GetTempPath(), tempFolderName);

			try
			{
				// Create a directory in a temporary location.

				Directory.CreateDirectory(reportFolderName);

				// The folder is recorded as soon as it exists, so it is still deleted at exit if a
				// later step throws.
				m_tempFolders.Add(reportFolderName);

				//	"Parameter.txt" file (histogram classes)

				File.AppendAllLines(String.Format("{0}\\parameters.txt", reportFolderName), new List<String>() { Jaltevio.ObjectSets.ObjectSetView.DefaultValues.HistogramClassCount.ToString() });

				//	Image without regions

				m_imageExportTool.Commands.ExportWholeImage.Execute();
				// Each export leaves its result on the clipboard, so it must be saved before the
				// next export replaces it.
				SaveClipboardToImage(reportFolderName, m_imageAloneFileName);

				//	Interactive measurements

				if (m_interactiveObjectSetView != null &&
					m_interactiveObjectSetView.Data != null && m_interactiveObjectSetView.Data.Objects.Count > 0 &&
					m_interactiveObjectSetView.Commands.ExportToExcel.Enabled)
				{
					string excelInteractiveMeasurementsFileName =
						string.Format("{0}\\{1}", reportFolderName, m_excelInteractiveMeasurementsFileName);

					// This records whether SHAPE was hidden here, so that it is shown again
					// afterwards only in that case, and hiding the user already applied is left as
					// it was.
					bool hiddenChangeMade = true;
					if (m_interactiveObjectSetView.Data.Attributes.Contains(m_intRegionAttributeName))
					{
						if (!m_interactiveObjectSetView.HiddenAttributes.Contains(m_intRegionAttributeName))
							m_interactiveObjectSetView.HiddenAttributes.Add(m_intRegionAttributeName);
						else
							hiddenChangeMade = false;
					}
					else
						hiddenChangeMade = false;

					// The sheet is exported while SHAPE is hidden.
					m_interactiveObjectSetView.Commands.ExportToExcel.Execute(excelInteractiveMeasurementsFileName);

					IAttribute attribute = m_interactiveObjectSetView.Data.Attributes[m_intRegionAttributeName];
					DrawableSpatialAttribute labelsAttribute = Activities.Report.LabelsHelper.GetLabelsAttribute(attribute);
					// The region attribute and its labels attribute are passed together so the
					// overlay image draws both.
					Collection labels = new Collection();
					labels.Add(attribute);
					labels.Add(labelsAttribute);

					m_imageExportTool.Commands.ExportWholeImageAndOS.Execute(labels);

					SaveClipboardToImage(reportFolderName, m_imageAndInteractiveOSFileName);

					// SHAPE is shown again only after both the sheet and the overlay image are
					// done.
					if (hiddenChangeMade) m_interactiveObjectSetView.HiddenAttributes.Remove(m_intRegionAttributeName);
				}

				//	Automatic measurements

				if (m_automaticObjectSetView != null &&
					m_automaticObjectSetView.Data != null && m_automaticObjectSetView.Data.Objects.Count > 0 &&
					m_automaticObjectSetView.Commands.ExportToExcel.Enabled)
				{
					string excelAutomaticMeasurementsFileName =
						String.Format("{0}\\{1}", reportFolderName, m_excelAutomaticMeasurementsFileName);

					m_automaticObjectSetView.Commands.ExportToExcel.Execute(excelAutomaticMeasurementsFileName);

					// Automatic regions come from the BITMAP attribute, and the overlay draws the
					// whole attribute.
					IAttribute attribute = m_automaticObjectSetView.Data.Attributes[m_autoRegionAttributeName];
					m_imageExportTool.Commands.ExportWholeImageAndOS.Execute(attribute);

					SaveClipboardToImage(reportFolderName, m_imageAndAutomaticOSFileName);
				}

				//	Global measurements

				if (m_globalObjectSetView != null &&
					m_globalObjectSetView.Data != null && m_globalObjectSetView.Data.Objects.Count > 0 &&
					m_globalObjectSetView.Commands.ExportToExcel.Enabled)
				{
					//  Find global object that corresponds to the current image

					Key? key = null;

					// The global set stores each image's name in this attribute, and it is
					// compared with the name of the image in the export tool's window.
					LIString imagePropAttrName = Application.Activities.Find<Measurements>().GlobalOSImagePropAttrName;
					string filename = Helper.GetImageData(m_imageExportTool.CurrentWindow).Name.Value;

					// The search runs from the last key backwards, so if several rows carry the
					// same image name, the last row is used.
					for (int i = m_globalObjectSetView.Data.Keys.Length - 1; i >= 0; i--)
					{
						Key thisKey = m_globalObjectSetView.Data.Keys[i];
						if (Object.Equals(m_globalObjectSetView.Data.Attributes[imagePropAttrName][thisKey], filename))   //  "Equals" more suitable for strings
						{
							key = thisKey;
							break;
						}
					}

					// With no row for this image, no global sheet or overlay image is produced.
					if (key.HasValue)
					{
						string excelGlobalMeasurementsFileName = String.Format("{0}\\{1}", reportFolderName,
							m_excelGlobalMeasurementsFileName);

						// The sheet holds the whole global set, but the overlay draws only the
						// matched row's region.
						m_globalObjectSetView.Commands.ExportToExcel.Execute(excelGlobalMeasurementsFileName);

						IAttribute attribute = m_globalObjectSetView.Data.Attributes[m_autoRegionAttributeName];
						m_imageExportTool.Commands.ExportWholeImageAndOS.Execute(attribute[key.Value]);

						SaveClipboardToImage(reportFolderName, m_imageAndGlobalOSFileName);
					}
				}

				//	Report template file

				string templateFileName = string.Format("{0}\\{1}", Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), m_templateFileName);
				// The workbook is named after the random folder name, giving <folder>\<folder
				// name>.xls.
				string reportFileName = string.Format("{0}\\{1}.xls", reportFolderName, tempFolderName);

				File.Copy(templateFileName, reportFileName);

				// Attributes carried over from the installation copy are reset to Normal, which
				// clears any read-only flag on the copy.
				File.SetAttributes(reportFileName, FileAttributes.Normal);

				//	Aphelion logo

				string logoFileName = string.Format("{0}\\{1}", Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), m_logoFileName);
				string logoReportFileName = String.Format("{0}\\{1}", reportFolderName, m_logoFileName);

				File.Copy(logoFileName, logoReportFileName);

				File.SetAttributes(logoReportFileName, FileAttributes.Normal);

				//	Starts Excel process with the report

				System.Diagnostics.Process.Start(reportFileName);
			}
			catch (Exception exc)
			{
				// A failure at any step is reported here, and files already written stay in the
				// folder until exit.
				Jaltevio.Library.ExceptionHandler.HandleException(exc);
			}
		}

		private void SaveClipboardToImage(string folderName, string fileName)
		{
			// Gives null when the clipboard holds no bitmap, and in that case no file is written.
			System.Drawing.Bitmap image = Clipboard.GetImage() as System.Drawing.Bitmap;
			if (image != null)
			{
				// The bitmap is wrapped in a library image only long enough to write it, and the
				// wrapper is then disposed.
				using (Jaltevio.Images.Image baseImage = new Jaltevio.Images.Image(image))
				{
					baseImage.Write(string.Format("{0}\\{1}", folderName, fileName));
				}
			}
		}

		#endregion
	}
}
