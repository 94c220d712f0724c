// Written for the multi-field capture activity (Activities/MultiFieldCapture.cs), which shows it in
// its bottom-right panel when the job's PreviewVisible is set: the first commit does not hold it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Math;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using static Aphelion4.Activities.MultiFieldCapture;

namespace Aphelion4.Controls
{
	/// <summary>
	/// Preview of a multi-field capture: the capture polygon in the job's polygon colour and each
	/// field of the job, a captured one in its captured colour and the others in its not-captured
	/// colour, in the camera's image space, scaled to fit the view.
	/// </summary>
	public class MultiFieldPreview : UserControl
	{
		private Job m_multiFieldJob;

		public MultiFieldPreview()
		{
			DoubleBuffered = true;
			BackColor = Color.White;
		}

		internal Job MultiFieldJob
		{
			get
			{
				return m_multiFieldJob;
			}

			set
			{
				if (ReferenceEquals(m_multiFieldJob, value))
					return;

				if (m_multiFieldJob != null)
				{
					m_multiFieldJob.PropertyChanged -= OnJobPropertyChanged;
				}
				m_multiFieldJob = value;
				if (m_multiFieldJob != null)
				{
					m_multiFieldJob.PropertyChanged += OnJobPropertyChanged;
				}
				Invalidate();
			}
		}

		private void OnJobPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// The loops of the capture polygon, in image space: two points are opposite corners of a
		/// rectangle, more points are closed by the job's loops (as Job.GetCapturePolygon reads them).
		/// </summary>
		private List<PointF[]> PolygonLoops()
		{
			List<PointF[]> loops = new List<PointF[]>();
			if (m_multiFieldJob.CapturePolygon.Count < 2)
				return loops;

			IMatrixD stageToImage = m_multiFieldJob.StageToImageMatrix;
			if (m_multiFieldJob.CapturePolygon.Count == 2)
			{
				PointF min = ToImage(stageToImage, m_multiFieldJob.CapturePolygon[0]);
				PointF max = ToImage(stageToImage, m_multiFieldJob.CapturePolygon[1]);
				loops.Add(new PointF[] { min, new PointF(max.X, min.Y), max, new PointF(min.X, max.Y) });
				return loops;
			}
			foreach (Pair<int, int> loop in m_multiFieldJob.CapturePolygonLoops)
			{
				PointF[] points = new PointF[loop.Second];
				for (int i = 0; i < loop.Second; i++)
				{
					points[i] = ToImage(stageToImage, m_multiFieldJob.CapturePolygon[loop.First + i]);
				}
				loops.Add(points);
			}
			return loops;
		}

		private static PointF ToImage(IMatrixD stageToImage, RichPosition position)
		{
			double[] point = MatrixD.Multiply(stageToImage, new double[] { position.X.Value, position.Y.Value, 1 });
			return new PointF((float)point[0], (float)point[1]);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_multiFieldJob == null)
				return;

			List<PointF[]> loops = PolygonLoops();
			RichPosition[] fields = m_multiFieldJob.FieldPositions;
			List<RectangleF> fieldRectangles = new List<RectangleF>();
			if (fields != null)
			{
				// Each field covers the used part of the image around its stage position.
				int[] extents = m_multiFieldJob.GetFieldExtents();
				IMatrixD stageToImage = m_multiFieldJob.StageToImageMatrix;
				foreach (RichPosition field in fields)
				{
					PointF center = ToImage(stageToImage, field);
					fieldRectangles.Add(new RectangleF(center.X + extents[0], center.Y + extents[1], extents[2], extents[3]));
				}
			}
			if (loops.Count == 0 && fieldRectangles.Count == 0)
				return;

			// The bounds of all that is drawn, fitted into the view with a margin.
			float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
			foreach (PointF[] loop in loops)
			{
				foreach (PointF point in loop)
				{
					left = Math.Min(left, point.X); top = Math.Min(top, point.Y);
					right = Math.Max(right, point.X); bottom = Math.Max(bottom, point.Y);
				}
			}
			foreach (RectangleF rectangle in fieldRectangles)
			{
				left = Math.Min(left, rectangle.Left); top = Math.Min(top, rectangle.Top);
				right = Math.Max(right, rectangle.Right); bottom = Math.Max(bottom, rectangle.Bottom);
			}
			const float margin = 4;
			float scale = Math.Min((ClientSize.Width - 2 * margin) / Math.Max(right - left, 1), (ClientSize.Height - 2 * margin) / Math.Max(bottom - top, 1));
			if (scale <= 0)
				return;

			Graphics g = e.Graphics;
			g.TranslateTransform(margin, margin);
			g.ScaleTransform(scale, scale);
			g.TranslateTransform(-left, -top);

			using (SolidBrush polygonBrush = new SolidBrush(m_multiFieldJob.PreviewPolygonColor))
			{
				foreach (PointF[] loop in loops)
				{
					g.FillPolygon(polygonBrush, loop);
				}
			}
			using (SolidBrush capturedBrush = new SolidBrush(Color.FromArgb(128, m_multiFieldJob.PreviewCapturedColor)))
			using (SolidBrush notCapturedBrush = new SolidBrush(Color.FromArgb(128, m_multiFieldJob.PreviewNotCapturedColor)))
			using (Pen pen = new Pen(ForeColor, 0))
			{
				for (int i = 0; i < fieldRectangles.Count; i++)
				{
					g.FillRectangle(fields[i].Captured ? capturedBrush : notCapturedBrush, fieldRectangles[i]);
					g.DrawRectangle(pen, fieldRectangles[i].X, fieldRectangles[i].Y, fieldRectangles[i].Width, fieldRectangles[i].Height);
				}
			}
		}
	}
}
