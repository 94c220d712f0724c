using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;

namespace Jaltevio.HelpUtilities.Invokers
{
	/// <summary>
	/// Cuts example method bodies out of example source files into one text file per member under
	/// the destination path.
	/// </summary>
	public class DocumentationExampleExtractorInvoker : IInvoker
	{
		string m_assemblyName;
		Assembly m_assembly;
		Module[] m_modules;
		string m_sourcePath;
		string m_destinationPath;

		public DocumentationExampleExtractorInvoker(string assemblyName, string sourcePath, string destinationPath)
		{
			m_assemblyName = Path.GetFullPath(assemblyName);
			m_assembly = Assembly.LoadFrom(assemblyName);
			m_modules = m_assembly.GetModules(false);
			m_sourcePath = sourcePath;
			m_destinationPath = destinationPath;
		}

		public event Events.InvokeEventHandler EndInvoke;

		public void FireInvokeEvent(string message)
		{
			if (EndInvoke != null)
			{
				EndInvoke(message);
			}
		}

		public void Invoke(object treeNode)
		{
			throw new NotSupportedException("Invoke by tree node is not supported.");
		}

		/// <summary>
		/// Simplifies signature from/ -> sinature
		/// </summary>
		/// <param name="signature">Signature in format from</param>
		/// <returns>Signature in format to</returns>
		private string[] SignatureSimplification(ref string signature)
		{
			//Preformat signature
			signature = signature
				.Replace("out ", "")
				.Replace("ref ", "");

			//Extract used namespaces
			List<string> usedTypes = new List<string>();
			string[] args = signature.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string arg in args)
			{
				if (arg.Contains("."))
				{
					string ns = arg.Substring(0, arg.LastIndexOf(".")).Trim();
					if (!usedTypes.Contains(ns))
					{
						//First longest, then shorter
						int idx = usedTypes.Count;
						for (int i = 0; i < usedTypes.Count; i++)
						{
							if (ns.Contains(usedTypes[i]))
							{
								idx = i;
								break;
							}
						}
						usedTypes.Insert(idx, ns);
					}
				}
			}

			//Remove UsedTypes from signature
			foreach (string ut in usedTypes)
			{
				signature = signature.Replace(ut + ".", "");
			}

			//Return UsedTypes
			return usedTypes.ToArray();
		}

		/// <summary>
		/// Lists the public members of the assembly
		/// </summary>
		/// <returns>Class.Method(signature) signature list</returns>
		public string[] FunctionList()
		{
			//Searches for all public members

			//Parse function signatures
			List<string> fList = new List<string>();

			BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance;
			foreach (Module m in m_modules)
			{
				if (string.Compare(m.FullyQualifiedName, m_assemblyName, true) == 0)
				{
					Type[] types = m.GetTypes();
					foreach (Type type in types)
					{
						//Only public classes
						if (!type.IsPublic)
							continue;

						//Static methods and Members
						MemberInfo[] members = type.GetMembers(flags);
						foreach (MemberInfo member in members)
						{
							// Accessor methods are skipped because their properties are listed
							// separately.
							if (member.Name.Contains("get_") || member.Name.Contains("set_")) //Remove get set, aka properties
								continue;

							if (member is MethodBase)
							{
								MethodBase mmethod = member as MethodBase;
								fList.Add(string.Format("{0}.{1}({2})", type.FullName, (member.MemberType == MemberTypes.Constructor ? type.Name : member.Name), Internal.GetSignature(mmethod.GetParameters()))); // if member type is constructor then use type name for method name
							}
							else if (member is PropertyInfo)
							{
								PropertyInfo mproperty = member as PropertyInfo;
								if (mproperty.GetIndexParameters().Length == 0)
									fList.Add(string.Format("{0}.{1}", type.FullName, member.Name));
								else
									fList.Add(string.Format("{0}.this[{1}]", type.FullName, Internal.GetSignature(mproperty.GetIndexParameters())));
							}
						}
					}
				}
			}
			return fList.ToArray();
		}

