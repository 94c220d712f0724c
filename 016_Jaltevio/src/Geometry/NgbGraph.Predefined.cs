namespace Jaltevio.Geometry
{
	public partial class NgbGraph
	{
		/// <summary>
		/// The predefined graph's neighbours: the side ones of Square4, all eight of Square8 and all
		/// twenty-six of Cube26, row by row (plane by plane).
		/// </summary>
		public NgbGraph(PredefinedNgbGraphEnum predefined)
		{
			bool threeD = (predefined & PredefinedNgbGraphEnum.DimensionMask) == PredefinedNgbGraphEnum.Dimension3;
			bool sidesOnly = predefined == PredefinedNgbGraphEnum.Square4;
			for (long z = threeD ? -1 : 0; z <= (threeD ? 1 : 0); z++)
				for (long y = -1; y <= 1; y++)
					for (long x = -1; x <= 1; x++)
						if ((x != 0 || y != 0 || z != 0) && (!sidesOnly || x == 0 || y == 0))
							m_items.Add(threeD ? new Coordinates(x, y, z) : new Coordinates(x, y));
		}
	}
}
