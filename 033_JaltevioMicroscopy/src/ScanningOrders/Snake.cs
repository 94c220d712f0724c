/*
 * Reorders a row-major grid of fields into a serpentine path in which odd rows run right to left,
 * then renumbers Index to match the new order. Row and Column are left unchanged.
 */
using System;
using System.Linq;
using Jaltevio.Geometry;

namespace Jaltevio.Microscopy.ScanningOrders
{
    public class Snake : IScanningOrder
    {
        public IFieldCollection Sort(IFieldCollection fields)
        {
            IFieldCollection result = new FieldCollection();
            int colCount, rowCount;
            GetRowColCounts(fields, out colCount, out rowCount);
            int flatIndex = 0;
            for (int row = 0; row < rowCount; row += 1)
            {
                for (int col = 0; col < colCount; col += 1)
                {
                    // Even rows append. Odd rows insert each field at the row's start, pushing
                    // earlier ones right, so with 3 columns fields 3, 4, 5 end up as 5, 4, 3. This
                    // needs full rows given in row-major order.
                    result.Insert((row % 2) == 0 ? flatIndex : row * colCount, fields[flatIndex]);
                    flatIndex += 1;
                }
            }
            for (int flatIndex2 = 0; flatIndex2 < result.Count; flatIndex2 += 1)
            {
                ((IFieldInternal)result[flatIndex2]).Index = flatIndex2;
            }

            return result;
        }

        void GetRowColCounts(IFieldCollection fields, out int colCount, out int rowCount)
        {
            colCount = 0;
            rowCount = 0;
            foreach (var field in fields)
            {
                colCount = global::System.Math.Max(colCount, field.Column.Value + 1);
                rowCount = global::System.Math.Max(rowCount, field.Row.Value + 1);
            }
        }

    }
}
