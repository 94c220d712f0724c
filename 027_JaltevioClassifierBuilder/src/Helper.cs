/*
 * Static helpers for the classifier builder share one Random and a name exclusion list built in
 * the static constructor. GetColor draws strongly saturated known colors, and setting RandomSeed
 * makes that sequence repeatable. GetAvailableAttributes filters an object set's attributes down
 * to int and float inputs, wrapping sub-attributes in container attributes, while ValueCount and
 * Values turn matching values into doubles. The rest covers sorting, a per-class score, help
 * registration and starting tree node label edits through a Win32 message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.ObjectSets;
using Jaltevio.Classification;
using Jaltevio.Classification.RandomForest;
using Jaltevio.IO;
using Jaltevio.System.Drawing;
using Jaltevio.ObjectSets.Classification;
using C1.Win.C1Chart;
using Attribute = Jaltevio.ObjectSets.Classification.Attribute;

namespace Jaltevio.ClassifierBuilder
{
	class Helper
	{
		#region Random color

		// Default random instance.
		static Random m_random = new Random();

		/// <summary>
		/// Retries until a color passes the test. Next(Length - 1) never picks the last KnownColor.
		/// </summary>
		internal static Color GetColor()
		{
			KnownColor[] colorValues = (KnownColor[])Enum.GetValues(typeof(KnownColor));
			while (true)
			{
				Color color = Color.FromKnownColor(colorValues[m_random.Next(colorValues.Length - 1)]);
				int brightness = (color.R + color.G + color.B) / 3;
				int minColor = global::System.Math.Min(global::System.Math.Min(color.R, color.G), color.B);
				// Saturation is one minus min over mean: pure red (255,0,0) has mean 85 and min 0,
				// so 1.0 passes, and gray (128,128,128) gives 0 and fails. Black gives 0/0 = NaN,
				// which also fails the comparison.
				double saturation = 1.0 - (double)minColor / (double)brightness;
				if (saturation > 0.85)
					return color; 
			}
		}
		#endregion

		/// <summary>
		/// Replaces the shared Random, so later GetColor calls follow a fixed sequence for a given
		/// seed.
		/// </summary>
		internal static int RandomSeed
		{
			set
			{
				// Set seed for random color.
				m_random = new Random(value);
			}
		}

		#region Attributes

		/// <summary>
		/// An attribute whose extended property under this name equals true is left out of the
		/// available attributes.
		/// </summary>
		static LIString m_excludeAttributePropertyName = new LIString("CB.ExcludeAttribute");

		static List<string> m_excludedAttributesNames = new List<string>();

		internal static LIString m_classAttributeName = new LIString("CLASS");

		internal static LIString m_classIndexAttributeName = new LIString("CLASS_INDEX");
		internal static LIString m_classNameAttributeName = new LIString("CLASS_NAME");
		internal static LIString m_classScoreAttributeName = new LIString("CLASS_SCORE");
		internal static LIString m_classAutoAttributeName = new LIString("CLASS_AUTO");

		// Create list of atribute names to exclude.
		static Helper()
		{
			m_excludedAttributesNames.Add("Key");
			m_excludedAttributesNames.Add("MBR.Polygon");
			m_excludedAttributesNames.Add(m_classAttributeName.Value);
			m_excludedAttributesNames.Add(m_classIndexAttributeName.Value);
			m_excludedAttributesNames.Add(m_classAutoAttributeName.Value);
			m_excludedAttributesNames.Add(m_classScoreAttributeName.Value);
		}

		internal static bool IsScalarAttribute(IAttribute attribute)
		{
			if (attribute.DataType == typeof(int)) return true;
			else if (attribute.DataType == typeof(float)) return true;
			else return false;
		}

		internal static AttributeCollection GetAvailableAttributes(IObjectSet os, out bool hasSpatialAttributes)
		{
			// Create list.
			AttributeCollection availableAttributes = new AttributeCollection();
			hasSpatialAttributes = false;
			foreach (IAttribute attribute in os.Attributes.Values)
			{
				// Check whether attribute can be used for automatic classification
				if (m_excludedAttributesNames.Contains(attribute.Name.Value)) continue;
				// Uses true.Equals, so a missing or non-boolean property value does not exclude
				// the attribute.
				if (true.Equals(ExtendedPropertiesHelper.Value[attribute, m_excludeAttributePropertyName])) continue;
				// Add attribute to list.
				hasSpatialAttributes |= attribute is ISpatialAttribute;
				if (attribute.SubAttributes != null)
				{
					if (attribute is ISpatialAttribute && Application.m_hidePositionalAttributes) continue;
					// Create fictive attribute, which subattributes are the attributes that will be included
					// in the classification. This is useful for arrays as attributes.
					Attribute containerAttribute = new Attribute(attribute.Name);
					foreach (IAttribute subAttribute in attribute.SubAttributes.Values)
					{
						// Only Int32 & Single values can be used
						string subAttributeName = subAttribute.Name.Value;
						// Skips sub-attributes whose names end in ".Length" after at least one
						// other character, such as "Data.Length".
						bool bArray = subAttributeName.Length > 7 && subAttributeName.Substring(subAttributeName.Length - 7, 7) == ".Length";
						if (IsScalarAttribute(subAttribute) && !bArray)
						{
							containerAttribute.SubAttributes.Add(new Attribute(subAttribute.Name, containerAttribute));
						}
					}
					// A container with no qualifying sub-attributes is dropped.
					if (containerAttribute.SubAttributes.Count > 0)
						availableAttributes.Add(containerAttribute);
				}
				else if (IsScalarAttribute(attribute))
					availableAttributes.Add(new Attribute(attribute.Name));
			}
			return availableAttributes;
		}

		/// <summary>
		/// Same filtering as above, with the spatial flag discarded.
		/// </summary>
		internal static AttributeCollection GetAvailableAttributes(IObjectSet os)
		{
			bool b;
			return GetAvailableAttributes(os, out b);
		}

		#endregion

		#region Values

		/// <summary>
		/// Retrieves value count, or -1, is value can not be used as input for classificator
		/// </summary>
		internal static int ValueCount(object value)
		{
			// Matches exact runtime types only, so a boxed double returns -1. A null value throws
			// on GetType.
			if (value.GetType() == typeof(int)) return 1;
			else if (value.GetType() == typeof(float)) return 1;
			else if (value.GetType() == typeof(int[])) return ((int[])value).Length;
			else if (value.GetType() == typeof(float[])) return ((float[])value).Length;
			else return -1;			
		}

		/// <summary>
		/// For example, int[] {3, 5} becomes {3.0, 5.0}. Unsupported types give an empty array,
		/// matching the -1 from ValueCount.
		/// </summary>
		internal static double[] Values(object value)
		{
			if (value.GetType() == typeof(int)) return new double[] { (int)value };
			else if (value.GetType() == typeof(float)) return new double[] { (float)value };
			else if (value.GetType() == typeof(int[]))
			{
				int[] array = (int[])value;
				double[] values = new double[array.Length];
				for (int i = 0; i < array.Length; i++) values[i] = array[i];
				return values;
			}
			else if (value.GetType() == typeof(float[]))
			{
				float[] array = (float[])value;
				double[] values = new double[array.Length];
				for (int i = 0; i < array.Length; i++) values[i] = array[i];
				return values;
			}
			else return new double[0];
		}

		#endregion

		#region Stuff

		/// <summary>
		/// Sorts a copy using LIString's own ordering and leaves the collection unchanged.
		/// </summary>
		internal static LIString[] Sort(ILIStringCollection liStrings)
		{
			LIString[] array = new LIString[liStrings.Count];
			liStrings.CopyTo(array, 0);
			Array.Sort(array);
			return array;
		}

		/// <summary>
		/// probabilitiesPerClass serves only as a null check that yields -1. Otherwise the score is
		/// the smallest entry in row cl other than its diagonal: for cl = 1 and row {0.7, 0.9,
		/// 0.4}, the result is 0.4. A row holding only the diagonal yields double.MaxValue.
		/// </summary>
		internal static double GetScore(int cl, double[] probabilitiesPerClass, double[][] probabilitiesArray)
		{
			if (probabilitiesPerClass == null) return -1;

			double score = double.MaxValue;
			for (int j = 0; j < probabilitiesArray[cl].Length; j++)
			{
				if (j == cl)
					continue;
				score = global::System.Math.Min(score, probabilitiesArray[cl][j]);
			}
			return score;
		}

		#region RTF list

		/// <summary>
		/// Each element is followed by a space, so the result has a trailing space. An empty array
		/// gives an empty string.
		/// </summary>
		internal static string ToString<T>(T[] array)
		{
			string str = "";
			foreach (T obj in array)
			{
				str += obj.ToString() + " ";
			}
			return str;
		}

		#endregion


		#endregion

		/// <summary>
		/// The topic is localized before it becomes the help keyword, and the help opens at that
		/// topic.
		/// </summary>
		internal static void SetHelp(Control control, string topic)
		{
			Application.HelpProvider.SetHelpKeyword(control, Library.LocalizedString(topic));
			Application.HelpProvider.SetHelpNavigator(control, HelpNavigator.Topic);
			Application.HelpProvider.SetShowHelp(control, true);
		}

		#region Treeview

		internal const uint TV_FIRST = 0x1100;
		internal const uint TVM_EDITLABELA = (TV_FIRST + 14);
		internal const uint TVM_EDITLABELW = (TV_FIRST + 65);
		// Start label editing of node
		[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
		private static extern IntPtr SendMessage(global::System.Runtime.InteropServices.HandleRef hWnd, uint Msg, IntPtr wParam, global::System.Runtime.InteropServices.HandleRef lParam);
		/// <summary>
		/// Sends the ANSI label-edit message with the node's handle as lParam. HandleRef keeps the
		/// tree view and node alive during the call, and reading Handle creates the handles if they
		/// do not exist yet.
		/// </summary>
		internal static void StartLabelEdit(TreeView treeView, TreeNode node)
		{
			IntPtr editControl = SendMessage(new global::System.Runtime.InteropServices.HandleRef(treeView, treeView.Handle), TVM_EDITLABELA, IntPtr.Zero, new global::System.Runtime.InteropServices.HandleRef(node, node.Handle));
		}
		#endregion
	}
}
