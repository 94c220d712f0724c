/*
 * Groups script-callable functions for object sets under named categories, and most of the classes
 * here are empty holders that carry only a group and a functions-class attribute.
 * TreeSkeletonOptions bundles a neighbourhood graph, filter size and tip aspect, and a
 * registration class hands two function pointers to Converter so the type can pass between its
 * native and .NET names. The IO class writes each object's attribute values to a delimited text
 * file, one row per object key. It also turns a spatial attribute into an isosurface polyhedron
 * and writes it as STL.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Resources;
using System.Security;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Versioning;

namespace Jaltevio.ObjectSets.Bitmaps.Logic
{
	[Jaltevio.System.Functions.Group("ObjectSets.Bitmaps.Logic")]
	[Jaltevio.Scripting.BasicScript.FunctionsClass("Aph4Obj")]
	public class Functions
	{
	}
}
namespace Jaltevio.ObjectSets.Bitmaps.Morphology
{
	[Jaltevio.Scripting.BasicScript.FunctionsClass("Aph4Obj")]
	[Jaltevio.System.Functions.Group("ObjectSets.Bitmaps.Morphology")]
	public class Functions
	{
	}
}
namespace Jaltevio.ObjectSets.Bitmaps.Generation
{
	[Jaltevio.System.Functions.Group("ObjectSets.Bitmaps.Generation")]
	[Jaltevio.Scripting.BasicScript.FunctionsClass("Aph4Obj")]
	public partial class Functions
	{
	}
}

namespace Jaltevio.ObjectSets.Utility
{
	[Jaltevio.System.Functions.Group("ObjectSets.Utility")]
	[Jaltevio.Scripting.BasicScript.FunctionsClass("Aph4Obj")]
	public partial class Functions
	{
	}
}
namespace Jaltevio.ObjectSets.Polygons.Generation
{
	[Jaltevio.System.Functions.Group("ObjectSets.Polygons.Generation")]
	[Jaltevio.Scripting.BasicScript.FunctionsClass("Aph4Obj")]
	public class Functions
	{
	}
}
namespace Jaltevio.ObjectSets.Skeletons
{
	[Jaltevio.Scripting.BasicScript.FunctionsClass("Aph4Obj")]
	[Jaltevio.System.Functions.Group("ObjectSets.Skeletons")]
	public class Functions
	{
	}
	/// <summary>
	/// Plain holder for three skeleton settings, all set by the constructor and freely changeable
	/// through the properties.
	/// </summary>
	public class TreeSkeletonOptions
	{
		private Jaltevio.Geometry.PredefinedNgbGraphEnum m_graph;

		private double m_filterSize;

		private Skeletons.TipAspectEnum m_tipAspect;

		public Jaltevio.Geometry.PredefinedNgbGraphEnum Graph
		{
			get
			{
				return m_graph;
			}
			set
			{
				m_graph = value;
			}
		}

		public double FilterSize
		{
			get
			{
				return m_filterSize;
			}
			set
			{
				m_filterSize = value;
			}
		}

		public Skeletons.TipAspectEnum TipAspect
		{
			get
			{
				return m_tipAspect;
			}
			set
			{
				m_tipAspect = value;
			}
		}

		public TreeSkeletonOptions(Jaltevio.Geometry.PredefinedNgbGraphEnum graph, double filterSize, Skeletons.TipAspectEnum tipAspect)
		{
			m_graph = graph;
			m_filterSize = filterSize;
			m_tipAspect = tipAspect;
		}

		public override string ToString()
		{
			// Values are joined with comma and space in Graph, FilterSize, TipAspect order, so a
			// filter size of 2.5 prints as its middle item.
			string result = string.Format("{0}, {1}, {2}", Graph, FilterSize, TipAspect);
			// KeepAlive keeps this instance reachable until the string has been built.
			GC.KeepAlive(this);
			return result;
		}
	}
}

namespace Jaltevio.Interop
{
	internal class TreeSkeletonOptionsRegistration : IConversionRegistration
	{
		/// <summary>
		/// Takes the addresses of two static methods as unmanaged function pointers and wraps them
		/// as IntPtr. Converter.Register receives toIOS before fromIOS, the reverse of the order
		/// they are built in.
		/// </summary>
		public static unsafe void Register()
		{
			IntPtr fromIOS = new IntPtr((void*)(delegate*<Jaltevio_.System.Any*, object, Jaltevio_.System.Any*>)(&global::Module1.rvk));
			IntPtr toIOS = new IntPtr((void*)(delegate*<Jaltevio_.System.Any*, object>)(&global::Module1.rvj));
			Converter.Register("Jaltevio::ObjectSets::Skeletons::TreeSkeletonOptions", "Jaltevio.ObjectSets.Skeletons.TreeSkeletonOptions", toIOS, fromIOS);
		}
	}
}
namespace Jaltevio.ObjectSets.Arithmetic
{
	[Jaltevio.Scripting.BasicScript.FunctionsClass("Aph4Obj")]
	[Jaltevio.System.Functions.Group("ObjectSets.Arithmetic")]
	public class Functions
	{
	}
}
namespace Jaltevio.ObjectSets.Circles.Generation
{
	[Jaltevio.Scripting.BasicScript.FunctionsClass("Aph4Obj")]
	[Jaltevio.System.Functions.Group("ObjectSets.Circles.Generation")]
	public class Functions
	{
	}
}
namespace Jaltevio.ObjectSets.IO
{
	[Jaltevio.Scripting.BasicScript.FunctionsClass("Aph4Obj")]
	[Jaltevio.System.Functions.Group("ObjectSets.IO")]
	public class Functions
	{
		/// <summary>
		/// DefaultValue entries are keyed by parameter position: writeHeader defaults to true and
		/// delimiter to a tab, while FileName marks parameter 1 as an output .txt path.
		/// </summary>
		[Jaltevio.System.Functions.Name32("Object Utilities.Object I/O.ObjExport")]
		[Jaltevio.System.Functions.DefaultValue(3, "\t")]
		[Jaltevio.System.Functions.DefaultValue(2, true)]
		[Description("Export an ObjectSet to a text file")]
		[Jaltevio.System.FileName(1, IsOutput = true, Filter = "Text Files|*.txt")]
		public static void Export(IObjectSet inOS, string fileName, bool writeHeader, string delimiter)
		{
			bool expected = true;
			IAttributeDictionary attributeDictionary = null;
			Jaltevio.System.LIString[] array = null;
			Key[] objectKeys = null;
			StreamWriter streamWriter = null;
			object attributeValue = null;
			attributeDictionary = inOS.Attributes;
			array = attributeDictionary.Keys;
			objectKeys = inOS.Objects.Keys;
			// Sorting the attribute keys once gives the header and every data row the same column
			// order.
			Array.Sort(array);
			// CreateText replaces any existing file at this path.
			streamWriter = File.CreateText(fileName);
			try
			{
				// Comparing with expected is the same as testing writeHeader directly.
				if (writeHeader == expected)
				{
					streamWriter.Write("Key");
					for (int i = 0; i < array.Length; i++)
					{
						// The attribute named "Key" is skipped because the first column already
						// holds the object key. The test uses Value while the header text uses
						// LocalizedString. For keys Area, Key, Perimeter and a tab delimiter, the
						// header is "Key\tArea\tPerimeter".
						if (array[i].Value != "Key")
						{
							streamWriter.Write(delimiter + array[i].LocalizedString);
						}
					}
					streamWriter.WriteLine("");
				}
				for (int j = 0; j < objectKeys.Length; j++)
				{
					Key key = objectKeys[j];
					streamWriter.Write(key.ToString());
					for (int k = 0; k < array.Length; k++)
					{
						if (!(array[k].Value == "Key"))
						{
							// Each cell is looked up first by attribute, then by object key.
							attributeValue = attributeDictionary[array[k]][key];
							string value;
							if (attributeValue != null)
							{
								value = delimiter + Jaltevio.System.StringConversionHelper.ToString(attributeValue);
							}
							else
							{
								// A missing value still writes the delimiter plus one space, so
								// every row keeps the header's column count.
								value = delimiter + " ";
							}
							streamWriter.Write(value);
						}
					}
					streamWriter.WriteLine("");
				}
				streamWriter.Close();
			}
			finally
			{
				// The finally block releases the writer even if a write throws partway, which
				// leaves a partial file behind.
				IDisposable disposable = streamWriter;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		/// <summary>
		/// Defaults put targetReduction (parameter 2) at 0 and featureAngle (parameter 3) at 15.
		/// Parameter 0 must be a spatial attribute, and parameter 1 is an output .stl path.
		/// </summary>
		[Jaltevio.System.FileName(1, IsOutput = true, Filter = "STL Files|*.stl")]
		[Jaltevio.System.Functions.DefaultValue(3, 15)]
		[AttributeAttribute(0, Spatial = true)]
		[Description("Export a spatial attribute to an STL file")]
		[Jaltevio.System.Functions.DefaultValue(2, 0)]
		public static void ExportToSTL(IAttribute inAt, string filePath, [Optional][DefaultParameterValue(0.0)] double targetReduction, [Optional][DefaultParameterValue(15.0)] double featureAngle)
		{
			Jaltevio.Geometry.ThreeD.IPolyhedronF iPolyhedronF = null;
			Jaltevio.Images.ThreeD.IsoSurfaceViewer isoSurfaceViewer = null;
			Jaltevio.Images.ThreeD.MeshDecimatorPro meshDecimatorPro = null;
			isoSurfaceViewer = new Jaltevio.Images.ThreeD.IsoSurfaceViewer(inAt);
			// The decimator takes the reduction target, and the feature angle is set on it before
			// it is attached to the viewer.
			meshDecimatorPro = new Jaltevio.Images.ThreeD.MeshDecimatorPro(targetReduction);
			meshDecimatorPro.FeatureAngle = featureAngle;
			isoSurfaceViewer.MeshDecimator = meshDecimatorPro;
			// The decimator is attached before Polyhedron is read.
			iPolyhedronF = isoSurfaceViewer.Polyhedron;
			// A null polyhedron raises a localized exception, and nothing is written.
			if (iPolyhedronF == null)
			{
				throw new global::System.Exception(Library.LocalizedString("Failed to convert IsoSurfaceViewer data to a polyhedron"));
			}
			Jaltevio.IO.Globals.Writers.Write(filePath, iPolyhedronF, Jaltevio.IO.ConversionOptionsEnum.FileOnly);
		}
	}
}

namespace Jaltevio.ObjectSets.Matching
{
	[Jaltevio.System.Functions.Group("ObjectSets.Matching")]
	[Jaltevio.Scripting.BasicScript.FunctionsClass("Aph4Obj")]
	public class Functions
	{
	}
}
namespace Jaltevio.ObjectSets.Points.Generation
{
	[Jaltevio.Scripting.BasicScript.FunctionsClass("Aph4Obj")]
	[Jaltevio.System.Functions.Group("ObjectSets.Points.Generation")]
	public class Functions
	{
	}
}
namespace Jaltevio.ObjectSets.Rectangles.Generation
{
	[Jaltevio.System.Functions.Group("ObjectSets.Rectangles.Generation")]
	[Jaltevio.Scripting.BasicScript.FunctionsClass("Aph4Obj")]
	public class Functions
	{
	}
}
