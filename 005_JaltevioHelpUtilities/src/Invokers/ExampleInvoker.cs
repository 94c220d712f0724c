/*
 * Builds example source text for public static methods found by reflection in several assemblies,
 * from a WinForms tree node or from class, method and signature strings. Each match becomes a
 * "public static void" method with indexed parameter names and a body of "//..." and
 * "//DOM_REMOVE" lines. DOM_REMOVE is the line at which DocumentationExampleExtractorInvoker stops
 * copying a body. A whole-class request is also wrapped in namespace and class declarations.
 * m_outputCode is cleared at the start of each string Invoke, so each EndInvoke carries only that
 * call's text.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Jaltevio.HelpUtilities.Invokers
{
	public class ExampleInvoker : IInvoker
	{
		string[] m_assemblyNames;
		Assembly[] m_assemblies;
		string m_outputCode;

		public ExampleInvoker(string[] assemblyNames)
		{
			m_assemblyNames = assemblyNames;
			m_assemblies = new Assembly[m_assemblyNames.Length];
			for (int i = 0; i < m_assemblyNames.Length; i++)
			{
				m_assemblies[i] = Assembly.LoadFrom(assemblyNames[i]);
			}
		}

		public event Events.InvokeEventHandler EndInvoke;

		public void FireInvokeEvent(string message)
		{
			if (EndInvoke != null)
			{
				EndInvoke(message);
			}
		}

		public string OutputCode
		{
			get
			{
				return m_outputCode;
			}
			set
			{
				m_outputCode = value;
			}
		}

		public void Invoke(object treeNode)
		{
			TreeNode tn = treeNode as TreeNode;
			if (tn == null)
				throw new NotSupportedException(string.Format("Invoke only support {0} treeNode ({1})", typeof(TreeNode).ToString(), treeNode.GetType().ToString()));

			if (tn.Nodes.Count == 0) //Leaf node
			{
				if ((tn.Tag as string) != "Full")
				{
					// With leaf name "Ab.Jaltevio.Img.Cls.Foo.1", this yields className
					// "Examples.Img.Cls" and methodName "Foo".
					string signature = tn.Text.Replace("(", "").Replace(")", "");
					string className = tn.Name;
					className = className.Substring(className.IndexOf(".") + 1);
					className = className.Substring(0, className.LastIndexOf("."));
					// Tree names use the "Jaltevio" namespace while examples use "Examples"; the
					// next Invoke maps it back.
					className = className.Replace("Jaltevio", "Examples");
					string methodName = className.Substring(className.LastIndexOf(".") + 1);
					className = className.Replace("." + methodName, "");

					Invoke(className, methodName, signature);
				}
			}
			else
			{
				// Matches a class node two letters, "Jaltevio" and a namespace deep but not under
				// a Functions namespace; such a node yields one whole class instead of recursing.
				if (global::System.Text.RegularExpressions.Regex.IsMatch(tn.Name, @"[a-zA-Z]{2}\.Jaltevio\.[a-zA-Z]*\.") && !global::System.Text.RegularExpressions.Regex.IsMatch(tn.Name, @"[a-zA-Z]{2}\.Jaltevio\.[a-zA-Z\.]*\.Functions."))//Represents FastRecipe (TreeNodeVertical)
				{
					// Dropping the first segment and renaming gives the class name, and empty
					// method and signature make Invoke emit the full namespace and class wrapper;
					// parent nodes matching neither pattern produce nothing.
					String resultRecipeFunctionClass = tn.Name;
					resultRecipeFunctionClass = resultRecipeFunctionClass.Substring(resultRecipeFunctionClass.IndexOf(".") + 1);
					resultRecipeFunctionClass = resultRecipeFunctionClass.Replace("Jaltevio", "Examples");
					Invoke(resultRecipeFunctionClass, "", "");
				}
				else if (global::System.Text.RegularExpressions.Regex.IsMatch(tn.Name, @"[a-zA-Z]{2}\.Jaltevio\.[a-zA-Z\.]*\.Functions."))//Printing Parent node
				{
					foreach (TreeNode node in tn.Nodes)
					{
						Invoke(node);
					}
				}
			}
		}

		public void Invoke(string className, string methodName, string signature)
		{
			//Generates a class stub based on the information in assembly, to be used as Recipe Documentation Example code
			BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public;

			// The first segment, and any other occurrence of the same text, becomes "Jaltevio", so
			// "Examples.Img.Cls" maps to "Jaltevio.Img.Cls".
			className = className.Replace(className.Substring(0, className.IndexOf(".")), "Jaltevio");

			m_outputCode = "";
			foreach (Assembly ass in m_assemblies)
			{
				foreach (Module m in ass.GetModules(false))
				{
					Type[] types = m.GetTypes();
					foreach (Type type in types)
					{
						if (type.FullName.StartsWith(className))
						{
							// An empty methodName opens a class; a namespace is opened only when
							// the signature is also empty, and the closing braces at 898-903
							// follow the same two tests so the braces stay balanced.
							if (methodName == "")
							{
								if (signature == "")
								{
									// The namespace is FullName with ".Name" removed, e.g.
									// "Jaltevio.Img.Cls" gives "Jaltevio.Img".
									m_outputCode += "namespace " + type.FullName.Replace("." + type.Name, "") + Environment.NewLine + "{" + Environment.NewLine;
								}
								m_outputCode += "public class " + type.Name + Environment.NewLine + "{" + Environment.NewLine;
							}

							MethodInfo[] methods = type.GetMethods(flags);
							foreach (MethodInfo method in methods)
							{
								if (((methodName == "") && (signature == "")) || (method.Name == methodName) && (signature == "") || (method.Name == methodName) && (Internal.GetSignature(method.GetParameters()) == signature))
								{
									m_outputCode += "public static void " + method.Name + "(";
									m_outputCode += Internal.GetSignature(method.GetParameters(), ParamameterNamingMethodEnum.pnmIndexed);
									m_outputCode += ")" + Environment.NewLine + "{" + Environment.NewLine + "\t//..." + Environment.NewLine + "\t//DOM_REMOVE" + Environment.NewLine + "}" + Environment.NewLine;
								}
							}

							if (methodName == "")
							{
								m_outputCode += Environment.NewLine + "}";
								if (signature == "")
								{
									m_outputCode += Environment.NewLine + "}" + Environment.NewLine;
								}
							}
						}
					}
				}
			}
			FireInvokeEvent(m_outputCode);
		}
	}
}
