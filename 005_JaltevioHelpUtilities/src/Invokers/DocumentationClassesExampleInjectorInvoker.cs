/*
 * Reflects over a loaded assembly's manifest module to list its public static methods that lack
 * the NoExample attribute, and to inject an example section into a hand-written documentation
 * source file for one chosen member. Invoke maps the class name to the reflected type and matches
 * the member by name and parameter signature. It then builds the text expected at the end of that
 * member's line in the documentation file, plus a prefix used for image and include file names. It
 * scans the file for that line and for "Example" and "See Also" markers, collects matching images,
 * and builds a block of rows. That block either rewrites an existing example or is inserted before
 * "See Also", and the file is written back only when rows changed; each outcome is reported
 * through EndInvoke.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Reflection;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Jaltevio.HelpUtilities.Invokers
{
	public class DocumentationClassesExampleInjectorInvoker : IInvoker
	{
		/// <summary>
		/// Holds the full path so it can be compared case-insensitively with
		/// Module.FullyQualifiedName, which limits all later work to the assembly's own module.
		/// </summary>
		string m_assemblyName;
		Assembly m_assembly;
		Module[] m_modules;

		/// <summary>
		/// Root folder of the documentation .cs files, joined with a literal backslash; m_imagePath
		/// mirrors the same relative folder layout for images.
		/// </summary>
		string m_sourcePath;
		string m_imagePath;

		public DocumentationClassesExampleInjectorInvoker(string assemblyName, string sourcePath, string imagePath)
		{
			m_assemblyName = Path.GetFullPath(assemblyName);
			m_assembly = Assembly.LoadFrom(assemblyName);
			// Passing false leaves resource modules out of the module list.
			m_modules = m_assembly.GetModules(false);
			m_sourcePath = sourcePath;
			m_imagePath = imagePath;
		}

		public event Events.InvokeEventHandler EndInvoke;

		/// <summary>
		/// Raises EndInvoke only when a handler is attached; messages are status lines prefixed
		/// with tags such as [ADDED] or [ERROR: NOT FOUND].
		/// </summary>
		public void FireInvokeEvent(string message)
		{
			if (EndInvoke != null)
			{
				EndInvoke(message);
			}
		}

		/// <summary>
		/// Lists "Type.Method(signature)" for public static methods declared on each type, so
		/// instance members, constructors and properties are not listed even though Invoke can
		/// match them.
		/// </summary>
		public string[] FunctionList()
		{
			//Find functions with NoExample attribute to be ignored in documentation parse
			//Those may be functions we do not want to provide an example for

			List<string> fList = new List<string>();

			//Parse function signatures in target assembly
			BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static;
			foreach (Module m in m_modules)
			{
				if (string.Compare(m.FullyQualifiedName, m_assemblyName, true) == 0)
				{
					Type[] types = m.GetTypes();
					foreach (Type type in types)
					{
						MethodInfo[] methods = type.GetMethods(flags);
						foreach (MethodInfo method in methods)
						{
							object[] attributes = method.GetCustomAttributes(typeof(NoExample), false);
							if (attributes.Length == 0)
								fList.Add(string.Format("{0}.{1}({2})", type.FullName, method.Name, Internal.GetSignature(method.GetParameters())));
						}
					}
				}
			}

			return fList.ToArray();
		}

		public void Invoke(object treeNode)
		{
			throw new NotSupportedException("Invoke by tree node is not supported.");
		}

		/// <summary>
		/// Simplifies signature from/ -> signature
		/// </summary>
		/// <param name="signature">Signature in format from</param>
		/// <returns>Signature in format to</returns>
		public static string[] SignatureSimplification(ref string signature)
		{
			//Preformat signature
			signature = signature
				.Replace(" out ", " ")
				.Replace(" ref ", " ");

			//Extract namespaces used in signature
			List<string> usedTypes = new List<string>();
			// Each comma-separated parameter is handled alone, and everything before its last dot
			// is taken as the namespace, e.g. "System.Drawing.Bitmap image" yields
			// "System.Drawing", while "int count" has no dot and yields nothing.
			string[] args = signature.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string arg in args)
			{
				if (arg.Contains("."))
				{
					string ns = arg.Substring(0, arg.LastIndexOf(".")).Trim();
					if (!usedTypes.Contains(ns))
						usedTypes.Add(ns);
				}
			}

			//Sort by length desc (in order to remove recursive namespaces properly)
			usedTypes.Sort(CompareStringByLength);
			//Remove UsedTypes from signature
			foreach (string ut in usedTypes)
			{
				// Longest namespaces go first: if "System" were removed before "System.Drawing",
				// "System.Drawing.Bitmap" would become "Drawing.Bitmap" and the longer prefix
				// would never match again.
				signature = signature.Replace(ut + ".", "");
			}

			//Return UsedTypes
			return usedTypes.ToArray();
		}

		/// <summary>
		/// Compares y to x, so List.Sort orders the longest strings first.
		/// </summary>
		private static int CompareStringByLength(string x, string y)
		{
			return y.Length.CompareTo(x.Length);
		}

		/// <summary>
		/// Reduces a source line to "prefix(Type, Type)" by mapping the aliases object, double and
		/// int to CLR names, dropping out and ref, and keeping only the first token of each
		/// parameter, e.g. "public static void Foo(int a, double b)" becomes "public static void
		/// Foo(Int32, Double)"; the result is tested with EndsWith against resultSig.
		/// </summary>
		private string RemoveSignatureArgs(string signatureLine)
		{
			signatureLine = signatureLine
				.Replace("object ", "Object ")
				.Replace("out ", "")
				.Replace("ref ", "")
				.Replace("double", "Double");
			// Word boundaries keep "int" inside names such as "Point" or "interval" unchanged.
			signatureLine = Regex.Replace(signatureLine, @"\bint\b", "Int32");

			// "[]" is masked as "@@" so array brackets survive a split that also breaks on "[" and
			// "]"; parts[0] is the text before the bracket and parts[1] is the argument list.
			string[] parts = signatureLine.Replace("[]", "@@").Split(new string[] { "(", ")", "[", "]" }, StringSplitOptions.None);
			if (parts.Length <= 1)
				return signatureLine;
			for (int i = 0; i < parts.Length; i++)
				parts[i] = parts[i].Replace("@@", "[]");
			string signature = parts[1];

			string[] args = signature.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < args.Length; i++)
			{
				// Keeps the first space-separated token of each argument, which is its type.
				args[i] = args[i].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[0];
			}
			return parts[0] + "(" + string.Join(", ", args) + ")";
		}

		/// <summary>
		/// Invokes HE
		/// </summary>
		/// <param name="className">(can be ommited) Class name</param>
		/// <param name="memberName">(can be ommited) Docu function</param>
		/// <param name="signature">(can be ommited) Method signature</param>
		public void Invoke(string className, string memberName, string signature)
		{
			//Injects function example into class documentation

			//Get functions
			BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance;
			// The documentation class lives under the "Examples" namespace while the reflected
			// type lives under "Jaltevio", so the name is mapped before matching.
			string iClassName = className.Replace("Examples", "Jaltevio");
			foreach (Module m in m_modules)
			{
				if (string.Compare(m.FullyQualifiedName, m_assemblyName, true) == 0)
				{
					//Get all types
					Type[] types = m.GetTypes();
					foreach (Type type in types)
					{
						//Find matching type
						if (type.FullName == iClassName)
						{
							// Unlike FunctionList, this includes instance members, constructors
							// and properties.
							MemberInfo[] mInfo = type.GetMembers(flags);
							foreach (MemberInfo mem in mInfo)
							{
								string mname = mem.Name;
								// Reflection names constructors ".ctor", so the type name is
								// substituted to match memberName.
								if (mem is ConstructorInfo)
									mname = type.Name;
								else if ((mem is PropertyInfo) && ((mem as PropertyInfo).GetIndexParameters().Length != 0))
								{
									// Indexers are told apart only by their index signature and
									// are then named "this".
									if (Internal.GetSignature((mem as PropertyInfo).GetIndexParameters()) != signature)
										continue;
									mname = "this"; //this[]
								}

								if (mname != memberName)
									continue;

								//Match member signature
								if ((mem is MethodBase) && (Internal.GetSignature((mem as MethodBase).GetParameters()) != signature))
									continue;

								//Load existing code file
								string documentationCodePath = className.Substring(className.IndexOf(".") + 1).Replace(".", "\\");
								// The first namespace segment is dropped and the remaining dots
								// become folders, e.g. "Examples.Imaging.Filters" maps to
								// "Imaging\Filters.cs" under m_sourcePath.
								string documentationCodeFile = documentationCodePath + ".cs";
								// Encoding.Default is used here and again when writing, so the
								// file keeps the system code page; the "SystemObject" replacement
								// is also what gets written back.
								string[] lines = File.ReadAllLines(m_sourcePath + @"\" + documentationCodeFile, Encoding.Default).Select(l => l.Replace("SystemObject", "Object")).ToArray();

								//Prepare function call string
								string resultSig = "";
								string resultImageSignature = "";
								// For a method Foo whose simplified signature is "A, B", resultSig
								// is "void Foo(A, B)" and resultImageSignature is "Foo_A_B".
								if (mem is MethodBase)
								{
									//Parse arguments
									MethodBase memMethod = mem as MethodBase;
									string methodSignature = Internal.GetSignature(memMethod.GetParameters());
									string[] uArgs = SignatureSimplification(ref methodSignature);

									// Constructors carry no return type in source, and every other
									// method is matched as "void" whatever it really returns.
									string resultReturn = (mem is ConstructorInfo) ? "" : "void ";
									resultSig = resultReturn + memberName + "(" + methodSignature  + ")";
									resultImageSignature = memberName + "_" + methodSignature.Replace(", ", "_");

									object[] attributes = mem.GetCustomAttributes(typeof(SignatureAttribute), false);
									// SignatureAttribute replaces only the parameter text in
									// resultSig; the image prefix still comes from the reflected
									// parameters.
									if (attributes.Length > 0)
									{
										resultSig = resultReturn + memberName + "(" + (attributes[0] as SignatureAttribute).Signature + ")";
									}
								}
								else if (mem is PropertyInfo)
								{
									PropertyInfo memProperty = mem as PropertyInfo;
									if (memProperty.GetIndexParameters().Length == 0)
									{
										// A plain property is matched as its short type name plus
										// its name, e.g. "Int32 Width", and its image prefix is
										// the bare name.
										resultSig = memProperty.PropertyType.Name + " " + memberName;
										resultImageSignature = memberName;
									}
									else
									{
										string methodSignature = Internal.GetSignature(memProperty.GetIndexParameters());
										string[] uArgs = SignatureSimplification(ref methodSignature);

										resultSig = memProperty.PropertyType.Name + " " + memberName + "(" + methodSignature + ")";
										resultImageSignature = memberName + "_" + methodSignature.Replace(", ", "_");
									}
								}

								//Find example in code file
								//Find rows
								List<string> rows = new List<string>(lines);
								int idxDescriptionStart = 0;
								int idxFunction = -1;
								int idxExample = -1;
								int idxSeeAlso = 0;
								bool example = false;
								for (int i = 0; i < lines.Length; i++)
								{
									//Remember indexes
									if (lines[i].Contains("/*"))
										idxDescriptionStart = i;
									if (lines[i].EndsWith("Example"))
										idxExample = i;
									if (lines[i].EndsWith("See Also"))
										idxSeeAlso = i;

									//Find start function
									if (RemoveSignatureArgs(lines[i].Trim()).EndsWith(resultSig))
									{
										idxFunction = i;
										if (idxExample > 0 && idxExample > idxDescriptionStart && idxExample < idxFunction)
											example = true;
										break;
									}
								}

								//Prepare new code
								//Find all images for this function
								string documentationCodeImagesPath = Path.Combine(m_imagePath, documentationCodePath);
								List<string> imageList = new List<string>();
								// A missing image folder just means no image rows are added.
								if (Directory.Exists(documentationCodeImagesPath))
								{
									//Find matching images
									string[] images = Directory.GetFiles(documentationCodeImagesPath, string.Format("{0}*", resultImageSignature));
									foreach (string image in images)
									{
										string imageFile = Path.GetFileNameWithoutExtension(image);
										//Validate results
										//Remove unmatching signatures (e.g. Hover image is not documentation code image)
										string[] imageTags = imageFile.Split('_');
										// The prefix search also matches longer signatures, so a
										// name must have exactly two more underscore parts than
										// the prefix: "Foo_A_1_Out" passes for prefix "Foo_A",
										// "Foo_A_B_1_Out" does not, and "_hover" names are
										// skipped.
										if (imageTags[imageTags.Length - 1] == "hover")
											continue; //Hover image
										string[] signTags = resultImageSignature.Split('_');
										if (imageTags.Length != signTags.Length + 2)
											continue; //Different signature
										//Documentation code image
										imageList.Add(imageFile);
									}
								}
								// Sorting fixes the row order, which the row-by-row comparison in
								// update mode relies on.
								imageList.Sort();

								//Prepare new rows
								string seeAlsoLine = lines[idxSeeAlso].Replace("See Also", "");
								// seeAlsoLine is the "See Also" line minus those words, kept as a
								// leading prefix for every new row; the block is 6 fixed rows plus
								// 4 per image, e.g. 14 rows for 2 images.
								string[] newRows = new string[6 + imageList.Count * 4]; //4 lines per each image, each image is in new line, images are after indexes
								newRows[0] = seeAlsoLine + "Example";
								newRows[1] = seeAlsoLine + "<p/>";
								newRows[2] = seeAlsoLine + "C#";
								newRows[3] = seeAlsoLine + "<code>";
								// With path "Imaging\Filters" and prefix "Foo_A" this yields the
								// prefix followed by "<include Imaging\\Filters\\Foo_A.txt>".
								newRows[4] = string.Format("{2}<include {0}\\\\{1}.txt>", documentationCodePath.Replace("\\", "\\\\"), resultImageSignature, seeAlsoLine);
								newRows[5] = seeAlsoLine + "</code>";

								for (int i = 0; i < imageList.Count; i++)
								{
									string[] imageTags = imageList[i].Split('_');

									//Image tags
									newRows[6 + 4 * i] = seeAlsoLine + string.Format("<image {0}>", imageList[i]);
									newRows[7 + 4 * i] = seeAlsoLine;

									//Calculate description
									string imageTagType = imageTags[imageTags.Length - 1];
									string imageTagDesc = "Input image: ";
									// The label comes from the last underscore tag: "Output image:
									// " when it starts with the member name or is Orientation,
									// Magnitude or Phase, otherwise "Input image: ".
									if (imageTagType.StartsWith(memberName) || imageTagType == "Orientation" || imageTagType == "Magnitude" || imageTagType == "Phase")
										imageTagDesc = "Output image: ";
									newRows[8 + 4 * i] = seeAlsoLine + imageTagDesc + imageTagType;
									newRows[9 + 4 * i] = seeAlsoLine;
								}

								//Updated files
								bool updated = false;

								if (example) //Update
								{
									//Validate/Update rows
									bool addAfter = false;
									// New rows are compared with the file starting at the Example
									// marker; differing rows are overwritten in place until a
									// differing row ending in "BasicScript" or "See Also" is hit,
									// after which the remaining differing rows are inserted before
									// that line.
									for (int iNewRows = 0, i = 0; i < newRows.Length; i++)
									{
										if (rows[idxExample + i] != newRows[i])
										{
											if (rows[idxExample + i].EndsWith("BasicScript") || rows[idxExample + i].EndsWith("See Also"))
											{
												addAfter = true;
												iNewRows = idxExample + i;
											}

											if (addAfter)
											{
												rows.Insert(iNewRows, newRows[i]);
												iNewRows++;
											}
											else
											{
												rows[idxExample + i] = newRows[i];
											}

											updated = true;
										}
									}
								}
								else //Add new
								{
									//Validate
									if (idxSeeAlso <= idxDescriptionStart)
									{
										// Without a "See Also" line after the description start
										// there is no place to insert the block.
										FireInvokeEvent("[ERROR: NOT FOUND] See also tag required to insert example for " + iClassName + "." + memberName + "(" + signature + ")");
										return;
									}
									//Update
									if (idxDescriptionStart < idxFunction) //Finds start function after description
									{
										// Inserting at the See Also index puts the block directly
										// before that line; when the member line was not found,
										// idxFunction stays -1, nothing is inserted and the error
										// at 380 follows.
										rows.InsertRange(idxSeeAlso, newRows);
										updated = true;
									}
								}

								//If any updates then write out
								if (updated)
								{
									if (example)
									{
										FireInvokeEvent("[UPDATED] Example code updated for " + iClassName + "." + memberName + "(" + signature + ")");
									}
									else
									{
										FireInvokeEvent("[ADDED] Example code added for " + iClassName + "." + memberName + "(" + signature + ")");
									}

									//Disable any read only mode
									File.SetAttributes(m_sourcePath + @"\" + documentationCodeFile, FileAttributes.Normal);
									// The attribute reset just before this lets a read-only file
									// be overwritten.
									File.WriteAllLines(m_sourcePath + @"\" + documentationCodeFile, rows.ToArray(), Encoding.Default);
								}
								else
								{
									//Doesen't exist
									if (!example)
									{
										FireInvokeEvent("[ERROR: NOT FOUND] Documentation function present but not found (check syntax) for " + iClassName + "." + resultSig);
										return;
									}
								}

								//Assume function found (only one overload)
								return;
							}
						}
					}
				}
			}

			// Reached only when no type and member in the module matched the request.
			FireInvokeEvent("[ERROR: NOT FOUND] Documentation function not found for " + iClassName + "." + memberName + "(" + signature + ")");
		}
	}
}
