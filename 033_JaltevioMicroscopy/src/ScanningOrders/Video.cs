/*
 * Scanning order that keeps the sampler's order and returns the same collection.
 */
namespace Jaltevio.Microscopy.ScanningOrders
{
    public class Video : IScanningOrder
    {
        public IFieldCollection Sort(IFieldCollection fields)
        {
            return fields;
        }
    }
}
