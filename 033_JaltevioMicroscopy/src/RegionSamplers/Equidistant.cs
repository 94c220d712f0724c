/*
 * Lays a regular grid of fields over a rectangular region, stepping by field size plus a fixed gap
 * on each axis. FieldCount and Fields first validate the region. GetFieldCount then maps the
 * rectangle into camera coordinates and derives the column and row counts. GetFields walks that
 * grid row by row, maps each field center to stage coordinates and raises FieldComputed after
 * every field.
 */
using System;
using System.Linq;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Math;
using Jaltevio.Microscopy;

namespace Jaltevio.Microscopy.RegionSamplers
{
    public class Equidistant : IRegionSampler
    {
        ICoordinatesD m_pixelSize;
        double m_xInterval;
        double m_yInterval;

        /// <summary>
        /// Intervals are the gaps between neighbouring fields. A negative gap makes fields overlap,
        /// which is allowed while it stays smaller than the field size.
        /// </summary>
        public Equidistant(double xInterval, double yInterval)
        {
            m_xInterval = xInterval;
            m_yInterval = yInterval;
        }

        public ICoordinatesD PixelSize
        {
            get { return m_pixelSize; }
            set { m_pixelSize = value; }
        }

        public int FieldCount(IRegion region, ICoordinatesD fieldSize)
        {
            CheckLimitations(region);
            int colCount, rowCount;
            IRectangleF _;
            GetFieldCount(region, fieldSize, out _, out colCount, out rowCount);
            return colCount * rowCount;
        }

        public IFieldCollection Fields(IRegion region, ICoordinatesD fieldSize)
        {
            CheckLimitations(region);
            var boundingBox = (IRectangleF)region.Shape;
            return GetFields(region, fieldSize, boundingBox);
        }

        void CheckLimitations(IRegion region)
        {
            if (!(region.Shape is IRectangleF)) { throw new Exception(Library.LocalizedString("Non rectangular regions are not supported yet")); }
            // Only regions whose camera-region matrix is diagonal pass, which rules out any
            // rotation or shear between the two.
            if (!MatrixD.IsDiagonal(Helper.CameraRegionMatrix(region), 0.0)) { throw new Exception(Library.LocalizedString("Non aligned camera not supported yet")); }
        }

        void GetFieldCount(IRegion region, ICoordinatesD fieldSize, out IRectangleF rectangle, out int colCount, out int rowCount)
        {
            rectangle = (IRectangleF)region.Shape;
            IMatrixD M = Helper.RegionCameraMatrix(region);

            // Both corners are mapped and then re-sorted with min and max, so a mirrored axis
            // still yields a positive width and height.
            ICoordinatesD p1 = Helper.Multiply(M, rectangle.BoundingBoxND.P1);
            ICoordinatesD p2 = Helper.Multiply(M, rectangle.BoundingBoxND.P2);
            float x1 = (float)p1.X; float x2 = (float)p2.X; float left = global::System.Math.Min(x1, x2);
            float y1 = (float)p1.Y; float y2 = (float)p2.Y; float top = global::System.Math.Min(y1, y2);
            float xx1 = (float)p1.X; float xx2 = (float)p2.X; float right = global::System.Math.Max(xx1, xx2);
            float yy1 = (float)p1.Y; float yy2 = (float)p2.Y; float bottom = global::System.Math.Max(yy1, yy2);
            rectangle = new RectangleF(left, top, right, bottom, Jaltevio.Geometry.AxisEnum.X | Jaltevio.Geometry.AxisEnum.Y);

            if ((m_xInterval + fieldSize.X <= 0.0) || (m_yInterval + fieldSize.Y <= 0.0)) { throw new Exception(Library.LocalizedString("Invalid field or interval size")); }
            Approximator xApproximator = new Approximator((m_pixelSize == null) ? 0.0 : (m_pixelSize.X / fieldSize.X).Value);
            Approximator yApproximator = new Approximator((m_pixelSize == null) ? 0.0 : (m_pixelSize.Y / fieldSize.Y).Value);
            // n fields and n−1 gaps span the region, so n = (size + gap) / (field + gap), rounded
            // to nearest. Size 1000, field 300 and gap 50 give 1050 / 350 = 3 columns. With no
            // gap, 1000 / 300 = 3.33 also rounds to 3.
            colCount = (int)xApproximator.Round((rectangle.BoundingBoxND.Size.X.Value + m_xInterval) / (fieldSize.X.Value + m_xInterval), RoundingMethodEnum.rmNearest);
            rowCount = (int)yApproximator.Round((rectangle.BoundingBoxND.Size.Y.Value + m_yInterval) / (fieldSize.Y.Value + m_yInterval), RoundingMethodEnum.rmNearest);
        }

        IFieldCollection GetFields(IRegion region, ICoordinatesD fieldSize, IRectangleF rectangle)
        {
            int colCount, rowCount;
            // The camera-space rectangle from GetFieldCount replaces the one passed in, so the
            // grid starts at its X1 and Y1.
            GetFieldCount(region, fieldSize, out rectangle, out colCount, out rowCount);
            int fieldCount = colCount * rowCount;
            IFieldCollection result = new FieldCollection();
            IMultiFieldCaptureTool captureTool = Helper.MultiFieldCaptureTool(region);
            AxisEnum axes = captureTool.Device.Facets.Find<IStage>().Axes;
            IMatrixD cameraStageMatrix = captureTool.CameraStageMatrix;
            double x = fieldSize.X.Value + m_xInterval;
            double y = fieldSize.Y.Value + m_yInterval;
            // One args object is reused, and Current is incremented before each raise, so handlers
            // see 1 through fieldCount and must copy any values they keep.
            FieldComputedEventArgs eventArgs = new FieldComputedEventArgs(0, fieldCount);
            for (int row = 0; row < rowCount; row += 1)
            {
                for (int col = 0; col < colCount; col += 1)
                {
                    // A field's center sits half a field in from the left or top edge, plus whole
                    // steps. Field 300, gap 50 and X1 = 0 give centers at 150, 500 and 850.
                    ICoordinatesD coordinates = new CoordinatesD(
                        rectangle.X1 + fieldSize.X.Value / 2.0 + col * x,
                        rectangle.Y1 + fieldSize.Y.Value / 2.0 + row * y,
                        Jaltevio.Geometry.AxisEnum.X | Jaltevio.Geometry.AxisEnum.Y);
                    // Without a camera-stage matrix, camera coordinates are used unchanged as
                    // stage coordinates.
                    if (cameraStageMatrix != null) { coordinates = Helper.Multiply(cameraStageMatrix, coordinates); }
                    // The position carries every stage axis, but only X and Y are assigned.
                    Field field = new Field(new Position(axes) { X = coordinates.X, Y = coordinates.Y }, region);
                    ((IFieldInternal)field).Index = row * colCount + col;
                    ((IFieldInternal)field).Row = row;
                    ((IFieldInternal)field).Column = col;
                    result.Add(field);
                    eventArgs.Current += 1;
                    if (FieldComputed != null) { FieldComputed(this, eventArgs); }
                }
            }

            return result;
        }

        public event FieldComputedEventHandler FieldComputed;
    }
}
