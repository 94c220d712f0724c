using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Windows;


namespace Jaltevio.Commands
{
    /// <summary>
    /// This is a unified command interface for DotNet and SDK applications.
    /// </summary>
    public class CommandCenter
    {
        public CommandCenter(LIString prefix)
        {
            m_prefix = prefix;
            m_prefixLength = m_prefix.Value.Length;
            // The root node is named by the prefix, so every full name in the tree starts with it.
            // For example, prefix "App" and item "File.Open" give the full name "App.File.Open".
            // The last argument is the root's NodeOptions, noNone.
            m_rootNode = new Node(this, prefix.Value, prefix.Value, null, NodeOptionsEnum.noNone);
        }

        public LIString Prefix
        {
            get { return m_prefix; }
        }

        /// <summary>
        /// The node representation in the command center. The root node has the name
        /// of the app, which is also the prefix to the command.
        /// </summary>
        public class Node : IPropertyChangeEvents
        {
            public Node(CommandCenter commandCenter, string name, string fullName, Node parent, NodeOptionsEnum nodeOptions)
            {
                m_commandCenter = commandCenter;
                m_name = name;
                m_fullName = fullName;
                m_parent = parent;
                NodeOptions = nodeOptions;
                // A child of the root has no first non-root ancestor, so the field stays null. Any
                // deeper node walks up to the node just under the root. For example, for
                // "App.File.Recent.One" the walk ends at "File".
                if (parent != null && parent.Parent != null)
                {
                    m_firstNonRootAncester = parent;
                    while (m_firstNonRootAncester.Parent.Parent != null)
                    {
                        m_firstNonRootAncester = m_firstNonRootAncester.Parent;
                    }
                }
            }

            public Node(CommandCenter commandCenter, string name, string fullName, Node parent) : this(commandCenter, name, fullName, parent, NodeOptionsEnum.noNone)
            {
                // A node made this way takes its parent's options. This is how the options of an
                // inner path node flow down to the nodes created under it.
                NodeOptions = parent.NodeOptions;
            }

            public Node(string name)
            {
                m_name = name;
            }

            /// <summary>
            /// Find a node by name and create the node if it is not found. Names
            /// are broken into parts according to the "." character. All parts must exist or be
            /// created. If any part is missing then the node and any nodes needed to reach the
            /// node will be created.
            /// </summary>
            /// <param name="name">The composite name of the node being found or created.
            /// The name is composed by a sequence of tokens separate by a "." character.</param>
            /// <param name="newNodes">If new nodes are created then newly created node are added to the collection</param>
            /// <returns>Then node with the given name. If any tokens are in the name that correspond to nodes
            /// that do not exist then new nodes will be created as necessary for the entire path.</returns>
            public Node GetChild(string name, NodeCollection newNodes)
            {
                // Lookup and creation work one dot-separated token at a time. A name without a dot
                // is matched only against direct children by the exact token.
                Node node = null;
                var firstDot = name.IndexOf('.');
                if (firstDot < 0)
                {
                    foreach (var child in m_children)
                    {
                        if (child.m_name == name)
                        {
                            return child;
                        }
                    }
                    // The new node's full name is this node's full name, a dot and the token.
                    // CreateNode gives it m_nextText as both its default text and its current
                    // text.
                    node = CreateNode(name, m_fullName + "." + name, this);
                    if (newNodes != null)
                    {
                        newNodes.Add(node);
                    }
                    m_children.Add(node);
                    // A new child changes this node's Enabled, which now depends on its children.
                    // The change may travel up through the ancestors.
                    UpdateEnabled();
                }
                else
                {
                    var firstName = name.Substring(0, firstDot);
                    Node firstChildNode;
                    // While the leading tokens are resolved, m_nextText is held at null, so the
                    // template text goes only to the final token's node. The value is put back
                    // when the using block ends. For example, in "File.Export.Png" only "Png" gets
                    // the item text.
                    using (new PropertyRestore(typeof(Node), nameof(m_nextText), null))
                    {
                        firstChildNode = GetChild(firstName, newNodes);
                    }
                    var secondName = name.Substring(firstDot + 1, name.Length - firstDot - 1);
                    // The rest of the name is resolved from the first child, one level at a time.
                    // A name that ends in a dot or holds ".." makes an empty-named node.
                    node = firstChildNode.GetChild(secondName, newNodes);
                }

                return node;
            }


            /// <summary>
            /// Add a command to this node
            /// </summary>
            /// <param name="command">The command to add</param>
            /// <param name="commands">The collection object that holds the command</param>
            public void Add(ICommand command, ICommandCollection commands)
            {
                // The command in Tags keeps the node alive in CheckRemove. A tooltip from the
                // command replaces any tooltip from a template.
                this.Tags.Add(command);
                if (command.ToolTip != null)
                {
                    this.ToolTip = command.ToolTip.LocalizedString;
                }
                (command as IPropertyChangeEvents).PropertyChanged += OnCommandPropertyChanged;
                UpdateEnabled();
                UpdateChecked();
            }

