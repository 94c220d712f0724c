/*
 * Runs members of a loaded assembly that are picked out by tree nodes, and reports each outcome
 * through the EndInvoke event. Invoke(object) walks a node's subtree. For each leaf tagged "Full"
 * it rebuilds a class name, member name and signature from the node's Name and Text, then calls
 * Invoke(string, string, string). That overload searches the module whose path equals the loaded
 * file for matching members. A member marked NotOK is reported as failed without running;
 * otherwise it runs with all-null arguments. Any exception during the search or the call is caught
 * and reported as an error, with extra detail taken from Library.ErrorManager for SEHException.
 */
using System;

using System.Windows.Forms;
using System.Reflection;

using Library = Jaltevio.Library;

namespace Jaltevio.HelpUtilities.Invokers
{
    /// <summary>
    /// Gives invokers, invokers get the list of methods to invoke in a treeNode as input
    /// </summary>
    public class MethodInvoker : IInvoker
    {
        private string m_assemblyName;
        private Assembly m_assembly;
        private Module[] m_modules;

        /// <summary>
        /// Initialize a new instance of method invoker
        /// </summary>
        /// <param name="assemblyName">Assembly Name</param>
        public MethodInvoker(string assemblyName)
        {
            // Made full because Invoke only searches modules whose FullyQualifiedName equals
            // this path, compared case-insensitively.
            m_assemblyName = global::System.IO.Path.GetFullPath(assemblyName);
            // The assembly is loaded from the path as given; only m_assemblyName holds the full
            // form.
            m_assembly = Assembly.LoadFrom(assemblyName);

            // Resource modules are excluded by passing false.
            m_modules = m_assembly.GetModules(false);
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
            // With no subscribers, the message is dropped.
            if (EndInvoke != null)
                EndInvoke(message);
        }


        /// <summary>
        /// Selects the long error text for native faults; nothing in this class sets it, so the
        /// short text is used.
        /// </summary>
        bool m_verbose = false;

        /// <summary>
        /// Double Click Event
        /// </summary>
        public void OnNodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Double-clicking a node runs every eligible leaf beneath it, or the node itself when
            // it is a leaf.
            Invoke(e.Node);
        }

        /// <summary>
        /// Invoke Method
        /// </summary>
        /// <param name="treeNode">TreeNode to Execute</param>
        public void Invoke(object treeNode)
        {
            TreeNode node = treeNode as TreeNode;
            if (node == null)
            {
                // Any argument that is not a TreeNode is rejected with a message naming its type.
                throw new NotSupportedException(string.Format("Run only support {0} treeNode ({1})", typeof(TreeNode).ToString(), treeNode.GetType().ToString()));
            }

            // Only leaves are run; an inner node recurses into each child in order.
            if (node.Nodes.Count == 0)
            {
                // Leaves tagged anything other than "Full" are skipped without a message.
                if ((node.Tag as string) == MethodPresenceEnum.Full.ToString())
                {
                    // Removes every parenthesis, so a text of "(System.Int32)" becomes
                    // "System.Int32", the form GetSignature is compared against.
                    string memberSignature = node.Text.Replace("(", "").Replace(")", "");
                    string nodeFullMethodName = node.Name;
                    // The node key is built from the product type name, so the product prefix is
                    // swapped for the example prefix and the ".Methods" group segment is dropped.
                    // For example "Root.Jaltevio.A.B.Methods.Run" becomes "Root.Examples.A.B.Run".
                    nodeFullMethodName = nodeFullMethodName.Replace("Jaltevio", "Examples");
                    nodeFullMethodName = nodeFullMethodName.Replace(".Methods", "");

                    string memberName;
                    string classFullName;
                    // Plain property keys end with "Properties.Name". For example,
                    // "R.Examples.A.B.Properties.Count" gives member "Count" and class
                    // "Examples.A.B" once the root segment "R" is removed. The root key must not
                    // contain a dot.
                    if (nodeFullMethodName.Contains(".Properties") && !nodeFullMethodName.Contains(".Properties.this"))
                    {
                        nodeFullMethodName = nodeFullMethodName.Replace(".Properties", "");

                        memberName = nodeFullMethodName.Substring(nodeFullMethodName.LastIndexOf(".") + 1);
                        nodeFullMethodName = nodeFullMethodName.Substring(nodeFullMethodName.IndexOf(".") + 1);
                        classFullName = nodeFullMethodName.Substring(0, nodeFullMethodName.LastIndexOf("."));
                    }
                    else
                    {
                        // Keys of methods, constructors and indexers carry one more segment after
                        // the member name. For example, "R.Examples.A.B.Run.z" gives class
                        // "Examples.A.B" and member "Run", and a constructor key gives member
                        // "Constructors".
                        nodeFullMethodName = nodeFullMethodName.Replace(".Properties", "");

                        nodeFullMethodName = nodeFullMethodName.Substring(nodeFullMethodName.IndexOf(".") + 1);
                        nodeFullMethodName = nodeFullMethodName.Substring(0, nodeFullMethodName.LastIndexOf("."));
                        memberName = nodeFullMethodName.Substring(nodeFullMethodName.LastIndexOf(".") + 1);
                        classFullName = nodeFullMethodName.Substring(0, nodeFullMethodName.LastIndexOf("."));
                    }
                    Invoke(classFullName, memberName, memberSignature);
                }
            }
            else
            {
                foreach (TreeNode tn in node.Nodes)
                {
                    Invoke(tn);
                }
            }
        }

