using System.Collections.Generic;
using Jaltevio.Drawing;
using Xunit;

namespace Jaltevio.Tests
{
	public class KrigingTests
	{
		[Fact]
		public void TheAnisotropyEllipseIsFittedToTheVariogramRadii()
		{
			// As VariogramStepView.ExtractEllipsePoints: each direction gives a point and its
			// opposite; here eight points of the ellipse of semi-axes 2 and 1 turned by 30°.
			double angle = global::System.Math.PI / 6;
			PointFCollection points = new PointFCollection();
			for (int i = 0; i < 4; i++)
			{
				double t = i * global::System.Math.PI / 4 + 0.3;
				double x = 2 * global::System.Math.Cos(t), y = global::System.Math.Sin(t);
				float px = (float)(x * global::System.Math.Cos(angle) - y * global::System.Math.Sin(angle));
				float py = (float)(x * global::System.Math.Sin(angle) + y * global::System.Math.Cos(angle));
				points.Add(new global::System.Drawing.PointF(px, py));
				points.Add(new global::System.Drawing.PointF(-px, -py));
			}

			double[] fit = Jaltevio.Math.Helper.FitEllipse(points);

			// The view's angle of the major axis and its anisotropy ratio.
			Assert.Equal(angle, global::System.Math.Atan2(-fit[1], fit[2] - fit[0]) / 2, 4);
			Assert.Equal(2.0, Jaltevio.Math.Helper.SemiMajorAxis(fit), 4);
			Assert.Equal(1.0, Jaltevio.Math.Helper.SemiMinorAxis(fit), 4);
		}

		[Fact]
		public void AnOffCentreEllipseKeepsItsAxes()
		{
			// Six points of the ellipse of semi-axes 3 and 1.5 along x and y, centred at (5, -2).
			List<global::System.Drawing.PointF> points = new List<global::System.Drawing.PointF>();
			for (int i = 0; i < 6; i++)
			{
				double t = i * global::System.Math.PI / 3 + 0.2;
				points.Add(new global::System.Drawing.PointF((float)(5 + 3 * global::System.Math.Cos(t)), (float)(-2 + 1.5 * global::System.Math.Sin(t))));
			}

			double[] fit = Jaltevio.Math.Helper.FitEllipse(points);

			Assert.Equal(0.0, global::System.Math.Atan2(-fit[1], fit[2] - fit[0]) / 2, 4);
			Assert.Equal(3.0, Jaltevio.Math.Helper.SemiMajorAxis(fit), 3);
			Assert.Equal(1.5, Jaltevio.Math.Helper.SemiMinorAxis(fit), 3);
		}
	}
}