            /// <summary>
            /// Remove the given commad from this node 
            /// </summary>
            /// <param name="command">The command to remove</param>
            /// <param name="commands">The command collection where this command was found</param>
            public void Remove(ICommand command, ICommandCollection commands)
            {
                // The command must leave Tags before CheckRemove runs, or the node would never
                // count as empty.
                this.m_tags.Remove(command);
                (command as IPropertyChangeEvents).PropertyChanged -= OnCommandPropertyChanged;
                UpdateEnabled();
                UpdateChecked();
                CheckRemove();
            }

            /// <summary>
            /// Add the node described by the item to this node. The template must
            /// be given because a node may be needed as a parent to this node.
            /// </summary>
            /// <param name="item">The item metadata that defines this node</param>
            /// <param name="tempate">The template that this item belongs to</param>
            public void Add(Template.Item item, Template template)
            {
                // The item's values overwrite the node's values. When several templates supply the
                // same node, the last one added wins. Setting NodeOptions with noAlwaysEnabled
                // also forces Enabled to true.
                Text = item.Text;
                Bitmap = item.Bitmap;
                BitmapChecked = item.BitmapChecked;
                ToolTip = item.ToolTip;
                NodeOptions = item.NodeOptions;
                this.Tags.Add(template); // Store this template so if everything from this template is removed then this node will be removed.
                this.Tags.Add(item);     // Store this item
            }

            /// <summary>
            /// Remove an item from this node. The item may never be added since other plugins
            /// that have been removed may also have provided nodes to this node.
            /// This method will remove the node if the node added by this item is not needed.
            /// </summary>
            /// <param name="item">The item with the node metadata to be removed</param>
            /// <param name="template">The template the item is a part of</param>
            public void Remove(Template.Item item, Template template)
            {
                // Only the template leaves Tags. The item stays, and CheckRemove counts only
                // commands and templates. A node still held by another template or a command
                // survives.
                this.Tags.Remove(template);
                CheckRemove();
            }
            
            /// <summary>
            /// When true, a node with no active command goes back to the template's default text in
            /// UpdateEnabled.
            /// </summary>
            public bool ResetText { get; set; } = true;

            public Node FirstNonRootAncester
            {
                get { return m_firstNonRootAncester; }
            }

            public event PropertyChangingEventHandler PropertyChanging
            {
                add
                {
                    if (m_propertyChanging == null)
                    {
                        m_propertyChanging = new WeakMulticastDelegate();
                    }
                    m_propertyChanging.Add(value);
                }
                remove
                {
                    if (m_propertyChanging != null)
                    {
                        m_propertyChanging.Remove(value);
                    }
                }
            }

            public event PropertyChangedEventHandler PropertyChanged
            {
                add
                {
                    if (m_propertyChanged == null)
                    {
                        m_propertyChanged = new WeakMulticastDelegate();
                    }
                    m_propertyChanged.Add(value);
                }
                remove
                {
                    if (m_propertyChanged != null)
                    {
                        m_propertyChanged.Remove(value);
                    }
                }
            }

            public string Name
            {
                get { return m_name; }
            }
            
            public NodeCollection Children
            {
                get { return m_children; }
            }

            /// <summary>
            /// The text is chosen in this order: the explicit text, then the localized full name,
            /// then the bare name. Any "\d" is then shown as a dot, so a displayed label can hold
            /// dots that a node name cannot.
            /// </summary>
            public string Text
            {
                // Returns m_text if it is not empty. Otherwise tries the local string manager
                // using the full node name. If that is empty the node name is used.
                get
                {
                    string text = m_text;
                    if (string.IsNullOrEmpty(text))
                    {
                        text = Jaltevio.Library.LocalizedString(m_fullName, 
                            Jaltevio.System.Localization.TranslationOptionsEnum.toNoDefault);
                    }
                    if (string.IsNullOrEmpty(text))
                    {
                        text = m_name;
                    }
                    // For example, a node named "Zoom2\d5" is shown as "Zoom2.5".
                    return text.Replace("\\d", ".");
                }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "Text", "m_text", value, m_propertyChanging, m_propertyChanged);
                }
            }