		/// <summary>
		/// Invokes HelpExtracter
		/// </summary>
		/// <param name="className">(can be ommited) Class name</param>
		/// <param name="memberName">(can be ommited) Recipe function</param>
		/// <param name="signature">(can be ommited) Method signature</param>
		public void Invoke(string className, string memberName, string signature)
		{
			//Extract function into file

			//Get functions
			BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance;
			foreach (Module m in m_modules)
			{
				if (string.Compare(m.FullyQualifiedName, m_assemblyName, true) == 0)
				{
					//Get all types
					Type[] types = m.GetTypes();
					foreach (Type type in types)
					{
						//Find matching type
						if (type.FullName == className)
						{
							//Functions
							MemberInfo[] members = type.GetMembers(flags);
							foreach (MemberInfo member in members)
							{
								//Construct function mask to match it in soure code
								string fMask = member.Name;
								int inST = 0;
								int outED = 0;
								if (member is ConstructorInfo)
									fMask = type.Name;
								else if ((member is PropertyInfo) && ((member as PropertyInfo).GetIndexParameters().Length != 0))
								{
									if (Internal.GetSignature((member as PropertyInfo).GetIndexParameters()) != signature)
										continue;
									fMask = "this"; //this[]
								}

								if (fMask != memberName)
									continue;

								//Match member signature
								string fullMask = memberName + "(";
								if ((member is MethodBase) && (Internal.GetSignature((member as MethodBase).GetParameters()) != signature))
									continue;

								//Load existing code file
								string codeFilePath = className.Substring(className.IndexOf(".") + 1).Replace(".", "\\");
								string codeFile = codeFilePath + ".cs";
								string[] lines = File.ReadAllLines(m_sourcePath + @"\" + codeFile);

								//Prepare function call string
								if (member is MethodBase)
								{
									MethodBase memMethod = member as MethodBase;
									fullMask = memberName + "(" + Internal.GetSignature(memMethod.GetParameters(), ParamameterNamingMethodEnum.pnmIndexed) + ")";
									// inST skips lines from the signature to the first body line;
									// outED is the number of leading characters cut from each line
									// as indentation.
									inST = 2;
									outED = 3;

									//Parse arguments
									string methodSignature = Internal.GetSignature(memMethod.GetParameters());
									string[] uargs = SignatureSimplification(ref methodSignature);
									fMask = memberName + "_" + methodSignature.Replace(", ", "_");
								}
								else if (member is PropertyInfo)
								{
									PropertyInfo memProperty = member as PropertyInfo;
									if (memProperty.GetIndexParameters().Length == 0)
									{
										// The mask for a plain property uses the full type name,
										// so the source line must spell the type fully qualified.
										fullMask = memProperty.PropertyType.FullName + " " + memberName;
										fMask = memberName;
									}
									else
									{
										fullMask = memberName + "[" + Internal.GetSignature(memProperty.GetIndexParameters(), ParamameterNamingMethodEnum.pnmIndexed) + "]";

										//Parse arguments
										string methodSignature = Internal.GetSignature(memProperty.GetIndexParameters());
										string[] uargs = SignatureSimplification(ref methodSignature);

										fMask = memberName + "_" + methodSignature.Replace(", ", "_");
									}
									inST = 4;
									outED = 4;
								}
								else //Documentation not present for fields or events
									break;

								//Find function script (inside)
								List<string> ff = new List<string>();
								for (int i = 0; i < lines.Length; i++)
								{
									if (lines[i].Contains(fullMask))
									{
										int loc = i + inST;
										int nBrakets = 0;
										// Copying stops at a line ending in "}" or containing
										// "DOM_REMOVE", but only when braces opened inside the
										// body are balanced again.
										while (!lines[loc].EndsWith("}") && !lines[loc].Contains("DOM_REMOVE") || (nBrakets != 0))
										{
											string ll = lines[loc];
											// Adds the count of "{" and subtracts the count of "}"
											// on the line.
											nBrakets += ll.Length - ll.Replace("{", "").Length - (ll.Length - ll.Replace("}", "").Length);
											ll = ll.Substring(global::System.Math.Min(outED, ll.Length), ll.Length - global::System.Math.Min(outED, ll.Length)); //Remember tab space - lines in delegates do not have outed tab
											ff.Add(ll);
											loc++;
										}

										//Write out file	
										Internal.CreateFolder(m_destinationPath + @"\" + codeFilePath);
										// The text file name equals the image signature, so the
										// include written by the injector finds it.
										File.WriteAllLines(m_destinationPath + @"\" + codeFilePath + @"\" + fMask + ".txt", ff.ToArray());

										return;
									}
								}
								// Only the first member with the requested name and signature is
								// handled, whether found or not.
								Console.WriteLine("[ERROR] Member not found: " + className + "." + fullMask);
								break;
							}
						}
					}
				}
			}
		}
	}
}
