/*
 * Collects the attributes an object set offers for classification and converts attribute values
 * for scoring. GetAvailableAttributes skips a fixed set of names and any attribute whose extended
 * property marks it excluded. It keeps int and float attributes, and wraps the scalar
 * sub-attributes of a composite attribute in a new parent. Values turns scalars or arrays into
 * double arrays, and GetScore reads one class's score from a pairwise probability table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jaltevio.System;
using Jaltevio.ObjectSets;

namespace Jaltevio.ObjectSets.Classification
{
	internal class Helper
	{
		private static LIString m_excludeAttributePropertyName = new LIString("CB.ExcludeAttribute");
		internal static LIString m_classIndexAttributeName = new LIString("CLASS_INDEX");
		internal static LIString m_scoreAttributeName = new LIString("CLASS_SCORE");

		internal static string NotClassified
		{
			get
			{
				return Jaltevio.Library.LocalizedString("CB.Not classified");
			}
		}

		private static List<string> m_excludedAttributesNames;

		static Helper ()
		{
			// Key and the class index and score attribute names are excluded, so values stored
			// under those names are never offered as classification inputs.
			m_excludedAttributesNames = new List<string>();
			m_excludedAttributesNames.Add("Key");
			m_excludedAttributesNames.Add(m_classIndexAttributeName.Value);
			m_excludedAttributesNames.Add(m_scoreAttributeName.Value);
		}

		internal static bool IsScalarAttribute(IAttribute attribute)
		{
			if (attribute.DataType == typeof(int)) return true;
			if (attribute.DataType == typeof(float)) return true;
			return false;
		}

		internal static AttributeCollection GetAvailableAttributes(IObjectSet os, out bool hasSpatialAttributes)
		{
			AttributeCollection retVal = new AttributeCollection();
			hasSpatialAttributes = false;
			foreach (IAttribute iClassificationAttribute in os.Attributes.Values)
			{
				if (m_excludedAttributesNames.Contains(iClassificationAttribute.Name.Value)) continue;
				// The attribute is skipped only when the property value is boolean true; a missing
				// or non-boolean value keeps it.
				if (true.Equals(ExtendedPropertiesHelper.Value[iClassificationAttribute, m_excludeAttributePropertyName])) continue;

				hasSpatialAttributes |= (iClassificationAttribute is ISpatialAttribute);
				if (iClassificationAttribute.SubAttributes != null)
				{
					Attribute classificationAttribute = new Attribute(iClassificationAttribute.Name);
					foreach (IAttribute iSubAttribute in iClassificationAttribute.SubAttributes.Values)
					{
						string value = iSubAttribute.Name.Value;
						// Sub-attributes whose name ends in ".Length" are dropped, so
						// "Edge.Length" is left out; the name must be longer than the
						// seven-character suffix to match.
						bool isLength = value.Length > 7 && value.Substring(value.Length - 7, 7) == ".Length";
						if (IsScalarAttribute(iSubAttribute) && !isLength)
							classificationAttribute.SubAttributes.Add(new Attribute(iSubAttribute.Name, classificationAttribute));
					}
					// A composite attribute is listed only if at least one scalar sub-attribute
					// survived the filter.
					if (classificationAttribute.SubAttributes.Count > 0)
						retVal.Add(classificationAttribute);
				}
				else if (IsScalarAttribute(iClassificationAttribute))
					retVal.Add(new Attribute(iClassificationAttribute.Name));
			}
			return retVal;
		}

		internal static AttributeCollection GetAvailableAttributes(IObjectSet os)
		{
			bool hasSpatialAttributes;
			return GetAvailableAttributes(os, out hasSpatialAttributes);
		}

		internal static double GetScore(int cl, double[] probabilitiesPerClass, double[][] probabilitiesArray)
		{
			if (probabilitiesPerClass == null) return -1;
			double score = double.MaxValue;
			// The score is the smallest entry in row cl, ignoring column cl; for row [0.9, 0.2,
			// 0.5] and cl 0 it is 0.2. With a one-column row the result stays double.MaxValue.
			for (int i = 0; i < probabilitiesArray[cl].Length; ++i)
			{
				if (i != cl)
					score = global::System.Math.Min(score, probabilitiesArray[cl][i]);
			}
			return score;
		}

		internal static double[] Values(object value)
		{
			if (value.GetType() == typeof(int))
				return new double[] { (int)value };
			else if (value.GetType() == typeof(float))
				return new double[] { (float)value };
			else if (value.GetType() == typeof(int[]))
			{
				int[] arr = (int[])value;
				double[] retVal = new double[arr.Length];
				for (int i = 0; i < arr.Length; ++i)
					retVal[i] = arr[i];
				return retVal;
			}
			else if (value.GetType() == typeof(float[]))
			{
				float[] arr = (float[])value;
				double[] retVal = new double[arr.Length];
				for (int i = 0; i < arr.Length; ++i)
					retVal[i] = arr[i];
				return retVal;
			}

			// Any other runtime type yields an empty array rather than an exception.
			return new double[0];
		}
	}
}
