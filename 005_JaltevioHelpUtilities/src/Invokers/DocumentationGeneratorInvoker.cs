/*
 * Builds C# stub text for public static methods found by reflection in several assemblies, driven
 * either by a WinForms tree node or by class, method and signature strings. The tree overload
 * recurses through parent nodes and parses each leaf not tagged "Full" into those strings. The
 * string overload appends one empty method per match to m_outputCode, which keeps growing across
 * calls until a caller resets OutputCode, and raises EndInvoke with the whole accumulated text
 * each time.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Jaltevio.HelpUtilities.Invokers
{
	public class DocumentationGeneratorInvoker : IInvoker
	{
		string[] m_assemblyNames;
		Assembly[] m_assemblies;
		string m_outputCode;

		public DocumentationGeneratorInvoker(string[] assemblyNames)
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
					// Leaf names are parsed by position: with root "Lib" and leaf name
					// "Lib.A.B.C.Foo.X", stripping "Lib.", the last segment, the method "Foo" and
					// one more segment gives className "A.B" and methodName "Foo"; the text "(T1,
					// T2)" becomes signature "T1, T2".
					string name = tn.TreeView.Nodes[0].Name + ".";

					string signature = tn.Text.Replace("(", "").Replace(")", "");
					string className = tn.Name;
					className = className.Replace(name, "");
					className = className.Substring(0, className.LastIndexOf("."));
					string methodName = className.Substring(className.LastIndexOf(".") + 1);
					className = className.Replace("." + methodName, "");
					className = className.Substring(0, className.LastIndexOf("."));

					Invoke(className, methodName, signature);
				}
			}
			else //Parent node
			{
				foreach (TreeNode node in tn.Nodes)
				{
					Invoke(node);
				}
			}
		}

		public void Invoke(string className, string methodName, string signature)
		{
			//Generates a class stub based on the information in assembly
			BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public;

			// The first namespace segment is swapped for "Jaltevio"; every other occurrence of
			// that same text in the name is replaced too.
			className = className.Replace(className.Substring(0, className.IndexOf(".")), "Jaltevio");

			foreach (Assembly ass in m_assemblies)
			{
				foreach (Module m in ass.GetModules(false))
				{
					Type[] types = m.GetTypes();
					foreach (Type type in types)
					{
						// StartsWith makes this a prefix match, so a namespace-level name takes in
						// every type under it.
						if (type.FullName.StartsWith(className))
						{
							MethodInfo[] methods = type.GetMethods(flags);
							foreach (MethodInfo method in methods)
							{
								// Empty method and signature select all methods; a method with an
								// empty signature selects all its overloads; otherwise name and
								// exact signature must match.
								if (((methodName == "") && (signature == "")) || (method.Name == methodName) && (signature == "") || (method.Name == methodName) && (Internal.GetSignature(method.GetParameters()) == signature))
								{
									m_outputCode += "public static void " + method.Name + "(";
									m_outputCode += Internal.GetSignature(method.GetParameters(), ParamameterNamingMethodEnum.pnmOriginal);
									m_outputCode += ")" + Environment.NewLine + "{" + Environment.NewLine + "}" + Environment.NewLine;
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