            public Bitmap Bitmap
            {
                get { return m_bitmap; }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "Bitmap", "m_bitmap", value, m_propertyChanging, m_propertyChanged);
                }
            }
            public Bitmap BitmapChecked
            {
                get { return m_bitmapChecked; }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "BitmapChecked", "m_bitmapChecked", value, m_propertyChanging, m_propertyChanged);
                }
            }
            public string ToolTip
            {
                get { return m_toolTip; }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "ToolTip", "m_toolTip", value, m_propertyChanging, m_propertyChanged);
                }
            }

            public Keys Shortcut
            {
                get { return m_shortcut; }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "Shortcut", "m_shortcut", value, m_propertyChanging, m_propertyChanged);
                }
            }

            /// <summary>
            /// The full dotted name of the node.
            /// </summary>
            public string FullName
            {
                get { return m_fullName; }
            }

            /// <summary>
            /// The setter does nothing when the value is unchanged or the node has noAlwaysEnabled.
            /// Otherwise it raises the change events and makes the parent recompute its state from
            /// its children.
            /// </summary>
            public bool Enabled
            {
                get { return m_enabled; }
                set
                {
                    if (value == m_enabled)
                    {
                        return;
                    }
                    if ((m_nodeOptions & NodeOptionsEnum.noAlwaysEnabled) != 0)
                    {
                        return;
                    }
                    PropertyChangeEventsHelper.Assign(this, "Enabled", "m_enabled", value, m_propertyChanging, m_propertyChanged);
                    if (m_parent != null)
                    {
                        m_parent.UpdateEnabled();
                    }
                }
            }

            public bool Checked
            {
                get { return m_checked; }
                set
                {
                    PropertyChangeEventsHelper.Assign(this, "Checked", "m_checked", value, m_propertyChanging, m_propertyChanged);
                }
            }

            public bool Executing
            {
                get { return m_executing; }
            }

            public NodeOptionsEnum NodeOptions
            {
                get { return m_nodeOptions; }
                set
                {
                    // m_enabled is forced to true before the options are assigned. An
                    // always-enabled node can therefore never be disabled, because the Enabled
                    // setter ignores any change once the flag is set.
                    if ((value & NodeOptionsEnum.noAlwaysEnabled) != 0)
                    {
                        m_enabled = true;
                    }
                    PropertyChangeEventsHelper.Assign(this, "NodeOptions", "m_nodeOptions", value, m_propertyChanging, m_propertyChanged);
                }
            }

            public Node Parent
            {
                get { return m_parent; }
            }

            /// <summary>
            /// If true, remove the node if empty. Otherwise keep the node even if empty. Default: true.
            /// </summary>
            public bool AutoRemove
            {
                get { return m_autoRemove; }
                set
                {
                    m_autoRemove = value;
                }
            }

            /// <summary>
            /// The Tags collection contains templates, items and commands that keep
            /// the node alive after removal check. If no commands or templates remain and
            /// the node has no children then the node is removed. Nodes are removed because the plugin
            /// that provided the item or command is being removed.
            /// </summary>
            public Tags Tags
            {
                get { return m_tags; }
            }

            public object Args
            {
                get { return m_args; }
                set { m_args = value; }
            }

            public object ArgsSender
            {
                get { return m_argsSender; }
                set { m_argsSender = value; }
            }

            private void CheckRemove()
            {
                // A node is removed only when AutoRemove is set and it has no children, commands
                // or templates. Items left in Tags do not keep it alive.
                if (AutoRemove && m_children.Count == 0 && Tags.Find(typeof(ICommand)).Count == 0 && Tags.Find(typeof(Template)).Count == 0)
                {
                    Remove();
                }
            }

            private void Remove()
            {
                // The root has no parent and is never removed.
                if (m_parent == null)
                {
                    return;
                }
                // The node is detached before NodeRemoved fires. The parent is then updated and
                // checked in turn, so emptying a leaf can remove a whole chain of ancestors that
                // are now empty.
                m_parent.m_children.Remove(this);
                m_commandCenter.OnNodeRemoved(this);
                m_parent.UpdateEnabled();
                m_parent.CheckRemove();
            }

            private void OnCommandPropertyChanged(object sender, IPropertyChangedEventArgs e)
            {
                switch (e.PropertyName)
                {
                    case "Enabled":
                        UpdateEnabled();
                        break;
                    case "Checked":
                        UpdateChecked();
                        break;
                    case "Text":
                        // A command's text change overwrites the node text directly, including any
                        // text a template set.
                        Text = (sender as ICommand).Text.LocalizedString;
                        break;
                }
            }

            private Node CreateNode(string name, string fullName, Node parent)
            {
                var node = new Node(m_commandCenter, name, fullName, parent);
                // The default text is kept so that UpdateEnabled can put it back after the last
                // active command goes away.
                node.m_defaultText = m_nextText;
                node.Text = m_nextText;
                return node;
            }

            private void UpdateEnabled()
            {
                // A node with children is enabled when at least one child is enabled. Commands on
                // a node with children are not looked at here.
                if (m_children.Count > 0)
                {
                    bool enabled = false;
                    foreach (var child in m_children)
                    {
                        if (child.Enabled)
                        {
                            enabled = true;
                            break;
                        }
                    }
                    Enabled = enabled;
                    return;
                }
                // A leaf is enabled only when the input events map has an active command for its
                // full name. The first active command supplies the text, bitmap and shortcut.
                using (var inputEvent = new InputEvent(m_fullName))
                {
                    var commands = m_commandCenter.m_inputEventsMap.ActiveCommands(inputEvent);
                    Enabled = commands.Count > 0;
                    if (commands.Count > 0)
                    {
                        var command = commands[0];
                        if (command.Text != null && !string.IsNullOrEmpty(command.Text.LocalizedString))
                        {
                            Text = command.Text.LocalizedString;
                        }
                        if (command.Bitmap != null)
                        {
                            Bitmap = command.Bitmap;
                        }
                        // The first input event with a real key sets the shortcut, joined with its
                        // modifier keys. Every input event seen is disposed, including on the
                        // early return.
                        foreach (var keyEvent in command.InputEvents)
                        {
                            if (keyEvent.Key != Keys.None)
                            {
                                Shortcut = keyEvent.Key | keyEvent.State.SpecialKeys;
                                keyEvent.Dispose();
                                return;
                            }
                            keyEvent.Dispose();
                        }
                        return;
                    }
                    // This runs only when no command is active. It sets the text back to the
                    // template default, which may be null and then falls back to the lookup in
                    // Text.
                    if (ResetText)
                    {
                        Text = m_defaultText;
                    }
                }
            }

            private void UpdateChecked()
            {
                // The node is checked when any command in Tags is checked. Templates and items in
                // Tags are ignored.
                bool isChecked = false;
                foreach (var tag in m_tags)
                {
                    var command = tag as ICommand;
                    if (command != null)
                    {
                        isChecked = isChecked || command.Checked;
                    }
                }
                Checked = isChecked;
            }

            /// <summary>
            /// This is a holding area for whatever the system needs, however the system must not affect
            /// the object held here.
            /// </summary>
            private Tags m_tags = new Tags();

            private string m_name;

            /// <summary>
            ///	If m_text is empty then m_fullName is used in a lookup in the local string manager. If that
            ///	fails then m_name is used.
            /// </summary>
            private string m_text;

            private Bitmap m_bitmap;
            private Bitmap m_bitmapChecked; // Drawn when the element is down.
            private string m_toolTip;
            private Keys m_shortcut;
            private NodeOptionsEnum m_nodeOptions;
            private bool m_enabled;
            private bool m_checked;                 // For menu checkbox value
            internal bool m_executing;              // True when in the process of executing the command, false normally.
            private Node m_parent;                  // The node one level above this node
            private Node m_firstNonRootAncester;    // The highest ancestor of this node below the root.
            private CommandCenter m_commandCenter;  // The command center that owns this node.
            private object m_args;                  // When command center executes an item, this is the parameter sent to the item.
            private object m_argsSender;            // When command center executes an item, this is the sender sent to the item.

            /// <summary>
            /// This is static shared state. Template Add and command Add set it just before
            /// GetChild, so it must not be left set between calls, and it is not safe across
            /// threads.
            /// </summary>
            internal static string m_nextText;      // This is a hack to pass text to a node whose name is a concatenated string
            private bool m_autoRemove = true;
            private string m_fullName;              // The full command path
            private string m_defaultText;           // The text given in the template

            private NodeCollection m_children = new NodeCollection();
            private WeakMulticastDelegate m_propertyChanging;
            private WeakMulticastDelegate m_propertyChanged;
        }

        [Flags]
        public enum NodeOptionsEnum
        {
            noNone = 0,
            noHideDisabled = 0x1,   // When true the dynamic menu contents must not show this option when disabled
            /// <summary>
            /// Sorting is not done in this file. The flag is only stored and passed down here.
            /// </summary>
            noSorted = 0x2,         // When true this node is not sorted when added to the collection
            noAlwaysEnabled = 0x4,  // When true this node is always enabled
            noNoReenter = 0x8,      // Ignore executues that occur while existing the command the first time
            /// <summary>
            /// noRegex is only stored here and not read in this file.
            /// </summary>
            noRegex = 0x10,
            /// <summary>
            /// The debugger toolbar's marks: its Run item triggers the tool state, its stepping
            /// items change it. Only stored, like noRegex.
            /// </summary>
            TRIGGER_TOOLSTATE = 0x20,
            CHANGE_TOOL_STATE = 0x40,
        }

        /// <summary>
        /// This is a collection that contains nodes. A convenience accessor by name is provided.
        /// </summary>
        public class NodeCollection : StrongCollection<Node>
        {
            public NodeCollection() : base()
            {
            }

            /// <summary>
            /// Find a child in this collection and return the node representing the node. If not found null is returned.
            /// </summary>
            /// <param name="childName">The child name to search for</param>
            /// <returns>The child node with the name childName or null if not found</returns>
            public Node this[string childName]
            {
                // The search is a linear scan that returns the first child with a matching name.
                // It returns null rather than throwing.
                get
                {
                    foreach (var child in this)
                    {
                        if (child.Name == childName)
                        {
                            return child;
                        }
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Templates are defined by plugin and add and remove items from the command table.
        /// </summary>
        public class Template
        {
            public class Item
            {
                private string m_name;
                private string m_text;
                private Bitmap m_bitmap;
                private Bitmap m_bitmapChecked;
                private string m_toolTip;
                private NodeOptionsEnum m_nodeOptions;
                private Keys m_shortcut;

                public Item(string name, string text, Bitmap bitmap, string toolTip, NodeOptionsEnum nodeOptions, Keys shortcut, Bitmap bitmapChecked = null)
                {
                    global::System.Diagnostics.Debug.Assert(name != null, "A menu item must have a name");

                    m_name = name;
                    m_text = text;
                    m_bitmap = bitmap;
                    m_bitmapChecked = bitmapChecked;
                    m_toolTip = toolTip;
                    m_nodeOptions = nodeOptions;
                    m_shortcut = shortcut;
                    // A bitmap that is not 32bpp ARGB is made transparent using its top-left pixel
                    // as the key colour. This changes the caller's bitmap in place, and it throws
                    // for a zero-size bitmap.
                    if (bitmap != null && bitmap.PixelFormat != global::System.Drawing.Imaging.PixelFormat.Format32bppArgb)
                    {
                        bitmap.MakeTransparent(bitmap.GetPixel(0, 0));
                    }
                    if (bitmapChecked != null && bitmapChecked.PixelFormat != global::System.Drawing.Imaging.PixelFormat.Format32bppArgb)
                    {
                        bitmapChecked.MakeTransparent(bitmapChecked.GetPixel(0, 0));
                    }
                }

                public Item(string name, string text, Bitmap bitmap, string toolTip, NodeOptionsEnum nodeOptions) : this(name, text, bitmap, toolTip, nodeOptions, Keys.None)
                {
                }
                public Item(string name, string text, Bitmap bitmap, string toolTip, Keys shortcut) : this(name, text, bitmap, toolTip, NodeOptionsEnum.noNone, shortcut)
                { }
                public Item(string name, string text, Bitmap bitmap, string toolTip) : this(name, text, bitmap, toolTip, NodeOptionsEnum.noNone, Keys.None)
                { }

                public Item(string name, string text, NodeOptionsEnum nodeOptions, Keys shortcut) : this(name, text, null, null, nodeOptions, shortcut)
                {  }
                public Item(string name, string text, NodeOptionsEnum nodeOptions) : this(name, text, null, null, nodeOptions, Keys.None)
                { }
                public Item(string name, string text, Keys shortcut) : this(name, text, null, null, NodeOptionsEnum.noNone, shortcut)
                { }
                public Item(string name, string text) : this(name, text, null, null, NodeOptionsEnum.noNone, Keys.None)
                { }

                public Item(string name, NodeOptionsEnum nodeOptions, Keys shortcut) : this(name, null, null, null, nodeOptions, shortcut)
                {
                }
                public Item(string name, NodeOptionsEnum nodeOptions) : this(name, null, null, null, nodeOptions, Keys.None)
                {
                }
                public Item(string name, Keys shortcut) : this(name, null, null, null, NodeOptionsEnum.noNone, shortcut)
                {
                }
                public Item(string name) : this(name, null, null, null, NodeOptionsEnum.noNone, Keys.None)
                {
                }

                public Item(string name, Bitmap bitmap, NodeOptionsEnum nodeOptions, Keys shortcut) : this(name, null, bitmap, null, nodeOptions, shortcut)
                {
                }
                public Item(string name, Bitmap bitmap, NodeOptionsEnum nodeOptions) : this(name, null, bitmap, null, nodeOptions, Keys.None)
                {
                }
                public Item(string name, Bitmap bitmap, Keys shortcut) : this(name, null, bitmap, null, NodeOptionsEnum.noNone, shortcut)
                {
                }
                public Item(string name, Bitmap bitmap) : this(name, null, bitmap, null, NodeOptionsEnum.noNone, Keys.None)
                {
                }
                public Item(string name, Bitmap bitmap, Bitmap bitmapChecked) : this(name, null, bitmap, null, NodeOptionsEnum.noNone, Keys.None, bitmapChecked)
                {
                }

                public string Name
                {
                    get { return m_name; }
                }
                public string Text
                {
                    get { return m_text; }
                }
                public Bitmap Bitmap
                {
                    get { return m_bitmap; }
                }
                public Bitmap BitmapChecked
                {
                    get { return m_bitmapChecked; }
                }
                public string ToolTip
                {
                    get { return m_toolTip; }
                }
                public Keys Shortcut
                {
                    get { return m_shortcut; }
                }
                public NodeOptionsEnum NodeOptions
                {
                    get { return m_nodeOptions; }
                }
            }
            
            public class TextBoxItem : Item
            {
                public TextBoxItem(string name, object defaultValue, Bitmap bitmap, string toolTip, NodeOptionsEnum nodeOptions) : base(name, null, bitmap, toolTip, nodeOptions)
                {
                    m_defaultValue = defaultValue;
                }
                public TextBoxItem(string name, object defaultValue, NodeOptionsEnum nodeOptions) : this(name, defaultValue, null, null, nodeOptions)
                { }
                public TextBoxItem(string name, object defaultValue) : this(name, defaultValue, null, null, NodeOptionsEnum.noNone)
                { }

                public int TextBoxWidth
                {
                    get { return m_textBoxWidth; }
                    set { m_textBoxWidth = value; }
                }

                public object DefaultValue
                {
                    get { return m_defaultValue; }
                    set { m_defaultValue = value; }
                }

                public bool IsInteger
                {
                    get { return m_isInteger; }
                    set { m_isInteger = value; }
                }

                public object Minimum
                {
                    get { return m_minimum; }
                    set { m_minimum = value; }
                }

                public object Maximum
                {
                    get { return m_maximum; }
                    set { m_maximum = value; }
                }

                public object Increment
                {
                    get { return m_increment; }
                    set { m_increment = value; }
                }
                public bool UseSlider
                {
                    get { return m_useSlider; }
                    set { m_useSlider = value; }
                }

                /// <summary>
                /// The default width is 60. This file does not say what the units are.
                /// </summary>
                private int m_textBoxWidth = 60;
                private object m_defaultValue;
                private bool m_isInteger;
                private object m_minimum;
                private object m_maximum;
                private object m_increment;
                private bool m_useSlider;
            }
            
            public Template(LIString prefix, Item[] items)
            {
                m_prefix = prefix;
                m_items = items;
            }

            public LIString Prefix
            {
                get { return m_prefix; }
            }

            public Item[] Items
            {
                get { return m_items; }
            }

            private LIString m_prefix;
            private Item[] m_items;
        }

        /// <summary>
        /// This gets a node given a name
        /// </summary>
        /// <param name="nodeName">A fully qualified name for the node desired</param>
        /// <returns>The tree node object corresponding to the given name</returns>
        /// <exception cref="Exception">If the node is not found an exception is thrown</exception>
        public Node GetNode(string nodeName)
        {
            // The name must not hold the prefix, because the walk starts at the root's children.
            // For example, "File.Open" finds "App.File.Open". Unlike GetChild, this method never
            // creates nodes.
            var names = nodeName.Split('.');
            var node = m_rootNode;
            foreach (var name in names)
            {
                node = node.Children[name];
                if (node == null)
                {
                    throw new global::System.Exception(string.Format(Jaltevio.Library.LocalizedString("CommandCenter.Node '{0}' was not found"), nodeName));
                }
            }
            return node;
        }

        /// <summary>
        /// Add a command collection to the command center.
        /// </summary>
        /// <param name="commands">The command collection to be added</param>
        public void Add(ICommandCollection commands)
        {
            var commandsCollection = commands as ICollectionEvents;
            // The collection is cast to ICollectionEvents without a check. A collection that does
            // not implement it throws a NullReferenceException here.
            commandsCollection.ItemAdded += OnCommandAdded;
            commandsCollection.ItemRemoved += OnCommandRemoved;
            commandsCollection.Clearing += OnCommandsClearing;
            // Commands already in the collection are added now. Later changes arrive through the
            // handlers subscribed above.
            foreach (var command in commands)
            {
                Add(command, commands);
            }
        }

        /// <summary>
        /// Remove a command collection. The command collection must have been previously added.
        /// </summary>
        /// <param name="commands">The command collection to be removed</param>
        public void Remove(ICommandCollection commands)
        {
            var commandsCollection = commands as ICollectionEvents;
            commandsCollection.ItemAdded -= OnCommandAdded;
            commandsCollection.ItemRemoved -= OnCommandRemoved;
            commandsCollection.Clearing -= OnCommandsClearing;
            foreach (var command in commands)
            {
                Remove(command, commands);
            }
        }

        /// <summary>
        /// Add a command template. This generally occurs just after a plugin
        /// is loaded. The NodeAdded event is fired for each node created
        /// by an item in the template.
        /// </summary>
        /// <param name="template">The template to be added</param>
        public void Add(Template template)
        {
            foreach (var item in template.Items)
            {
                // The item text is set just before GetChild, so that a newly created final node
                // gets it as its default text.
                Node.m_nextText = item.Text;
                var newNodes = new NodeCollection();
                var node = m_rootNode.GetChild(item.Name, newNodes);
                node.Add(item, template);
                // Text is set again because an existing node was not created by CreateNode, and so
                // did not take m_nextText.
                node.Text = item.Text;
                node.Shortcut = item.Shortcut;
                // NodeAdded fires after the node has its item values, so handlers see the finished
                // node.
                FireNodeAdded(newNodes);
            }
        }

        /// <summary>
        /// Remove a command template. Usually occurs just before a plugin is unloaded.
        /// </summary>
        /// <param name="template">The command template to be removed</param>
        public void Remove(Template template)
        {
            foreach (var item in template.Items)
            {
                // GetChild creates any nodes that are missing, without raising NodeAdded. A node
                // that is not tagged by anything is then removed at once only if it has no
                // children.
                m_rootNode.GetChild(item.Name, null).Remove(item, template);
            }
        }

        public void OnNodeSelected(Node node)
        {
            if (node == null)
            {
                return;
            }
            // With noNoReenter, a selection made while this node's commands are running is
            // ignored. Without the flag the commands can run again recursively.
            if (node.Executing && (node.NodeOptions & NodeOptionsEnum.noNoReenter) != 0)
            {
                return;
            }
            var inputEvent = new InputEvent(node.FullName);
            {
                var commands = m_inputEventsMap.ActiveCommands(inputEvent);
                if (commands.Count > 0)
                {
                    foreach (var command in commands)
                    {
                        try
                        {
                            // The flag is set again for each command and cleared in finally, so an
                            // exception from a command cannot leave the node marked as executing.
                            node.m_executing = true;
                            // Args given with the node pick the overload that takes arguments.
                            // Otherwise the overload with no arguments is called.
                            if (node.Args != null)
                            {
                                command.Execute(node.Args, node.ArgsSender);
                            }
                            else
                            {
                                command.Execute();
                            }
                        }
                        finally
                        {
                            node.m_executing = false;
                        }
                    }
                }
            }
        }

        public event CollectionEventHandler NodeAdded
        {
            add
            {
                if (m_nodeAdded == null)
                {
                    m_nodeAdded = new WeakMulticastDelegate();
                }
                m_nodeAdded.Add(value);
            }
            remove
            {
                if (m_nodeAdded != null)
                {
                    m_nodeAdded.Remove(value);
                }
            }
        }

        public event CollectionEventHandler NodeRemoved
        {
            add
            {
                if (m_nodeRemoved == null)
                {
                    m_nodeRemoved = new WeakMulticastDelegate();
                }
                m_nodeRemoved.Add(value);
            }
            remove
            {
                if (m_nodeRemoved != null)
                {
                    m_nodeRemoved.Remove(value);
                }
            }
        }

        private LIString m_prefix;
        internal InputEventsMap m_inputEventsMap = new InputEventsMap();
        /// <summary>
        /// When this is false, NodeAdded is not raised. NodeRemoved is still always raised.
        /// </summary>
        protected bool m_fireNodeAdded = true; // Use false to suspend the node added event
        private Node m_rootNode;
        private int m_prefixLength;
        private WeakMulticastDelegate m_nodeAdded;
        private WeakMulticastDelegate m_nodeRemoved;

        /// <summary>
        /// Add a command to the command center.
        /// </summary>
        /// <remarks>
        /// Use the InputEvents property to add keywords that map to this command.
        /// Even if there are no InputEvents the command will be added to the the command
        /// center.
        /// </remarks>
        /// <param name="command">The command to be added</param>
        private void Add(ICommand command, ICommandCollection commands)
        {
            // Adding the same command twice is a no-op, so a command shared by several collections
            // gets subscribed and tagged only once.
            if (m_inputEventsMap.Contains(command))
            {
                return;
            }
            m_inputEventsMap.Add(command);
            var inputEvents = command.InputEvents as ICollectionEvents;
            inputEvents.ItemAdded += OnInputEventAdded;
            inputEvents.ItemRemoved += OnInputEventRemoved;
            foreach (var inputEvent in command.InputEvents)
            {
                string name = null;
                // Only keywords of the form "prefix.name" create nodes. The prefix is removed, and
                // what is left is the path from the root.
                if (IsInputEventHandled(inputEvent.Keyword, ref name))
                {
                    // This clears text left over from a previous template item. Without it, a node
                    // created for a command could take the last template item's text.
                    Node.m_nextText = null; // Clear text left over from a previous template item.
                    var newNodes = new NodeCollection();
                    var node = m_rootNode.GetChild(name, newNodes);
                    // Here NodeAdded fires before the command is attached, which is the reverse of
                    // the template order.
                    FireNodeAdded(newNodes);
                    node.Add(command, commands);
                }
                inputEvent.Dispose();
            }
        }

        /// <summary>
        /// Fire the new node added event for every node in the collection
        /// </summary>
        /// <param name="nodes">The nodes added that caused the event firing</param>
        private void FireNodeAdded(NodeCollection nodes)
        {
            foreach (var node in nodes)
            {
                OnNodeAdded(node);
            }
        }

        /// <summary>
        /// Remove the given command object from the command center
        /// </summary>
        /// <param name="command">The command to be removed</param>
        private void Remove(ICommand command, ICommandCollection commands)
        {
            // Removing a command that is not registered is a no-op, which matches the guard in
            // Add.
            if (!m_inputEventsMap.Contains(command))
            {
                return;
            }
            m_inputEventsMap.Remove(command);
            var inputEvents = command.InputEvents as ICollectionEvents;
            inputEvents.ItemAdded -= OnInputEventAdded;
            inputEvents.ItemRemoved -= OnInputEventRemoved;
            foreach (var inputEvent in command.InputEvents)
            {
                string name = null;
                if (IsInputEventHandled(inputEvent.Keyword, ref name))
                {
                    // GetChild would recreate a node that is already gone, without raising
                    // NodeAdded. Remove and CheckRemove then delete it again.
                    var node = m_rootNode.GetChild(name, null);
                    node.Remove(command, commands);
                }
                inputEvent.Dispose();
            }
        }
        /// <summary>
        /// Returns true if the given keyword (from an input event) should be handled by the
        /// command center. This must be a keyword that starts with the prefix. Name receives
        /// the name of the command without any leading keywords.
        /// </summary>
        /// <param name="keyword">The input event keyword to test</param>
        /// <param name="name">The command name (without prefix). Must be initialized to null before calling this</param>
        /// <returns></returns>
        private bool IsInputEventHandled(string keyword, ref string name)
        {
            if (string.IsNullOrEmpty(keyword))
            {
                return false;
            }
            // The keyword must be longer than the prefix and must have a dot right after it. For
            // example, with prefix "App", "App.X" gives "X", while "App" and "Apple.X" are
            // rejected.
            if (keyword.Length <= m_prefixLength)
            {
                return false;
            }
            if (keyword[m_prefixLength] != '.')
            {
                return false;
            }
            if (keyword.Substring(0, m_prefixLength) != m_prefix.Value)
            {
                return false;
            }
            name = keyword.Substring(m_prefixLength + 1, keyword.Length - m_prefixLength - 1);
            return true;
        }

        private void OnCommandAdded(object sender, ICollectionEventArgs e)
        {
            Add(e.Item as ICommand, sender as ICommandCollection);
        }

        private void OnCommandRemoved(object sender, ICollectionEventArgs e)
        {
            Remove(e.Item as ICommand, sender as ICommandCollection);
        }

        private void OnCommandsClearing(object sender, ICollectionEventArgs e)
        {
            // The commands are removed only after a clear that has completed. Any other Clearing
            // notification is ignored.
            if (e.EventType == CollectionEventTypeEnum.cetClearing) // Don't call this unless the clear was completely successful.
            {
                foreach (var command in sender as ICommandCollection)
                {
                    Remove(command, sender as ICommandCollection);
                }
            }
        }
        
        private void OnInputEventAdded(object sender, ICollectionEventArgs e)
        {
        }

        private void OnInputEventRemoved(object sender, ICollectionEventArgs e)
        {
        }

        /// <summary>
        /// Fire the node added event
        /// </summary>
        /// <param name="node">The node to be given in the event args</param>
        internal void OnNodeAdded(Node node)
        {
            if (m_fireNodeAdded)
            {
                // The index is -1 because the event reports the node itself, not a position in a
                // collection.
                m_nodeAdded?.Invoke(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdded, -1, node));
            }
        }

        /// <summary>
        /// Fire the node removed event
        /// </summary>
        /// <param name="node">The node to be given in the event args</param>
        internal void OnNodeRemoved(Node node)
        {
            m_nodeRemoved?.Invoke(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoved, -1, node));
        }
    }
}
