/*
 * Compares the public surface of the types in one or more assembly files against same-named types
 * in a reference assembly, and shows the result as a tree. Verify loads the files and adds a root
 * node. For each type that matches the filter it maps the type name through nameSearch to
 * nameReplace, finds the counterpart, and adds member nodes whose Tag holds a MethodPresenceEnum
 * name; VerifyPresence decides the tag for methods, accessors and constructors. A second pass runs
 * from the reference assembly back to the checked files and only logs what is missing. The status
 * is then recomputed into m_status for CompletedStatus. The constructor sets up the TreeView
 * before any Verify call, which assumes it is present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Windows.Forms;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Jaltevio.HelpUtilities.Checkers
{
    /// <summary>
    /// Gives Examples Checkers
    /// </summary>
    public class DOMPresenceChecker
    {
        /// <summary>
        /// Root node added by the latest Verify call; every type node of that run is created below
        /// it.
        /// </summary>
        private TreeNode m_rootNode;
        private TreeView m_treeView = null;
        /// <summary>
        /// Filled by Internal.CompeletedStatus at the end of each Verify; until then it is the
        /// freshly constructed Status.
        /// </summary>
        private Status m_status;
        /// <summary>
        /// Context menu attached to the tree; its only item is m_expandAll.
        /// </summary>
        ContextMenuStrip m_contextMenu = new ContextMenuStrip();
        ToolStripMenuItem m_expandAll = new ToolStripMenuItem("Expand All");


        /// <summary>
        /// Initialize a new instance of Examples checker
        /// </summary>
        public DOMPresenceChecker()
        {
            // Assigned through the property rather than the field, so the setter's separator,
            // image list and sorter are applied to the new tree.
            TreeView = new TreeView();
            m_status = new Status();
            m_contextMenu.Items.Add(m_expandAll);
            TreeView.ContextMenuStrip = m_contextMenu;
            // Wired after the menu is attached; the handler acts on whichever node is selected
            // when the item is clicked.
            m_expandAll.Click += new EventHandler(OnExpandAllClick);

        }

        /// <summary>
        /// TreeView property
        /// </summary>
        public TreeView TreeView
        {
            get { return m_treeView; }
            set
            {
                if (m_treeView != null)
                {
                }
                m_treeView = value;
                if (m_treeView != null)
                {
                    // With "." as separator, a node's FullPath joins the node texts with dots,
                    // matching the dotted labels such as "Properties.Name".
                    m_treeView.PathSeparator = ".";
                    m_treeView.StateImageList = Internal.DefaultImageList;
                    // Assigning a sorter makes the tree keep sibling nodes ordered by NodeSorter
                    // as they are added.
                    m_treeView.TreeViewNodeSorter = new NodeSorter();
                }
            }
        }

        /// <summary>
        /// Gets last completed status
        /// </summary>
        public Status CompletedStatus
        {
            // Returns the value written by the last Verify; calling PartialStatus does not change
            // it.
            get { return m_status; }
        }

        /// <summary>
        /// Processes a complete status update for a given node
        /// </summary>
        /// <param name="node">Node to process</param>
        /// <param name="status">Status to update</param>
        public void PartialStatus(TreeNode node, ref Status status)
        {
            // Computes the same kind of status as Verify does, but for any subtree, such as one
            // type node, and into the caller's own Status.
            Internal.CompeletedStatus(node, ref status);
        }


        #region Filtre
        /// <summary>
        /// Returns "None", "Incomplete", "Partial" or "Full". It finds the member in typeToVerify
        /// by name and exact parameter types, using a NoImplicitConversionBinder built from
        /// nameSearch and nameReplace. A found method is then graded by its attributes; a
        /// constructor is only Full or None. memberType selects the cast, so it must describe the
        /// object passed; any value other than Method is handled as a constructor.
        /// </summary>
        private string VerifyPresence(object methodOrConstructorInfo, MemberTypes memberType, Type typeToVerify, string nameSearch, string nameReplace)
        {
            // A missing counterpart type makes every member absent.
            if (typeToVerify == null)
            {
                return MethodPresenceEnum.None.ToString();
            }

            // Only public members of the counterpart can be found; non-public ones count as
            // absent.
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public;

            MethodInfo methodInfo = null;
            ConstructorInfo constructorInfo = null;
            ParameterInfo[] parameterInfos;

            if (memberType == MemberTypes.Method)
            {
                methodInfo = methodOrConstructorInfo as MethodInfo;
                parameterInfos = methodInfo.GetParameters();
            }
            else
            {
                constructorInfo = methodOrConstructorInfo as ConstructorInfo;
                parameterInfos =constructorInfo.GetParameters();
            }
            // The full parameter type list is passed to the lookup so overloads stay distinct; for
            // example, Draw(int) and Draw(string) are checked separately.
            Type[] types = new Type[parameterInfos.Length];
            for (int i = 0; i < parameterInfos.Length; i++)
            {
                types[i] = parameterInfos[i].ParameterType;
            }
            if (memberType == MemberTypes.Method)
            {
                // GetMethod returns null when nothing matches; the binder receives the same name
                // mapping used for the type, in the same direction.
                MethodInfo mi = typeToVerify.GetMethod(methodInfo.Name, flags, new NoImplicitConversionBinder(nameSearch, nameReplace), types, null);
                if (mi != null)
                {
                    // ToCompleteAttribute is tested first, so a method carrying both attributes is
                    // Incomplete. Only attributes declared on the method itself count, because
                    // inherit is false.
                    if (mi.GetCustomAttributes(typeof(ToCompleteAttribute), false).Length > 0)
                        return MethodPresenceEnum.Incomplete.ToString();
                    else if (mi.GetCustomAttributes(typeof(ToModify), false).Length > 0)
                        return MethodPresenceEnum.Partial.ToString();
                    else
                        return MethodPresenceEnum.Full.ToString();
                }
                else
                    return MethodPresenceEnum.None.ToString();
            }
            else
            {
                // Constructors are located by parameter types alone, and their attributes are not
                // examined.
                ConstructorInfo mi = typeToVerify.GetConstructor(flags, new NoImplicitConversionBinder(nameSearch, nameReplace), types, null);
                return (mi != null ? MethodPresenceEnum.Full.ToString() : MethodPresenceEnum.None.ToString());
            }
        }
        #endregion


        /// <summary>
        /// Verifies informations
        /// </summary>
        /// <param name="assembly1">Assembly to check against</param>
        /// <param name="assembly2Names">File names of the assemblies to check</param>
        /// <param name="filter">A regex filter</param>
        /// <param name="nameSearch">Name to replace in the compare class name</param>
        /// <param name="nameReplace">Name to add in the compare class name</param>
        /// <param name="key">Key for root tree node</param>
        /// <param name="text">Text of tree root node</param>
        /// <param name="clear">Clear the tree before verifying</param>
        public void Verify(Assembly assembly1,
            string[] assembly2Names, 
            string filter,
            string nameSearch,
            string nameReplace,
            string key,
            string text,
            bool clear)
        {

            // Every file is loaded before the tree is touched, so a path that cannot be loaded
            // throws and leaves the tree unchanged.
            Assembly[] assemblies = new Assembly[assembly2Names.Length];
            for (int i = 0; i < assembly2Names.Length; i++)
            {
                assemblies[i] = Assembly.LoadFrom(assembly2Names[i]);
            }
            // Without clear, the new root is added beside the roots of earlier runs.
            if (clear)
            {
                m_treeView.Nodes.Clear();
            }
            // The key becomes the root node's Name, which is the first dotted segment that
            // MethodInvoker strips from node keys.
            m_rootNode = m_treeView.Nodes.Add(key, text);

            TreeNode typeTreeNode = null;
            TreeNode memberTreeNode = null;

            // Without DeclaredOnly, GetMembers also returns inherited public instance members; the
            // module test further down removes those declared elsewhere.
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public;


            foreach (Assembly assembly in assemblies)
            {
                // Passing false excludes resource modules.
                foreach(Module module in assembly.GetModules(false))
                {
                    foreach (Type type in module.GetTypes())
                    {
                        // IsMatch searches anywhere in the name, so a filter such as "Shapes"
                        // matches "A.Shapes.Circle". Any type whose full name contains "Interop"
                        // is skipped in this pass only.
                        if (Regex.IsMatch(type.FullName, filter) && !type.FullName.Contains("Interop"))
                        {
                            if (m_rootNode != null)
                            {
                                typeTreeNode = Internal.CreateNode(m_rootNode, type.FullName);
                                typeTreeNode.Tag = MethodPresenceEnum.None.ToString();
                            }

                            // Every occurrence of nameSearch is replaced. For example, with
                            // nameSearch "X" and nameReplace "Y", "X.Shapes.Circle" is looked up
                            // as "Y.Shapes.Circle". The lookup ignores case and returns null
                            // instead of throwing.
                            Type type2 = assembly1.GetType(type.FullName.Replace(nameSearch, nameReplace), false, true);

                            if (type2 == null)
                            {
                                // A missing counterpart is only written to debug output. The type
                                // node keeps None, and a non-enum type then gets no member nodes,
                                // because public_ancestor stays false.
                                global::System.Diagnostics.Debug.WriteLine("ERR => Class " + type.FullName + " not defined");
                            }


                            MemberInfo[] members = type.GetMembers(flags);

                            // A type with no public members is graded directly: Full if its
                            // counterpart exists, None otherwise.
                            if (members.Length == 0)
                            {
                                typeTreeNode.Tag = (type2 == null ? MethodPresenceEnum.None.ToString() : MethodPresenceEnum.Full.ToString());
                                memberTreeNode = null;
                            }


                            // Enum nodes are rebuilt under the same parent with an "Enums."
                            // prefix. The old node's Text is still readable after Remove, so it
                            // can supply the new label.
                            if (type.IsEnum)
                            {
                                if (m_rootNode != null)
                                {
                                    TreeNode tnParent = typeTreeNode.Parent;
                                    typeTreeNode.Remove(); //does not work for root
                                    typeTreeNode = Internal.CreateNode(tnParent, "Enums." + typeTreeNode.Text);    // in order to have top the enums...
                                    typeTreeNode.Tag = MethodPresenceEnum.None.ToString();
                                }
                                FieldInfo[] fieldInfos = type.GetFields();
                                foreach (FieldInfo fi in fieldInfos)
                                {
                                    // The SpecialName test drops the enum's internal value__ field
                                    // and keeps only the named constants.
                                    if ((fi.Attributes & FieldAttributes.SpecialName) != FieldAttributes.SpecialName)
                                    {
                                        // Enum constants are compared by name only; their numeric
                                        // values are not checked.
                                        FieldInfo fi2 = type2 == null ? null : type2.GetField(fi.Name);

                                        bool present = fi2 != null;

                                        string memberLabel = fi.Name;

                                        if (m_rootNode != null)
                                        {
                                            memberTreeNode = Internal.CreateNode(typeTreeNode, memberLabel);
                                            memberTreeNode.Tag = present ? MethodPresenceEnum.Full.ToString() : MethodPresenceEnum.None.ToString();
                                            // The type node's status is refreshed after each
                                            // member node is added.
                                            Internal.UpdateNodeStatus(memberTreeNode.Parent);
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // Generic types are graded only on whether the counterpart type
                                // exists; no member nodes are built for them.
                                if (type.IsGenericType)
                                {
                                    typeTreeNode.Tag = (type2 != null ? MethodPresenceEnum.Full.ToString() : MethodPresenceEnum.None.ToString());
                                }
                                else
                                {
                                    foreach (MemberInfo memberInfo in members )
                                    {
                                        // True only when a counterpart exists and the member is
                                        // declared in the module being scanned. Members inherited
                                        // from other modules, such as those of System.Object, are
                                        // therefore left out.
                                        bool public_ancestor = type2 != null && memberInfo.Module == module;

                                        bool removeMember = false;

                                        // Property accessors and event methods are reached through
                                        // their PropertyInfo or EventInfo, so methods named like
                                        // "get_Count" are skipped here. "getCount" does not match
                                        // the anchored pattern and is kept.
                                        if (Regex.IsMatch(memberInfo.Name, "^(get|set|add|remove|raise)_"))
                                            removeMember = true;

                                        if (public_ancestor && !removeMember)
                                        {
                                            // Members marked EditorBrowsableState.Never are hidden
                                            // from the tree. Only the first such attribute is
                                            // read, and states like Advanced are kept.
                                            EditorBrowsableAttribute[] editorBrowsableAttributes =(EditorBrowsableAttribute[])memberInfo.GetCustomAttributes(typeof(EditorBrowsableAttribute), false);
                                            if (editorBrowsableAttributes.Length!=0)
                                            {
                                                if (editorBrowsableAttributes[0].State== EditorBrowsableState.Never)
                                                {
                                                    continue;
                                                }
                                            }

                                            switch (memberInfo.MemberType)
                                            {
                                                case MemberTypes.Property:
                                                    PropertyInfo pi = memberInfo as PropertyInfo;
                                                    MethodInfo mInfo;
                                                    // GetGetMethod() without arguments returns only a
                                                    // public getter. A property with a non-public getter
                                                    // has CanRead true but a null getter, and gets no
                                                    // get node.
                                                    if (pi.CanRead && pi.GetGetMethod() != null)
                                                    {
                                                        mInfo = pi.GetGetMethod();
                                                        // The getter is checked as a method, so the
                                                        // counterpart needs a public get_ method with the
                                                        // same index parameter types.
                                                        string result = VerifyPresence(mInfo, MemberTypes.Method, type2, nameSearch, nameReplace);
                                                        if (m_rootNode != null)
                                                        {
                                                            // The node text shows the getter's return type
                                                            // followed by its index parameters, if any.
                                                            memberTreeNode = Internal.CreateNode(typeTreeNode, "Properties." + memberInfo.Name, mInfo.ReturnType.FullName.ToString() + " get(" + Internal.GetSignature(mInfo.GetParameters()) + ")");
                                                            memberTreeNode.Tag = result;
                                                            Internal.UpdateNodeStatus(memberTreeNode.Parent);
                                                        }
                                                        else
                                                        {

                                                        }
                                                    }
                                                    if (pi.CanWrite && pi.GetSetMethod() != null)
                                                    {
                                                        // The setter's parameters include the value
                                                        // parameter after any index parameters, so its
                                                        // lookup and text both carry it.
                                                        mInfo = pi.GetSetMethod();
                                                        string result = VerifyPresence(mInfo, MemberTypes.Method, type2, nameSearch, nameReplace);
                                                        if (m_rootNode != null)
                                                        {
                                                            memberTreeNode = Internal.CreateNode(typeTreeNode, "Properties." + memberInfo.Name, "set(" + Internal.GetSignature(mInfo.GetParameters()) + ")");
                                                            memberTreeNode.Tag = result;
                                                            Internal.UpdateNodeStatus(memberTreeNode.Parent);
                                                        }
                                                        else
                                                        {

                                                        }
                                                    }
                                                    break;
                                                case MemberTypes.Constructor:
                                                case MemberTypes.Method:

                                                    // Constructors and methods share this path; the
                                                    // member's own MemberType tells VerifyPresence which
                                                    // lookup to use.
                                                    string result1 = VerifyPresence(memberInfo, memberInfo.MemberType, type2, nameSearch, nameReplace);

                                                    if (m_rootNode != null)
                                                    {
                                                        // All constructors of a type fall under one
                                                        // "Constructors" label, and all overloads of a
                                                        // method under "Methods." plus its name; the
                                                        // parameter text tells them apart.
                                                        string p = (memberInfo.MemberType == MemberTypes.Method ? "Methods." + memberInfo.Name : "Constructors");
                                                        memberTreeNode = Internal.CreateNode(typeTreeNode, p, "(" + Internal.GetSignature((memberInfo as MethodBase).GetParameters(), ParamameterNamingMethodEnum.pnmNone) + ")");
                                                        memberTreeNode.Tag = result1;
                                                        Internal.UpdateNodeStatus(memberTreeNode.Parent);
                                                    }
                                                    else
                                                    {
                                                    }
                                                    break;
                                                case MemberTypes.Event:
                                                    EventInfo ei = memberInfo as EventInfo;
                                                    // Events are matched by name only; the handler type
                                                    // is not compared.
                                                    EventInfo ei2 = type2 == null ? null : type2.GetEvent(ei.Name);

                                                    bool present2 = ei2 != null;
                                                    if (m_rootNode != null)
                                                    {
                                                        string memberLabel2 = "Events." + ei.Name;
                                                        memberTreeNode = Internal.CreateNode(typeTreeNode, memberLabel2);
                                                        memberTreeNode.Tag = present2 ? MethodPresenceEnum.Full.ToString() : MethodPresenceEnum.None.ToString();
                                                        Internal.UpdateNodeStatus(memberTreeNode.Parent);
                                                    }
                                                    else
                                                    {
                                                        global::System.Diagnostics.Debug.WriteLine(string.Format("{0}{1}{2} present", present2 ? "" : "ERR => ", ei.Name, present2 ? "" : " not"));
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }


                            }
                            // When no member node was made for this type, the root is refreshed
                            // here. Otherwise the refresh already happened after each member.
                            if (memberTreeNode == null)
                            {
                                Internal.UpdateNodeStatus(typeTreeNode.Parent);
                            }
                        }
                    }
                }
            }

            // Reverse pass: reference types are mapped back through nameReplace to nameSearch, and
            // the filter is applied to the mapped name. The "Interop" exclusion is not applied
            // here.
            foreach (Module module in assembly1.GetModules(false))
            {
                foreach (Type type in module.GetTypes())
                {
                    if (Regex.IsMatch(type.FullName.Replace(nameReplace,nameSearch), filter))
                    {
                        Type type2 = null;
                        // The first checked assembly that holds the mapped name wins; later
                        // assemblies are not searched.
                        foreach (Assembly assembly in assemblies)
                        {
                            type2 = assembly.GetType(type.FullName.Replace(nameReplace, nameSearch), false, true);
                            if (type2 != null)
                                break;
                        }
                        if (type2 == null)
                        {
                            // Types found only in the reference assembly are reported through
                            // Events.FireLogEvent, not added to the tree.
                            Events.FireLogEvent(type.FullName.Replace(nameReplace, nameSearch), "Not Found", "only in " + assembly1.FullName);
                        }
                        else
                        {
                            // This pass compares methods only, including property accessors and
                            // inherited public instance methods. The binder's name arguments are
                            // swapped to match the reverse direction.
                            MethodInfo[] methodInfos = type.GetMethods(flags);
                            foreach (MethodInfo methodInfo in methodInfos)
                            {
                                ParameterInfo[] parameterInfos = methodInfo.GetParameters();
                                Type[] types = new Type[parameterInfos.Length];
                                for (int i = 0; i < parameterInfos.Length; i++)
                                {
                                    types[i] = parameterInfos[i].ParameterType;
                                }
                                MethodInfo mi = type2.GetMethod(methodInfo.Name, flags, new NoImplicitConversionBinder(nameReplace, nameSearch), types, null);
                                if (mi == null)
                                {
                                    // The log entry uses the checked type's name together with the
                                    // reference method's name and parameters.
                                    Events.FireLogEvent(type2.FullName + "." + methodInfo.Name + "(" + Internal.GetSignature(methodInfo.GetParameters()) + ")", "Not Found", "only in " + assembly1.FullName);
                                }
                            }

                        }
                    }

                }
            }


            // The status is computed once, after both passes, over the whole root.
            Internal.CompeletedStatus(m_rootNode, ref m_status);
        }



        /// <summary>
        /// Does nothing when no node is selected.
        /// </summary>
        private void OnExpandAllClick(object sender, EventArgs e)
        {
            if (TreeView.SelectedNode != null)
                Expand(TreeView.SelectedNode);
        }

        /// <summary>
        /// Expands the node and then each descendant, depth first.
        /// </summary>
        private void Expand(TreeNode node)
        {
            node.Expand();
            foreach (TreeNode tn in node.Nodes)
            {
                this.Expand(tn);
            }
        }



    }
}
