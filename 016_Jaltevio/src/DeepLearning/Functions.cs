/*
 * Runs a network on one image and writes its results as rows of an object set. Process calls
 * net.Process and then walks the outputs in order. A classes output yields at most one row holding
 * its first class and score, a boxes output yields one row per box, and any other kind of output
 * is skipped. Each column name is the output's Name plus a suffix, and GetAttribute reuses a
 * column that already exists or adds one of the requested type. Every row also gets the image's
 * name and full file path when those are not blank.
 */
#pragma warning disable 1591

using Jaltevio.System.Collections.Generic;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Jaltevio.DeepLearning
{
	[global::Jaltevio.Scripting.BasicScript.FunctionsClass("Aph4DL")]
	[global::Jaltevio.System.Functions.Group("DeepLearning")]
	public  class Functions
	{
		
		/// <summary>
		/// minimumScores is read by output index and must not be null. append keeps the existing
		/// rows. addClassesByScore adds the ranked name-or-index and scores columns.
		/// addEmptyResults writes a row carrying only the image name and path when an output
		/// returns an empty array.
		/// </summary>
		[global::Jaltevio.System.Functions.DefaultValue(3, (object)0.5)]
		[global::Jaltevio.System.Functions.DefaultValue(4, (object)false)]
		public static void Process(global::Jaltevio.Images.IImage inIm, global::Jaltevio.DeepLearning.INet net, global::Jaltevio.ObjectSets.IObjectSet outOS, double[] minimumScores, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.DefaultParameterValue(false), global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool append, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.DefaultParameterValue(false), global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool addClassesByScore, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.DefaultParameterValue(false), global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool addEmptyResults)
		{
			global::Jaltevio.DeepLearning.INetOutput[] outputs = null;
			// outputs starts as null and is filled by the net. The loop below reads
			// outputs.Length, so the net must set it.
			net.Process(inIm, ref outputs);
			// The image name comes from its Property.Object.Name extended property, read through
			// ExtendedPropertiesHelper.Name. It is null when that property is absent.
			global::Jaltevio.System.LIString name = global::Jaltevio.System.ExtendedPropertiesHelper.Name[inIm];
			string imageName;
			if (name != null)
			{
				imageName = name.LocalizedString;
			}
			else
			{
				imageName = null;
			}
			// The cast to ISaveable throws if the image does not implement that interface. A
			// non-blank file name is expanded to an absolute path, so a relative name becomes
			// rooted at the current directory.
			string filePath = ((global::Jaltevio.IO.ISaveable)inIm).FileName;
			if (!string.IsNullOrWhiteSpace(filePath))
			{
				filePath = new FileInfo(filePath).FullName;
			}
			global::Jaltevio.ObjectSets.IAttribute imageNameAttribute;
			// A column is only looked up or added when there is a value to store, so an image
			// without a name or path adds no empty ImageName or FilePath column.
			if (string.IsNullOrWhiteSpace(imageName))
			{
				imageNameAttribute = null;
			}
			else
			{
				imageNameAttribute = Functions.GetAttribute(outOS, "ImageName", typeof(string));
			}
			global::Jaltevio.ObjectSets.IAttribute filePathAttribute;
			if (string.IsNullOrWhiteSpace(filePath))
			{
				filePathAttribute = null;
			}
			else
			{
				filePathAttribute = Functions.GetAttribute(outOS, "FilePath", typeof(string));
			}
			// Clearing happens once, after these columns exist and before any output is read, so
			// all outputs of this call fill the same emptied set. Only objects are removed; the
			// attributes stay.
			if (!append)
			{
				outOS.Objects.Clear();
			}
			for (int i = 0; i < outputs.Length; i++)
			{
				global::Jaltevio.DeepLearning.INetOutput output = outputs[i];
				double minimumScore;
				// An output without a matching threshold gets 0.0. For example, with minimumScores
				// {0.5} and three outputs, the thresholds are 0.5, 0.0 and 0.0.
				if (i < minimumScores.Length)
				{
					minimumScore = minimumScores[i];
				}
				else
				{
					minimumScore = 0.0;
				}
				if (output is global::Jaltevio.DeepLearning.IClassesOutput)
				{
					Pair<string, double>[] classes = null;
					Pair<int, double>[] classIndices = null;
					global::Jaltevio.DeepLearning.IClassesOutput classesOutput = (global::Jaltevio.DeepLearning.IClassesOutput)output;
					// The name overload is called first, and its first entry decides whether this
					// output is recorded by name or by index.
					classesOutput.GetClasses(ref classes, minimumScore, true);
					global::Jaltevio.ObjectSets.IAttribute classNameAttribute = null;
					global::Jaltevio.ObjectSets.IAttribute classIndexAttribute = null;
					global::Jaltevio.ObjectSets.IAttribute classNamesByScoreAttribute = null;
					global::Jaltevio.ObjectSets.IAttribute classIndicesByScoreAttribute = null;
					global::Jaltevio.ObjectSets.IAttribute classesScoresAttribute = null;
					if (classes.Length > 0)
					{
						// A blank first name switches to the index overload. The columns then
						// become Name_ClassIndex (int) and, with ranking, Name_ClassIndicesByScore
						// (int[]). For an output named cls, the index column is cls_ClassIndex.
						if (string.IsNullOrWhiteSpace(classes[0].First))
						{
							classesOutput.GetClasses(ref classIndices, minimumScore, true);
							classIndexAttribute = Functions.GetAttribute(outOS, string.Format("{0}_ClassIndex", output.Name), typeof(int));
							if (addClassesByScore)
							{
								classIndicesByScoreAttribute = Functions.GetAttribute(outOS, string.Format("{0}_ClassIndicesByScore", output.Name), typeof(int[]));
							}
						}
						else
						{
							classNameAttribute = Functions.GetAttribute(outOS, string.Format("{0}_ClassName", output.Name), typeof(string));
							if (addClassesByScore)
							{
								// The ranked names column is typed string, not string[], because
								// the names are joined into one string further down.
								classNamesByScoreAttribute = Functions.GetAttribute(outOS, string.Format("{0}_ClassNamesByScore", output.Name), typeof(string));
							}
						}
						if (addClassesByScore)
						{
							// The scores come from the name overload's classes array, even when
							// the row stores indices.
							classesScoresAttribute = Functions.GetAttribute(outOS, string.Format("{0}_ClassesScores", output.Name), typeof(float[]));
						}
						global::Jaltevio.ObjectSets.IAttribute scoreAttribute = Functions.GetAttribute(outOS, string.Format("{0}_Score", output.Name), typeof(float));
						// One row is added for each classes output that returned at least one
						// entry. Its Score is the first entry's value cast from double to float.
						global::Jaltevio.ObjectSets.Key key = outOS.Objects.Add();
						if (imageNameAttribute != null)
						{
							imageNameAttribute[key] = imageName;
						}
						if (filePathAttribute != null)
						{
							filePathAttribute[key] = filePath;
						}
						scoreAttribute[key] = (float)classes[0].Second;
						if (classNameAttribute != null)
						{
							classNameAttribute[key] = classes[0].First;
							if (addClassesByScore)
							{
								global::System.Collections.Generic.List<string> names = new global::System.Collections.Generic.List<string>();
								foreach (Pair<string, double> pair in classes)
								{
									names.Add(pair.First);
								}
								// Names are joined in array order with the application's list
								// separator. For example, cat, dog and fox with a comma separator
								// become cat,dog,fox.
								classNamesByScoreAttribute[key] = string.Join(global::Jaltevio.Library.Application.ListSeparator, names);
							}
						}
						if (classIndexAttribute != null)
						{
							// The index at position 0 of the index array is stored, while the
							// score written above came from position 0 of the name array.
							classIndexAttribute[key] = classIndices[0].First;
							if (addClassesByScore)
							{
								global::System.Collections.Generic.List<int> indices = new global::System.Collections.Generic.List<int>();
								foreach (Pair<int, double> pair in classIndices)
								{
									indices.Add(pair.First);
								}
								classIndicesByScoreAttribute[key] = indices.ToArray();
							}
						}
						if (addClassesByScore)
						{
							global::System.Collections.Generic.List<float> scores = new global::System.Collections.Generic.List<float>();
							foreach (Pair<string, double> pair in classes)
							{
								scores.Add((float)pair.Second);
							}
							classesScoresAttribute[key] = scores.ToArray();
						}
					}
					else if (addEmptyResults)
					{
						// With addEmptyResults, an output that returned no classes still leaves a
						// row, so the image is listed. Only ImageName and FilePath are set on that
						// row.
						global::Jaltevio.ObjectSets.Key emptyKey = outOS.Objects.Add();
						if (imageNameAttribute != null)
						{
							imageNameAttribute[emptyKey] = imageName;
						}
						if (filePathAttribute != null)
						{
							filePathAttribute[emptyKey] = filePath;
						}
					}
				}
				else if (output is global::Jaltevio.DeepLearning.IBoxesOutput)
				{
					global::System.Tuple<RectangleF, string, double>[] boxes = null;
					global::System.Tuple<RectangleF, int, double>[] indexedBoxes = null;
					global::Jaltevio.DeepLearning.IBoxesOutput boxesOutput = (global::Jaltevio.DeepLearning.IBoxesOutput)output;
					// Boxes follow the same pattern: the first box from the name overload decides
					// between a ClassName column and a ClassIndex column.
					boxesOutput.GetBoxes(ref boxes, minimumScore, true);
					global::Jaltevio.ObjectSets.IAttribute classNameAttribute = null;
					global::Jaltevio.ObjectSets.IAttribute classIndexAttribute = null;
					if (boxes.Length > 0)
					{
						if (string.IsNullOrWhiteSpace(boxes[0].Item2))
						{
							// indexedBoxes is read at the same position m as boxes below, so both
							// calls must return the boxes in the same order and count.
							boxesOutput.GetBoxes(ref indexedBoxes, minimumScore, true);
							classIndexAttribute = Functions.GetAttribute(outOS, string.Format("{0}_ClassIndex", output.Name), typeof(int));
						}
						else
						{
							classNameAttribute = Functions.GetAttribute(outOS, string.Format("{0}_ClassName", output.Name), typeof(string));
						}
						// The Box and Score columns are shared by every box of this output.
						global::Jaltevio.ObjectSets.IAttribute boxAttribute = Functions.GetAttribute(outOS, string.Format("{0}_Box", output.Name), typeof(global::Jaltevio.Geometry.TwoD.IRectangleF));
						global::Jaltevio.ObjectSets.IAttribute scoreAttribute = Functions.GetAttribute(outOS, string.Format("{0}_Score", output.Name), typeof(float));
						// One row is added per box, so three boxes give three rows, each repeating
						// the image name and path.
						for (int m = 0; m < boxes.Length; m++)
						{
							global::System.Tuple<RectangleF, string, double> tuple = boxes[m];
							global::Jaltevio.ObjectSets.Key key = outOS.Objects.Add();
							if (imageNameAttribute != null)
							{
								imageNameAttribute[key] = imageName;
							}
							if (filePathAttribute != null)
							{
								filePathAttribute[key] = filePath;
							}
							RectangleF rectangle = tuple.Item1;
							// The RectangleF edges are passed to Module1.bepv as left, top, right
							// and bottom with AxisEnum.XY, and the result is stored as the Box
							// value.
							boxAttribute[key] = Module1.bepv(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom, global::Jaltevio.Geometry.AxisEnum.XY);
							scoreAttribute[key] = (float)tuple.Item3;
							if (classNameAttribute != null)
							{
								classNameAttribute[key] = tuple.Item2;
							}
							if (classIndexAttribute != null)
							{
								classIndexAttribute[key] = indexedBoxes[m].Item2;
							}
						}
					}
					else if (addEmptyResults)
					{
						// This is the same empty-result row as for classes outputs: image name and
						// path only.
						global::Jaltevio.ObjectSets.Key emptyKey = outOS.Objects.Add();
						if (imageNameAttribute != null)
						{
							imageNameAttribute[emptyKey] = imageName;
						}
						if (filePathAttribute != null)
						{
							filePathAttribute[emptyKey] = filePath;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Looks the column up by name first. An existing column is returned whatever its type, so
		/// attributeType only matters when a column is added.
		/// </summary>
		private static global::Jaltevio.ObjectSets.IAttribute GetAttribute(global::Jaltevio.ObjectSets.IObjectSet os, string attributeName, global::System.Type attributeType)
		{
			if (os.Attributes.Contains(attributeName))
			{
				return os.Attributes[attributeName];
			}
			return os.Attributes.Add(attributeType, attributeName);
		}
	}
}
#pragma warning restore 1591
