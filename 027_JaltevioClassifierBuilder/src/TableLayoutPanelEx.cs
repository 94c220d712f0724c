using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.ClassifierBuilder
{
	/// <summary>
	/// The page of object tiles: its controls stand in rows, left to right and top to bottom, in
	/// their order; a tile is inserted only where the page still has room for it.
	/// </summary>
	internal class TableLayoutPanelEx : Panel
	{
		const int m_spacing = 2;

		bool m_suspendUpdate;

		/// <summary>
		/// While set, the tiles are not arranged; clearing it arranges them.
		/// </summary>
		public bool SuspendUpdate
		{
			get { return m_suspendUpdate; }
			set
			{
				m_suspendUpdate = value;
				if (!m_suspendUpdate)
				{
					Arrange();
				}
			}
		}

		public void Clear()
		{
			Controls.Clear();
		}

		/// <summary>
		/// Inserts the tile at index, unless the tiles with it would not fit in the page: then it
		/// is left out and false is returned.
		/// </summary>
		public bool Insert(int index, Control control)
		{
			Size[] sizes = new Size[Controls.Count + 1];
			for (int i = 0, j = 0; i < sizes.Length; i++)
			{
				sizes[i] = i == index ? control.Size : Controls[j++].Size;
			}
			if (Positions(sizes) == null)
			{
				return false;
			}
			Controls.Add(control);
			Controls.SetChildIndex(control, index);
			if (!m_suspendUpdate)
			{
				Arrange();
			}
			return true;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (!m_suspendUpdate)
			{
				Arrange();
			}
		}

		void Arrange()
		{
			Size[] sizes = new Size[Controls.Count];
			for (int i = 0; i < sizes.Length; i++)
			{
				sizes[i] = Controls[i].Size;
			}
			Point[] positions = Positions(sizes);
			for (int i = 0; positions != null && i < positions.Length; i++)
			{
				Controls[i].Location = positions[i];
			}
		}

		/// <summary>
		/// The places of tiles of these sizes in rows across the page, or null when they reach
		/// below it.
		/// </summary>
		Point[] Positions(Size[] sizes)
		{
			Point[] positions = new Point[sizes.Length];
			int x = m_spacing, y = m_spacing, rowHeight = 0;
			for (int i = 0; i < sizes.Length; i++)
			{
				if (x > m_spacing && x + sizes[i].Width > ClientSize.Width)
				{
					x = m_spacing;
					y += rowHeight + m_spacing;
					rowHeight = 0;
				}
				if (y + sizes[i].Height > ClientSize.Height)
				{
					return null;
				}
				positions[i] = new Point(x, y);
				x += sizes[i].Width + m_spacing;
				rowHeight = global::System.Math.Max(rowHeight, sizes[i].Height);
			}
			return positions;
		}
	}
}
