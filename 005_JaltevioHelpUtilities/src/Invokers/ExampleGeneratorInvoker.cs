using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Reflection;
using System.IO;


namespace Jaltevio.HelpUtilities.Invokers
{
    /// <summary>
    /// Gives invokers, invokers get the list of methods to invoke in a treeNode as input
    /// </summary>
    public class ExampleGeneratorInvoker : IInvoker
    {
        private string m_assemblyName;
        private Assembly m_assembly;
        private Module[] m_modules;
        string m_rootPath;

        /// <summary>
        /// Initialize a new instance of example generator invoker
        /// </summary>
        /// <param name="assemblyName">Assembly Name</param>
        /// <param name="rootPath">Root folder of the generated examples</param>
        public ExampleGeneratorInvoker(string assemblyName, string rootPath)
        {
            m_assemblyName = assemblyName;
            m_assembly = Assembly.LoadFrom(assemblyName);

            m_modules = m_assembly.GetModules(false);

            m_rootPath = rootPath;
        }

        /// <summary>
        /// Invoke end event
        /// </summary>
        public event Events.InvokeEventHandler EndInvoke;

        /// <summary>
        ///  Fire end invoke event
        /// </summary>
        /// <param name="message">Message to send</param>
        public void FireInvokeEvent(string message)
        {
            if (EndInvoke != null)
                EndInvoke(message);
        }

        /// <summary>
        /// Generates the example skeletons of the members under a tree node that have no full
        /// example yet.
        /// </summary>
        public void Invoke(object treeNode)
        {
            TreeNode tn = treeNode as TreeNode;
            if (tn == null)
                throw new NotSupportedException(string.Format("Invoke only support {0} treeNode ({1})", typeof(TreeNode).ToString(), treeNode.GetType().ToString()));

            if (tn.Nodes.Count == 0) //Leaf node
            {
                if ((tn.Tag as string) != "Full")
                {
                    // As in DocumentationGeneratorInvoker: the root node name is stripped, then
                    // the overload's rank, the method name and the "Methods" node above it.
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

        /// <summary>
        /// Invoke Method
        /// </summary>
        /// <param name="className">Class Full Name</param>
        /// <param name="methodName">Method Name</param>
        /// <param name="signature">Method Signature, (Method Paramaters Type separated by ",")</param>
        public void Invoke(string className, string methodName, string signature)
        {
            // Only static members are stubbed because the generated stubs are all public static.
            BindingFlags bindingFlags = BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly;

            foreach (Module module in m_modules)
            {
                // Each module gets its own project folder, named after the module file without
                // ".dll". The folder is created even when the class is not in that module.
                string projectPath = m_rootPath + module.Name.Replace(".dll", "");
                Internal.CreateFolder(projectPath);

                Type[] types = module.GetTypes();
                foreach (Type type in types)
                {
                    if (type.FullName == className)
                    {
                        string exampleFileName = type.FullName.Remove(type.FullName.LastIndexOf("."));
                        Internal.CreateFolder(projectPath + @"\" + exampleFileName.Replace(".", @"/"));
                        // The file is opened in append mode, so every call adds a full namespace
                        // and class block. Generating several members of the same class in turn
                        // therefore writes repeated class declarations into one file.
                        StreamWriter sw = new StreamWriter(projectPath + @"\" + type.FullName.Replace(".", @"/") + ".cs" , true);
                        // The class is put in an "Examples." namespace with the "Jaltevio." prefix
                        // removed, which is the mapping the checkers undo through nameSearch and
                        // nameReplace.
                        sw.WriteLine("namespace Examples." + exampleFileName.Replace("Jaltevio.","") + "\n{\n public class " + type.Name + "\n{");

                        MethodInfo[] members = type.GetMethods(bindingFlags);
                        PropertyInfo[] propertyInfos = type.GetProperties();
                        foreach (MethodInfo memberInfo in members)
                        {
                            if (memberInfo.Name == methodName )
                            {
                                if (Internal.GetSignature(memberInfo.GetParameters()) != signature)
                                    continue;

                                // Setters and event accessors get no stub. A getter gives one
                                // property stub named after the property, so a read/write property
                                // produces one stub, not two.
                                if (!memberInfo.Name.StartsWith("get_") &&
                                    !memberInfo.Name.StartsWith("set_"))
                                {
                                    sw.Write("public static void " + memberInfo.Name + "(" );
                                    sw.Write(Internal.GetSignature(memberInfo.GetParameters(),ParamameterNamingMethodEnum.pnmIndexed));
                                    // The "//DOM_REMOVE" marker is written into every stub body.
                                    sw.WriteLine(")\n{\n//...\n//DOM_REMOVE\n}");
                                }
                                else
                                {
                                    if (memberInfo.Name.StartsWith("get_"))
                                    {
                                        sw.Write("public static void " + memberInfo.Name.Replace("get_","") + "(");
                                        sw.Write(Internal.GetSignature(memberInfo.GetParameters(), ParamameterNamingMethodEnum.pnmIndexed));
                                        sw.WriteLine(")\n{\n//Property Get Example\n\n//Property Set Example\n\n//...\n//DOM_REMOVE\n}");
                                    }
                                }
                            }
                        }
                        // The writer is only closed on this path, so an exception while writing
                        // leaves the file open until finalization.
                        sw.WriteLine("};\n}");
                        sw.Close();
                    }
                }
            }
        }
    }
}
