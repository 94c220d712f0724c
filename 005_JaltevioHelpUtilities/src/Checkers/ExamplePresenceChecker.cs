/*
 * Checks that the types in one assembly have a matching type in a reference assembly, and that
 * each public member of the chosen kind (static or instance) has a counterpart of the same
 * signature. The result is shown as a tree. Verify builds a type node per filtered type, skips
 * types and members matched by the exclusion regexes, and tags member nodes with the string
 * VerifyPresence returns, which is "Full" or "None". VerifyPresence also logs counterparts marked
 * NotOK. A reverse pass logs types and methods found only in the reference assembly. The tree is
 * then expanded and m_status recomputed. The constructor creates the TreeView that Verify relies
 * on.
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
    public class ExamplePresenceChecker
    {
        /// <summary>
        /// Root node of the latest Verify run.
        /// </summary>
        private TreeNode m_rootNode;
        private TreeView m_treeView = null;
        /// <summary>
        /// Overwritten by Internal.CompeletedStatus at the end of each Verify; returned by
        /// CompletedStatus.
        /// </summary>
        private Status m_status;
        ContextMenuStrip m_contextMenu = new ContextMenuStrip();
        ToolStripMenuItem m_expandAll = new ToolStripMenuItem("Expand All");


        /// <summary>
        /// Initialize a new instance of Examples Presence checker
        /// </summary>
        public ExamplePresenceChecker()
        {
            // Set through the property so the separator, image list and sorter are applied before
            // the menu is attached.
            TreeView = new TreeView();
            m_status = new Status();
            m_contextMenu.Items.Add(m_expandAll);
            TreeView.ContextMenuStrip = m_contextMenu;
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
                    // The "." separator makes FullPath use dotted segments, matching labels such
                    // as "Methods.Name".
                    m_treeView.PathSeparator = ".";
                    m_treeView.StateImageList = Internal.DefaultImageList;
                    // Assigning a sorter keeps sibling nodes ordered by NodeSorter as they are
                    // inserted.
                    m_treeView.TreeViewNodeSorter = new NodeSorter();
                }
            }
        }

        /// <summary>
        /// Gets last completed status
        /// </summary>
        public Status CompletedStatus
        {
            get { return m_status; }
        }

        /// <summary>
        /// Processes a complete status update for a given node
        /// </summary>
        /// <param name="node">Node to process</param>
        /// <param name="status">Status to update</param>
        public void PartialStatus(TreeNode node, ref Status status)
        {
            // Computes a status for any subtree into the caller's Status; m_status is left
            // unchanged.
            Internal.CompeletedStatus(node, ref status);
        }


        #region Filtre
        /// <summary>
        /// Returns only "Full" or "None". Methods and constructors are found by name (constructors
        /// by parameters alone) and exact parameter types, then their parameter type names are
        /// rechecked. Properties are matched by name, property type and index types. Any other
        /// member kind, or a null typeToVerify, yields "None". A null binder selects the default
        /// binder.
        /// </summary>
        private string VerifyPresence(MemberInfo memberInfo, Type typeToVerify, BindingFlags flags,Binder binder)
        {
            if (typeToVerify == null)
            {
                return MethodPresenceEnum.None.ToString();
            }
            // MethodBase covers both MethodInfo and ConstructorInfo, so one path handles methods
            // and constructors.
            MethodBase methodInfo = memberInfo as MethodBase;
            if (methodInfo != null)
            {
                ParameterInfo[] parameterInfos = methodInfo.GetParameters();
                Type[] types = new Type[parameterInfos.Length];
                for (int i = 0; i < parameterInfos.Length; i++)
                {
                    types[i] = parameterInfos[i].ParameterType;
                }
                // Constructors are looked up without a name, so a type's constructor of the same
                // parameter types matches.
                MethodBase mi = 
                    methodInfo.MemberType != MemberTypes.Constructor?
                    typeToVerify.GetMethod(methodInfo.Name, flags, binder, types, null):
                    typeToVerify.GetConstructor(flags, binder, types, null);

                if (mi != null)
                {
                    ParameterInfo[] parameterInfos2 = mi.GetParameters();
                    // The lookup fixed the parameter count, so both arrays have the same length.
                    // Comparing full names rejects a loose binder match, such as a requested
                    // System.String parameter resolving to System.Object. Equally named types from
                    // different assemblies still count as equal.
                    for (int i = 0; i < parameterInfos.Length; i++)
                    {
                        if (parameterInfos[i].ParameterType.FullName != parameterInfos2[i].ParameterType.FullName)
                        {
                            return MethodPresenceEnum.None.ToString();
                        }
                    }
                    // Exactly one NotOK attribute on the counterpart is logged with its Reason,
                    // but the member is still reported as Full.
                    object[] attributes = mi.GetCustomAttributes(typeof(NotOKAttribute), false);
                    if (attributes.Length == 1)
                    {
                        Events.FireLogEvent(methodInfo.Name + "(" + Internal.GetSignature(methodInfo.GetParameters()) + ")", "NotOK", (attributes[0] as NotOKAttribute).Reason);
                    }
                    return MethodPresenceEnum.Full.ToString();
                }
            }
            else
            {
                PropertyInfo propertyInfo = memberInfo as PropertyInfo;
                if (propertyInfo != null)
                {
                    // Looked up by name, type and index parameter types, so indexers that share
                    // a name are told apart.
                    ParameterInfo[] indexInfos = propertyInfo.GetIndexParameters();
                    Type[] indexTypes = new Type[indexInfos.Length];
                    for (int i = 0; i < indexInfos.Length; i++)
                    {
                        indexTypes[i] = indexInfos[i].ParameterType;
                    }
                    // GetProperty returns null when no property has that name, type and index
                    // signature.
                    PropertyInfo pi = typeToVerify.GetProperty(propertyInfo.Name, propertyInfo.PropertyType, indexTypes);
                    if (pi != null)
                    {
                        // Full is returned only when the property types are identical.
                        if (pi.PropertyType == propertyInfo.PropertyType)
                            return MethodPresenceEnum.Full.ToString();
                    }
                }
            }
            // Reached for properties not found, for member kinds other than methods, constructors
            // and properties, and for method lookups that failed.
            return MethodPresenceEnum.None.ToString();

        }
        #endregion



        /// <summary>
        /// Verifies informations
        /// </summary>
        /// <param name="assembly1">Assembly to check against</param>
        /// <param name="assembly2">Assembly to check</param>
        /// <param name="filter">A regex filter</param>
        /// <param name="nameSearch">Name to replace in the compare class name</param>
        /// <param name="nameReplace">Name to add in the compare class name</param>
        /// <param name="key">Key for root tree nde</param>
        /// <param name="text">Text of tree root node</param>
        /// <param name="staticOnly">Check static members only, instance members otherwise</param>
        /// <param name="typeExclusionFilters">Regex filters of the types to skip</param>
        /// <param name="memberExclusionFilters">Regex filters of the members to skip</param>
        /// <param name="clear">Clear all the examples in the tree before veriifying</param>
        public void Verify(Assembly assembly1,
            Assembly assembly2,
            string filter,
            string nameSearch,
            string nameReplace,
            string key,
            string text,
            bool staticOnly,
            string[] typeExclusionFilters,
            string[] memberExclusionFilters,
            bool clear)
        {
            Module[] modules = assembly2.GetModules(false);

            if (clear)
            {
                m_treeView.Nodes.Clear();
            }
            // The key becomes the root's Name, the first dotted segment in every node key below
            // it.
            m_rootNode = m_treeView.Nodes.Add(key, text);


            TreeNode typeTreeNode = null;
            TreeNode memberTreeNode = null;


            // DeclaredOnly leaves out inherited members, and staticOnly selects a single kind, so
            // one run covers either static or instance members. Constructors are instance members
            // and appear only when staticOnly is false. The same flags drive the reverse pass.
            BindingFlags flags = BindingFlags.DeclaredOnly | 
                                    BindingFlags.Public |
                                    (staticOnly ? BindingFlags.Static : BindingFlags.Instance);
            foreach (Module module in assembly2.GetModules(false))
            {
                foreach (Type type in module.GetTypes())
                {
                    string eliminateSpecial = type.FullName;
                    if (!Regex.IsMatch(eliminateSpecial, filter)) continue;
                    // Match is true when any exclusion regex matches; a null exclusion array
                    // excludes nothing.
                    if (Match(eliminateSpecial, typeExclusionFilters, false)) continue;

                    // Unlike DOMPresenceChecker, type names containing "Interop" are not skipped
                    // here.
                    typeTreeNode = Internal.CreateNode(m_rootNode, eliminateSpecial);
                    typeTreeNode.Tag = MethodPresenceEnum.None.ToString();

                    // Maps the name through nameSearch to nameReplace and looks it up in the
                    // reference assembly, ignoring case; null when absent.
                    Type type2 = assembly1.GetType(eliminateSpecial.Replace(nameSearch, nameReplace), false, true);

                    if (type2 == null)
                    {
                        global::System.Diagnostics.Debug.WriteLine("ERR => Class " + eliminateSpecial + " not defined");
                    }


                    MemberInfo[] members = type.GetMembers(flags);
                    if (members.Length == 0)
                    {
                        // A type with no members of the selected kind is graded on its
                        // counterpart's existence alone.
                        typeTreeNode.Tag = (type2 == null ? MethodPresenceEnum.None.ToString() : MethodPresenceEnum.Full.ToString());
                        memberTreeNode = null;
                    }

                    // The recreated "Enums." node is tagged None and receives no member nodes in
                    // this class.
                    if (type.IsEnum)
                    {
                        TreeNode tnParent = typeTreeNode.Parent;
                        typeTreeNode.Remove(); //does not work for root
                        typeTreeNode = Internal.CreateNode(tnParent, "Enums." + typeTreeNode.Text);    // in order to have top the enums...
                        typeTreeNode.Tag = MethodPresenceEnum.None.ToString();
                    }
                    else if (type.IsGenericType)
                    {
                        // Generic types are graded only on whether the counterpart type exists.
                        typeTreeNode.Tag = (type2 != null ? MethodPresenceEnum.Full.ToString() : MethodPresenceEnum.None.ToString());
                    }
                    else
                    {
                        foreach (MemberInfo memberInfo in members)
                        {
                            string memberName = memberInfo.Name;
                            // Member exclusion regexes test the bare member name; for example,
                            // "^Equals$" drops every Equals overload.
                            if (Match(memberName, memberExclusionFilters, false)) continue;
                            // Members marked EditorBrowsableState.Never are skipped; only the
                            // first attribute's state is read.
                            EditorBrowsableAttribute[] editorBrowsableAttributes = (EditorBrowsableAttribute[])memberInfo.GetCustomAttributes(typeof(EditorBrowsableAttribute), false);
                            if (editorBrowsableAttributes.Length != 0)
                            {
                                if (editorBrowsableAttributes[0].State == EditorBrowsableState.Never)
                                {
                                    continue;
                                }
                            }
                            switch (memberInfo.MemberType)
                            {
                                case MemberTypes.Property:
                                        PropertyInfo pi = memberInfo as PropertyInfo;
                                        // Plain properties get a node with no extra text. Every
                                        // indexer is labelled "Properties.this", with its index
                                        // parameter types in brackets as the text.
                                        if(pi.GetIndexParameters().Length == 0)
                                        {
                                            TreeNode propertyTreeNode = Internal.CreateNode(typeTreeNode, "Properties." + memberInfo.Name,null);
                                            // The property branch of VerifyPresence ignores the
                                            // flags and binder, and looks up public properties by
                                            // signature.
                                            propertyTreeNode.Tag = VerifyPresence(pi, type2, flags, null);
                                            Internal.UpdateNodeStatus(propertyTreeNode.Parent);
                                        }
                                        else
                                        {
                                            TreeNode propertyTreeNode = Internal.CreateNode(typeTreeNode, "Properties.this", "[" + Internal.GetSignature(pi.GetIndexParameters()) + "]");
                                            propertyTreeNode.Tag = VerifyPresence(pi, type2, flags, null);
                                            Internal.UpdateNodeStatus(propertyTreeNode.Parent);
                                        }
                                    break;

                                case MemberTypes.Constructor:
                                case MemberTypes.Method:
                                    MethodBase mbInfo = memberInfo as MethodBase;

                                    string p = (memberInfo.MemberType == MemberTypes.Method ? "Methods." + memberInfo.Name : "Constructors");
                                    // Method and constructor nodes are not refreshed one by one;
                                    // the type node is refreshed once after the loop.
                                    memberTreeNode = Internal.CreateNode(typeTreeNode, p, "(" + Internal.GetSignature(mbInfo.GetParameters()) + ")");
                                    memberTreeNode.Tag = VerifyPresence(mbInfo, type2, flags,null);
                                    break;

                                // Events are listed by GetMembers but produce no node.
                                case MemberTypes.Event:
                                    break;
                            }
                        }
                    }
                    // With no member node, the root is refreshed; otherwise the last member node's
                    // parent is refreshed.
                    if (memberTreeNode == null)
                    {
                        Internal.UpdateNodeStatus(typeTreeNode.Parent);
                    }
                    else
                    {
                        Internal.UpdateNodeStatus(memberTreeNode.Parent);
                    }
                }
            }


            foreach (Module module in assembly1.GetModules(false))
            {
                foreach (Type type in module.GetTypes())
                {
                    // Reverse mapping: nameReplace back to nameSearch, so the filter and
                    // exclusions apply to the checked assembly's naming.
                    string name = type.FullName.Replace(nameReplace, nameSearch);
                    string eliminateSpecial = name;
                    if (!Regex.IsMatch(eliminateSpecial, filter)) continue;

                    if (Match(eliminateSpecial, typeExclusionFilters, false)) continue;


                    // Case-insensitive lookup in the checked assembly; null when absent.
                    Type type2 = assembly2.GetType(eliminateSpecial, false, true);
                    if (type2 == null)
                    {
                        Events.FireLogEvent(eliminateSpecial, "Not Found", "only in " + assembly1.FullName);
                    }
                    else
                    {
                        // Only methods of the selected kind declared on the reference type are
                        // compared. The binder's name arguments are swapped for this direction.
                        MethodInfo[] methodInfos = type.GetMethods(flags);
                        foreach (MethodInfo methodInfo in methodInfos)
                        {
                            ParameterInfo[] parameterInfos = methodInfo.GetParameters();
                            Type[] types = new Type[parameterInfos.Length];
                            for (int i = 0; i < parameterInfos.Length; i++)
                            {
                                types[i] = parameterInfos[i].ParameterType;
                            }
                            MethodInfo mi = type2.GetMethod(methodInfo.Name, flags, new NoImplicitConversionBinder(nameReplace,nameSearch), types, null);
                            if (mi == null)
                            {
                                // The log entry names the method and its parameters only, without
                                // the type.
                                Events.FireLogEvent(methodInfo.Name + "(" + Internal.GetSignature(methodInfo.GetParameters()) + ")", "Not Found", "only in " + assembly1.FullName);
                            }
                        }
                    }
                }
            }

            // The whole tree is expanded before the final status is computed over the root.
            m_treeView.ExpandAll();
            Internal.CompeletedStatus(m_rootNode, ref m_status);
        }






        private void OnExpandAllClick(object sender, EventArgs e)
        {
            if (TreeView.SelectedNode != null)
                Expand(TreeView.SelectedNode);
        }

        /// <summary>
        /// Expands this node and then each descendant, depth first.
        /// </summary>
        private void Expand(TreeNode node)
        {
            node.Expand();
            foreach (TreeNode tn in node.Nodes)
            {
                this.Expand(tn);
            }
        }

        /// <summary>
        /// Returns true when at least one regex matches str, and false for an empty array.
        /// defaultReturnValue is returned only when filters is null.
        /// </summary>
        private bool Match(string str, string[] filters, bool defaultReturnValue)
        {
            if (filters == null) return defaultReturnValue;
            bool ret = false;
            foreach (string filter in filters)
            {
                if (Regex.IsMatch(str, filter))
                {
                    ret = true;
                }
            }
            return ret;
        }
    }
}
