using System.Windows.Forms;

namespace Jaltevio.Windows
{
    /// <summary>
    /// Checked list box whose rows can be drawn with extra vertical space.
    /// </summary>
    public class VariableHeightCheckedListBox : CheckedListBox
    {
        int m_extraHeight;
        public int ExtraHeight
        {
            get { return m_extraHeight; }
            set { m_extraHeight = value;  }
        }

        public override int ItemHeight
        {
            // Each row is the base height plus ExtraHeight; for example 16 plus 4 gives 20-pixel
            // rows.
            get { return base.ItemHeight + m_extraHeight; }
        }
    }

}
