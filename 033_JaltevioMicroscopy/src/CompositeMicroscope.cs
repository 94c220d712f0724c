/*
 * Builds one composite device from an XML file whose root Device element may carry a Name and
 * holds a Drivers list and a DeviceFacets list. Each Driver entry is loaded through LoadLibrary,
 * in file order. Each Stage, Camera or Microscope entry names another registered device. GetFacet
 * takes the matching facet from that device, the facet reads its own settings from the entry's
 * content when it supports XML serialization, and it is added to this device's Facets. The private
 * properties later find those facets again by type.
 */
using Jaltevio.Geometry;
using Jaltevio.Images.Capture;
using Jaltevio.System;
using System;
using System.IO;
using System.Xml;
using Exception = global::System.Exception;

namespace Jaltevio.Microscopy
{
	public class CompositeMicroscope : Device
	{
		private String m_stageDeviceName, m_cameraDeviceName, m_microscopeDeviceName;
		
		/// <summary>
		/// The device is named after the file without its extension, and a non-empty Name attribute
		/// on the root is also stored as its Name extended property.
		/// </summary>
		public CompositeMicroscope(string fileName)
			: base(new LIString("Jaltevio.Microscopy"), new LIString(Path.GetFileNameWithoutExtension(fileName)), "", new DeviceFacetCollection())
		{
			using (XmlTextReader xr = new XmlTextReader(fileName))
			{
				xr.WhitespaceHandling = WhitespaceHandling.None;
				// MoveToContent lands on the root element, so its attributes can be read before
				// ReadStartElement moves past it; the root must be named Device.
				xr.MoveToContent();

				String name = xr.GetAttribute("Name");
				if (!String.IsNullOrEmpty(name))
					ExtendedPropertiesHelper.Name[this] = new LIString(name, false);

				xr.ReadStartElement("Device");

				xr.ReadStartElement("Drivers");
				while (xr.NodeType != XmlNodeType.EndElement)
				{
					String name1 = xr.ReadElementString("Driver");

					if (!LoadLibrary(name1))
						throw new Exception(string.Format(Library.LocalizedString("Failed to load library '{0}'"), name1));
				}
				xr.ReadEndElement();

				xr.ReadStartElement("DeviceFacets");
				while (xr.NodeType != XmlNodeType.EndElement)
				{
					// A node not matched here is skipped along with its children.
					switch (xr.Name)
					{
						case "Stage":
							// DeviceName must be read while the reader is still on the start tag.
							// ReadXml then consumes the element's content and has to leave the
							// reader on the closing tag for ReadEndElement.
							m_stageDeviceName = xr.GetAttribute("DeviceName");
							xr.ReadStartElement("Stage");
							IStage stage = GetFacet<IStage>(m_stageDeviceName);
							if (stage is Jaltevio.System.Serialization.Xml.ISerializable)
								(stage as Jaltevio.System.Serialization.Xml.ISerializable).ReadXml(xr);
							Facets.Add(stage);
							xr.ReadEndElement();
							break;
						case "Camera":
							m_cameraDeviceName = xr.GetAttribute("DeviceName");
							xr.ReadStartElement("Camera");
							IVideoCamera camera = GetFacet<IVideoCamera>(m_cameraDeviceName);
							if (camera is Jaltevio.System.Serialization.Xml.ISerializable)
								(camera as Jaltevio.System.Serialization.Xml.ISerializable).ReadXml(xr);
							Facets.Add(camera);
							xr.ReadEndElement();
							break;
						case "Microscope":
							m_microscopeDeviceName = xr.GetAttribute("DeviceName");
							xr.ReadStartElement("Microscope");
							IMicroscope microscope = GetFacet<IMicroscope>(m_microscopeDeviceName);
							if (microscope is Jaltevio.System.Serialization.Xml.ISerializable)
								(microscope as Jaltevio.System.Serialization.Xml.ISerializable).ReadXml(xr);
							Facets.Add(microscope);
							xr.ReadEndElement();
							break;
						default:
							xr.Skip();
							break;
					}
				}
				xr.ReadEndElement();

				xr.ReadEndElement();
			}
		}
		
		private IStage Stage
		{
			get
			{
				return Facets.Find<IStage>();
			}
		}

		private IVideoCamera VideoCamera
		{
			get
			{
				return Facets.Find<IVideoCamera>();
			}
		}

		private IMicroscope Microscope
		{
			get
			{
				return Facets.Find<IMicroscope>();
			}
		}

		/// <summary>
		/// An exact name match wins and returns that device's Find result as is, even null.
		/// Otherwise a name containing '*' becomes a regular expression with each '*' replaced by
		/// '.*', and the first device that both has a T facet and matches is used. The pattern is
		/// unanchored, so 'Cam*' also matches 'MyCam1'. Any other name throws.
		/// </summary>
		private T GetFacet<T>(String deviceName) where T : class
		{
			foreach (IDevice device in Globals.Devices)
			{
				if (device.Name.Value == deviceName)
					return device.Facets.Find<T>();
			}
			if (deviceName.Contains("*"))
			{
				global::System.Text.RegularExpressions.Regex namepattern = new global::System.Text.RegularExpressions.Regex(deviceName.Replace("*", ".*"));
				foreach (IDevice device in Globals.Devices)
				{
					T ret = device.Facets.Find<T>();
					if (ret != null && namepattern.IsMatch(device.Name.Value))
						return ret;
				}
			}

			throw new Exception(string.Format(Library.LocalizedString("Device not available : {0}"), deviceName));
		}

		private void SetDevice(IDeviceFacet facet, IDevice device)
		{
			global::System.Reflection.PropertyInfo prop = facet.GetType().GetProperty("Device");
			if (prop != null)
				prop.SetValue(facet, device, null);
		}

		/// <summary>
		/// Resolves a relative path against the executable's folder, then loads the file as a .NET
		/// assembly or as a native library. A missing file shows a message box, an exception goes
		/// to the exception handler, and both return false instead of throwing.
		/// </summary>
		internal static bool LoadLibrary(string fileName)
		{
			if (!Path.IsPathRooted(fileName))
				fileName = new FileInfo(Path.GetDirectoryName(global::System.Windows.Forms.Application.ExecutablePath) + "\\" + fileName).FullName;

			try
			{
				if (!File.Exists(fileName))
				{
					global::System.Windows.Forms.MessageBox.Show(String.Format(Library.LocalizedString("File not found '{0}'"), fileName), Jaltevio.System.Helper.AssemblyProduct, global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Error);
					return false;
				}

				if (Jaltevio.System.Helper.IsDotNetAssembly(fileName))
				{
					// When an application object exists, its own loader decides the result;
					// otherwise the assembly is loaded directly and true is returned.
					if (Library.Application != null)
						return Library.Application.LoadLibrary(fileName);
					else
						global::System.Reflection.Assembly.LoadFrom(fileName);
				}
				else
					Library.LoadLibrary(fileName);
			}
			catch (Exception exception)
			{
				Library.ExceptionHandler.HandleException(exception);
				return false;
			}

			return true;
		}
	}
}
