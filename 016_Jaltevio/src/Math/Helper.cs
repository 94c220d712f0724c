using System;
using System.Collections.Generic;

namespace Jaltevio.Math
{
    /// <summary>
    /// The ellipse fit that the kriging variogram view draws its anisotropy from: an ellipse is
    /// held as the six coefficients { a, b, c, d, e, f } of its conic
    /// a x² + b xy + c y² + d x + e y + f = 0, so its major axis lies at ½ atan2(-b, c - a).
    /// </summary>
    public class Helper
    {
        /// <summary>
        /// The ellipse closest to the points in the least-squares sense, among conics with
        /// 4ac - b² = 1 (the direct fit of Fitzgibbon, Pilu and Fisher, in the numerically stable
        /// form of Halíř and Flusser).
        /// </summary>
        public static double[] FitEllipse(IList<global::System.Drawing.PointF> points)
        {
            // Scatter matrices of the quadratic terms (x², xy, y²) and the linear ones (x, y, 1).
            double[,] s1 = new double[3, 3], s2 = new double[3, 3], s3 = new double[3, 3];
            foreach (global::System.Drawing.PointF point in points)
            {
                double x = point.X, y = point.Y;
                double[] quadratic = { x * x, x * y, y * y };
                double[] linear = { x, y, 1.0 };
                for (int i = 0; i < 3; i++)
                    for (int j = 0; j < 3; j++)
                    {
                        s1[i, j] += quadratic[i] * quadratic[j];
                        s2[i, j] += quadratic[i] * linear[j];
                        s3[i, j] += linear[i] * linear[j];
                    }
            }

            // The linear coefficients follow from the quadratic ones: (d, e, f) = t (a, b, c).
            double[,] t = Multiply(Inverse(s3), Transpose(s2));
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    t[i, j] = -t[i, j];

            // The reduced scatter matrix, premultiplied by the inverse of the constraint 4ac - b².
            double[,] m = Multiply(s2, t);
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    m[i, j] += s1[i, j];
            double[,] reduced = new double[3, 3];
            for (int j = 0; j < 3; j++)
            {
                reduced[0, j] = m[2, j] / 2.0;
                reduced[1, j] = -m[1, j];
                reduced[2, j] = m[0, j] / 2.0;
            }

            // Of the eigenvectors, the ellipse is the one that meets the constraint.
            double[] best = null;
            double bestConstraint = double.NegativeInfinity;
            foreach (double eigenvalue in RealEigenvalues(reduced))
            {
                double[] vector = NullVector(reduced, eigenvalue);
                if (vector == null)
                    continue;
                double constraint = 4.0 * vector[0] * vector[2] - vector[1] * vector[1];
                if (constraint > bestConstraint)
                {
                    bestConstraint = constraint;
                    best = vector;
                }
            }
            if (best == null)
                best = new double[3];

            double[] fit = new double[6];
            for (int i = 0; i < 3; i++)
            {
                fit[i] = best[i];
                fit[3 + i] = t[i, 0] * best[0] + t[i, 1] * best[1] + t[i, 2] * best[2];
            }
            return fit;
        }

        /// <summary>
        /// Half the length of the longest axis of the ellipse of the conic coefficients fit.
        /// </summary>
        public static double SemiMajorAxis(double[] fit)
        {
            double[] axes = SemiAxes(fit);
            return global::System.Math.Max(axes[0], axes[1]);
        }

        /// <summary>
        /// Half the length of the shortest axis of the ellipse of the conic coefficients fit.
        /// </summary>
        public static double SemiMinorAxis(double[] fit)
        {
            double[] axes = SemiAxes(fit);
            return global::System.Math.Min(axes[0], axes[1]);
        }

        /// <summary>
        /// The two semi-axes: the conic taken to its centre, over each eigenvalue of its quadratic part.
        /// </summary>
        private static double[] SemiAxes(double[] fit)
        {
            double a = fit[0], b = fit[1], c = fit[2], d = fit[3], e = fit[4], f = fit[5];
            double denominator = b * b - 4.0 * a * c;
            double x0 = (2.0 * c * d - b * e) / denominator;
            double y0 = (2.0 * a * e - b * d) / denominator;
            double centre = f + (d * x0 + e * y0) / 2.0;
            double mean = (a + c) / 2.0;
            double spread = global::System.Math.Sqrt((a - c) * (a - c) / 4.0 + b * b / 4.0);
            return new double[]
            {
                global::System.Math.Sqrt(-centre / (mean + spread)),
                global::System.Math.Sqrt(-centre / (mean - spread))
            };
        }

