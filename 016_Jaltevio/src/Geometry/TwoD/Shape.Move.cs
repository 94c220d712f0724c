namespace Jaltevio.Geometry
{
	using Jaltevio.Drawing;
	using Jaltevio.Geometry.TwoD;

	/// <summary>
	/// Moving a 2D shape by an offset, or to a place: the shapes held by their corners, end
	/// points, point lists or place (rectangles, lines, polygons and chains, points and
	/// texts) take the offset on each coordinate.
	/// </summary>
	public static class ShapeMoving
	{
		public static void Move(this IShape shape, SizeD offset)
		{
			float dx = (float)offset.Width;
			float dy = (float)offset.Height;
			if (shape is RectangleF rectangle)
			{
				rectangle.Move(offset);
			}
			else if (shape is IRectangleF box)
			{
				box.X1 += dx; box.X2 += dx; box.Y1 += dy; box.Y2 += dy;
			}
			else if (shape is ILineF line)
			{
				line.X1 += dx; line.X2 += dx; line.Y1 += dy; line.Y2 += dy;
				Move(line.Points, dx, dy);
			}
			else if (shape is IPolyPointsF poly)
			{
				Move(poly.Points, dx, dy);
			}
			else if (shape is IPointF point)
			{
				point.X += dx; point.Y += dy;
			}
			else if (shape is IText text)
			{
				text.X += dx; text.Y += dy;
			}
			else
			{
				throw new Jaltevio.System.Exception(string.Format(Library.LocalizedString("A shape of type {0} cannot be moved"), shape.GetType().Name));
			}
		}

		/// <summary>
		/// Moves the shape so that the lowest corner of its bounding box lands on the location.
		/// </summary>
		public static void MoveTo(this IShapeND shape, ICoordinatesD location)
		{
			RectangleD box = ((IShape)shape).BoundingBox;
			Move((IShape)shape, new SizeD(location.X.Value - box.Left, location.Y.Value - box.Top));
		}

		private static void Move(IPointFCollection points, float dx, float dy)
		{
			if (points == null)
				return;
			for (int i = 0; i < points.Count; i++)
				points[i] = new global::System.Drawing.PointF(points[i].X + dx, points[i].Y + dy);
		}
	}
}
