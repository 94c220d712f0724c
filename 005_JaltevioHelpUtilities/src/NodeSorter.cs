using System;
using System.Collections;
using System.Windows.Forms;

namespace Jaltevio.HelpUtilities
{
    /// <summary>
    /// Sorts the nodes of a checker's tree by their text.
    /// </summary>
    public class NodeSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            return string.CompareOrdinal(((TreeNode) x).Text, ((TreeNode) y).Text);
        }
    }
}
