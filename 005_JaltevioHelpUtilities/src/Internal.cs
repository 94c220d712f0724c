using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Jaltevio.HelpUtilities
{
    /// <summary>
    /// What the invokers and checkers share: member signatures, the nodes of the checkers' tree
    /// and their presence status.
    /// </summary>
    internal static class Internal
    {
        private static ImageList m_defaultImageList;

        /// <summary>
        /// One state image a MethodPresenceEnum value, keyed by its name.
        /// </summary>
        public static ImageList DefaultImageList
        {
            get
            {
                if (m_defaultImageList == null)
                {
                    m_defaultImageList = new ImageList();
                    AddStateImage(MethodPresenceEnum.None, Color.Red);
                    AddStateImage(MethodPresenceEnum.Incomplete, Color.Orange);
                    AddStateImage(MethodPresenceEnum.Partial, Color.Yellow);
                    AddStateImage(MethodPresenceEnum.Full, Color.Green);
                }
                return m_defaultImageList;
            }
        }

        private static void AddStateImage(MethodPresenceEnum presence, Color color)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Brush brush = new SolidBrush(color))
            {
                graphics.FillEllipse(brush, 3, 3, 10, 10);
            }
            m_defaultImageList.Images.Add(presence.ToString(), bitmap);
        }

        /// <summary>
        /// The parameter types of a member by full name, separated by ", ", such as
        /// "System.Drawing.Bitmap, out System.Int32".
        /// </summary>
        public static string GetSignature(ParameterInfo[] parameterInfos)
        {
            return GetSignature(parameterInfos, ParamameterNamingMethodEnum.pnmNone);
        }

        /// <summary>
        /// The parameter types of a member, with the parameter names the naming method gives:
        /// none ("System.Int32, System.String"), the original ones
        /// ("System.Int32 @countParam, System.String @nameParam") or indexed ones
        /// ("System.Int32 @countParam1, System.String @nameParam2").
        /// </summary>
        public static string GetSignature(ParameterInfo[] parameterInfos, ParamameterNamingMethodEnum naming)
        {
            StringBuilder signature = new StringBuilder();
            for (int i = 0; i < parameterInfos.Length; i++)
            {
                ParameterInfo parameterInfo = parameterInfos[i];
                if (i > 0)
                {
                    signature.Append(", ");
                }
                global::System.Type type = parameterInfo.ParameterType;
                if (type.IsByRef)
                {
                    signature.Append(parameterInfo.IsOut ? "out " : "ref ");
                    type = type.GetElementType();
                }
                signature.Append(type.FullName ?? type.Name);
                if (naming != ParamameterNamingMethodEnum.pnmNone)
                {
                    signature.Append(" @").Append(parameterInfo.Name).Append("Param");
                    if (naming == ParamameterNamingMethodEnum.pnmIndexed)
                    {
                        signature.Append(i + 1);
                    }
                }
            }
            return signature.ToString();
        }

        /// <summary>
        /// Finds or creates the node of a dotted path under a parent, one node a segment; the key
        /// of each node is its parent's key, a dot and the segment.
        /// </summary>
        public static TreeNode CreateNode(TreeNode parent, string path)
        {
            TreeNode node = parent;
            foreach (string segment in path.Split('.'))
            {
                string key = node.Name + "." + segment;
                TreeNode[] found = node.Nodes.Find(key, false);
                node = found.Length > 0 ? found[0] : node.Nodes.Add(key, segment);
            }
            return node;
        }

        /// <summary>
        /// Finds or creates the node of a dotted path under a parent; with a text, adds a new leaf
        /// holding it under that node (one leaf an overload), keyed by its rank.
        /// </summary>
        public static TreeNode CreateNode(TreeNode parent, string path, string text)
        {
            TreeNode node = CreateNode(parent, path);
            if (text == null)
            {
                return node;
            }
            return node.Nodes.Add(node.Name + "." + node.Nodes.Count, text);
        }

        /// <summary>
        /// Sets the presence of a node from the leaves below it, then of its parents up to the
        /// root: Full or None when all children are, Partial otherwise. Leaves keep their own.
        /// </summary>
        public static void UpdateNodeStatus(TreeNode node)
        {
            for (; node != null; node = node.Parent)
            {
                GetNodeStatus(node);
            }
        }

        private static MethodPresenceEnum GetNodeStatus(TreeNode node)
        {
            if (node.Nodes.Count == 0)
            {
                string tag = node.Tag as string;
                return tag == null ? MethodPresenceEnum.None : (MethodPresenceEnum) global::System.Enum.Parse(typeof(MethodPresenceEnum), tag);
            }
            int full = 0;
            int none = 0;
            foreach (TreeNode child in node.Nodes)
            {
                MethodPresenceEnum childPresence = GetNodeStatus(child);
                if (childPresence == MethodPresenceEnum.Full)
                {
                    full++;
                }
                else if (childPresence == MethodPresenceEnum.None)
                {
                    none++;
                }
            }
            MethodPresenceEnum presence = full == node.Nodes.Count ? MethodPresenceEnum.Full
                : none == node.Nodes.Count ? MethodPresenceEnum.None : MethodPresenceEnum.Partial;
            node.Tag = presence.ToString();
            node.StateImageKey = presence.ToString();
            return presence;
        }

        /// <summary>
        /// Counts the leaves under a node by their presence into the status.
        /// </summary>
        public static void CompeletedStatus(TreeNode node, ref Status status)
        {
            if (status == null)
            {
                status = new Status();
            }
            if (node.Nodes.Count > 0)
            {
                foreach (TreeNode child in node.Nodes)
                {
                    CompeletedStatus(child, ref status);
                }
                return;
            }
            node.StateImageKey = node.Tag as string;
            switch (node.Tag as string)
            {
                case "Full":
                    status.Full++;
                    break;
                case "Partial":
                    status.Partial++;
                    break;
                case "Incomplete":
                    status.Incomplete++;
                    break;
                default:
                    status.None++;
                    break;
            }
        }

        /// <summary>
        /// Creates a folder and the folders above it that are missing.
        /// </summary>
        public static void CreateFolder(string path)
        {
            Directory.CreateDirectory(path);
        }
    }
}