        /// <summary>
        /// Invoke Method
        /// </summary>
        /// <param name="className">Class Full Name</param>
        /// <param name="memberName">Member Name - if memberName == "Constructors" invoke all the constructors</param>
        /// <param name="signature">Method Signature, (Method Paramaters Type separated by ",")</param>
        public void Invoke(string className, string memberName, string signature)
        {
            // Used in every message this call produces.
            string fullMethodName = string.Format("{0}.{1}({2})", className, memberName, signature);
            try
            {
                // Only members declared on the type itself are considered, both static and
                // instance.
                BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly;
                foreach (Module module in m_modules)
                {
                    // Only the module whose file path equals the loaded path, ignoring case, is
                    // searched.
                    if (string.Compare(module.FullyQualifiedName, m_assemblyName, true) == 0)
                    {
                        Type[] types = module.GetTypes();
                        foreach (Type type in types)
                        {
                            if (type.FullName == className)
                            {
                                MemberInfo[] members = type.GetMembers(bindingFlags);
                                foreach (MemberInfo memberInfo in members)
                                {
                                    string memberInfoName = memberInfo.Name;
                                    // Indexers are named "this" here so they match the member name
                                    // taken from "Properties.this" node keys.
                                    if ((memberInfo is PropertyInfo) && ((memberInfo as PropertyInfo).GetIndexParameters().Length > 0))
                                    {
                                        memberInfoName = "this";
                                    }
                                    if (memberName == "Constructors")
                                    {
                                        if (memberInfo.MemberType != MemberTypes.Constructor)
                                            continue;
                                    }
                                    else
                                    {
                                        if (memberInfoName != memberName)
                                            continue;
                                    }

                                    if (memberInfo is MethodBase)
                                    {
                                        // Methods and constructors must match the signature text
                                        // exactly; properties are matched by name alone.
                                        if (Internal.GetSignature((memberInfo as MethodBase).GetParameters()) != signature)
                                            continue;
                                    }


                                    // A member marked NotOK is reported as "Failed" with its
                                    // reason and is not run.
                                    object[] attributes = memberInfo.GetCustomAttributes(typeof(NotOKAttribute), false);
                                    if (attributes.Length == 1)
                                    {
                                        FireInvokeEvent(string.Format("Failed: {0} => {1}", fullMethodName, (attributes[0] as NotOKAttribute).Reason));
                                    }
                                    else
                                    {
                                        if (memberInfo is MethodInfo)
                                        {
                                            MethodInfo methodInfo = memberInfo as MethodInfo;
                                            ParameterInfo[] parameterInfos = methodInfo.GetParameters();
                                            // Every argument is null; Invoke passes the default
                                            // value for value-type parameters, for example 0 for
                                            // an int.
                                            object[] arguments = new object[parameterInfos.Length];

                                            object instance = null;
                                            if (!methodInfo.IsStatic)
                                            {
                                                // Instance methods run on a new object made with the
                                                // public parameterless constructor; a type without
                                                // one throws, and the exception is reported below.
                                                instance = Activator.CreateInstance(type);
                                            }

                                            // The return value is discarded; only success or
                                            // failure is reported.
                                            object ret = methodInfo.Invoke(instance, arguments);

                                            FireInvokeEvent(string.Format("Success: {0}", fullMethodName));
                                        }
                                        else if (memberInfo is ConstructorInfo)
                                        {
                                            ConstructorInfo constructorInfo = memberInfo as ConstructorInfo;
                                            // Constructors are run with all-null arguments and
                                            // send no success message.
                                            constructorInfo.Invoke(new object[constructorInfo.GetParameters().Length]);
                                        }
                                        else if (memberInfo is PropertyInfo)
                                        {
                                            PropertyInfo propertyInfo = (memberInfo as PropertyInfo);
                                            // A new instance is created even for static
                                            // properties; indexer arguments are all null.
                                            object instance = Activator.CreateInstance(type);
                                            object[] parameters = new object[propertyInfo.GetIndexParameters().Length];
                                            object result = propertyInfo.GetValue(instance, parameters);
                                            FireInvokeEvent(string.Format("Success: {0}", fullMethodName));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Reflection wraps a failure inside the called member in another exception, so the
                // inner message is preferred when present.
                string mes = e.InnerException != null ? e.InnerException.Message : e.Message;
                if (e.InnerException is global::System.Runtime.InteropServices.SEHException)
                {
                    Jaltevio.System.IException lastE = Library.ErrorManager.LastException;
                    // Cleared after reading so a later native error does not report this one's
                    // details.
                    Library.ErrorManager.LastException = null;
                    if (m_verbose)
                        mes = string.Format(Library.LocalizedString("{0}\n\n   function  = {1}\n   file  = {2} ({3})\n\n Managed context = {4}"), lastE.Text, lastE.FunctionName, lastE.FileName, lastE.LineNumber, e.ToString());
                    else
                        mes = lastE.Text;
                }
                // The catch surrounds the whole search, so an exception stops any remaining
                // matches for this call after one "Error" message.
                FireInvokeEvent(string.Format("Error: {0} => {1}", fullMethodName, mes));
            }
        }
    }
}
