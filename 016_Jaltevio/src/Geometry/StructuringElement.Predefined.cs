namespace Jaltevio.Geometry
{
	public partial class StructuringElement
	{
		/// <summary>
		/// The predefined element, applied size times in one operation: a square's offsets from
		/// its centre, row by row, or the segment's from left to right.
		/// </summary>
		public StructuringElement(PredefinedStructuringElementEnum predefined, int size)
		{
			int half = predefined == PredefinedStructuringElementEnum.Square5x5 ? 2 : 1;
			int rows = predefined == PredefinedStructuringElementEnum.Seg1_LeftRightInf ? 0 : half;
			for (long y = -rows; y <= rows; y++)
				for (long x = -half; x <= half; x++)
					m_items.Add(new Coordinates(x, y));
			m_size = size;
		}
	}
}
