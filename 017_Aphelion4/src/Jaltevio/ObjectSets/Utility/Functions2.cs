/*
 * Copies one element of each object's float or key vector, or the vector's length, into a float
 * attribute of the same object set. The target attribute is named after the source plus the index,
 * or plus Count. An existing attribute with that name is reused and overwritten. One created by
 * this call is removed again if any object fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Jaltevio.System;
using Jaltevio.System.Functions;
using Jaltevio.Scripting;
using Jaltevio.Scripting.BasicScript;
using Jaltevio.ObjectSets;
using Jaltevio.Drawing;

namespace Jaltevio.ObjectSets.Utility
{
	[Jaltevio.System.Functions.Group("ObjectSets.Utility")]
	[FunctionsClass("Aph4Obj")]
	public class Functions2
	{
		/// <summary>
		/// Index -1 selects the vector length, and the Number attribute makes -1 the lowest value
		/// allowed.
		/// </summary>
		[Number(1, Minimum = -1d)]
		[Description("Extract a scalar attribute from a vector attribute")]
		public static void SplitVectorAttribute(IAttribute inAttribute, int index)
		{
			if (!(inAttribute is IFloatVectorAttribute) && !(inAttribute is IKeyVectorAttribute))
			{
				throw new global::System.Exception(Library.LocalizedString("Vector attribute expected"));
			}

			// For an attribute named Size, index 2 targets "Size.2" and index -1 targets
			// "Size.Count".
			LIString name = new LIString(string.Format("{0}.{1}", inAttribute.Name.LocalizedString, index == -1 ? "Count" : index.ToString()), false);
			bool createAttribute = !inAttribute.ObjectSet.Attributes.ContainsKey(name);
			if (createAttribute)
			{
				inAttribute.ObjectSet.Attributes.Add(typeof(float), name);
			}
			IAttribute outAttribute = inAttribute.ObjectSet.Attributes[name];

			try 
			{
				if (inAttribute is IFloatVectorAttribute)
				{
					IFloatVectorAttribute a = inAttribute as IFloatVectorAttribute;
					float[] vect = null;
					foreach (Key key in inAttribute.ObjectSet.Objects.Keys)
					{
						a.GetValue(key, out vect);
						// An index past the end of a vector throws, which lands in the catch
						// below.
						outAttribute[key] = index == -1 ? vect.Length : vect[index];
					}
				}
				else
				{
					IKeyVectorAttribute a = inAttribute as IKeyVectorAttribute;
					Key[] vect = null;
					foreach (Key key in inAttribute.ObjectSet.Objects.Keys)
					{
						a.GetValue(key, out vect);
						// Key elements are stored as their Value converted to float.
						outAttribute[key] = index == -1 ? (float)vect.Length : (float)vect[index].Value;
					}
				}
			}
			catch (global::System.Exception e)
			{
				// Only an attribute created by this call is removed. A prior attribute with the
				// same name stays, along with any values already written to it.
				if (createAttribute)
				{
					inAttribute.ObjectSet.Attributes.Remove(name);
				}
				throw e;
			}
		}
	}
}
