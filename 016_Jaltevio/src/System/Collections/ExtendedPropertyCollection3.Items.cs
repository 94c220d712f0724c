using System;

namespace Jaltevio.System.Collections
{
    /// <summary>
    /// The item half of ExtendedPropertyCollection3, which its enumerator reads: the items are held in
    /// an ExtendedPropertyCollection.
    /// </summary>
    public abstract partial class ExtendedPropertyCollection3
    {
        internal readonly ExtendedPropertyCollection PropertyBag = new ExtendedPropertyCollection();

        public virtual int Count
        {
            get { return PropertyBag.Count; }
        }

        public virtual IExtendedProperty this[int index]
        {
            get { return PropertyBag[index]; }
        }
    }
}