        private static double[,] Multiply(double[,] left, double[,] right)
        {
            double[,] product = new double[3, 3];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    for (int k = 0; k < 3; k++)
                        product[i, j] += left[i, k] * right[k, j];
            return product;
        }

        private static double[,] Transpose(double[,] matrix)
        {
            double[,] transpose = new double[3, 3];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    transpose[i, j] = matrix[j, i];
            return transpose;
        }

        private static double[,] Inverse(double[,] m)
        {
            double[,] cofactors = new double[3, 3];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                {
                    int i1 = (i + 1) % 3, i2 = (i + 2) % 3, j1 = (j + 1) % 3, j2 = (j + 2) % 3;
                    cofactors[j, i] = m[i1, j1] * m[i2, j2] - m[i1, j2] * m[i2, j1];
                }
            double determinant = m[0, 0] * cofactors[0, 0] + m[0, 1] * cofactors[1, 0] + m[0, 2] * cofactors[2, 0];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    cofactors[i, j] /= determinant;
            return cofactors;
        }

        /// <summary>
        /// The real roots of the characteristic polynomial λ³ - p λ² + q λ - r of m.
        /// </summary>
        private static IEnumerable<double> RealEigenvalues(double[,] m)
        {
            double p = m[0, 0] + m[1, 1] + m[2, 2];
            double q = m[0, 0] * m[1, 1] - m[0, 1] * m[1, 0]
                     + m[0, 0] * m[2, 2] - m[0, 2] * m[2, 0]
                     + m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1];
            double r = m[0, 0] * (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1])
                     - m[0, 1] * (m[1, 0] * m[2, 2] - m[1, 2] * m[2, 0])
                     + m[0, 2] * (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]);

            // λ = μ + p/3 gives the depressed cubic μ³ + g μ + h = 0.
            double shift = p / 3.0;
            double g = q - p * p / 3.0;
            double h = -2.0 * p * p * p / 27.0 + p * q / 3.0 - r;
            double discriminant = h * h / 4.0 + g * g * g / 27.0;
            if (g < 0.0 && discriminant <= 0.0)
            {
                double radius = 2.0 * global::System.Math.Sqrt(-g / 3.0);
                double cosine = global::System.Math.Max(-1.0, global::System.Math.Min(1.0, 3.0 * h / (g * radius)));
                double phi = global::System.Math.Acos(cosine) / 3.0;
                for (int k = 0; k < 3; k++)
                    yield return shift + radius * global::System.Math.Cos(phi - 2.0 * global::System.Math.PI * k / 3.0);
            }
            else
            {
                double root = global::System.Math.Sqrt(global::System.Math.Max(0.0, discriminant));
                yield return shift + Cbrt(-h / 2.0 + root) + Cbrt(-h / 2.0 - root);
            }
        }

        private static double Cbrt(double value)
        {
            return value < 0.0 ? -global::System.Math.Pow(-value, 1.0 / 3.0) : global::System.Math.Pow(value, 1.0 / 3.0);
        }

        /// <summary>
        /// A unit vector v with (m - λ) v = 0: the longest cross product of two rows of m - λ.
        /// </summary>
        private static double[] NullVector(double[,] m, double eigenvalue)
        {
            double[][] rows = new double[3][];
            for (int i = 0; i < 3; i++)
                rows[i] = new double[] { m[i, 0], m[i, 1], m[i, 2] };
            for (int i = 0; i < 3; i++)
                rows[i][i] -= eigenvalue;

            double[] best = null;
            double bestLength = 0.0;
            for (int i = 0; i < 3; i++)
            {
                double[] u = rows[i], v = rows[(i + 1) % 3];
                double[] cross = { u[1] * v[2] - u[2] * v[1], u[2] * v[0] - u[0] * v[2], u[0] * v[1] - u[1] * v[0] };
                double length = global::System.Math.Sqrt(cross[0] * cross[0] + cross[1] * cross[1] + cross[2] * cross[2]);
                if (length > bestLength)
                {
                    bestLength = length;
                    best = cross;
                }
            }
            if (best == null)
                return null;
            for (int i = 0; i < 3; i++)
                best[i] /= bestLength;
            return best;
        }
    }
}
