/*
 * Exposes a per-loop hole flag on a multi-polygon through an indexer object. The IsHole property
 * creates an IsHoleIndexer on first read and caches it. The indexer forwards each read or write to
 * the owner's GetIsHole or SetIsHole, which pass the native pointer and the loop index to Module1.
 */
using System;

using Jaltevio;
using Jaltevio.Interop;
using Jaltevio_.System.Template;


using Jaltevio.ObjectSets;
using ComponentModel = System.ComponentModel;

namespace Jaltevio.Geometry.TwoD
{
		/// <summary>
		/// Contains a collection of vector geometry shapes.
		/// </summary>
        [Jaltevio.System.PropertyPage("Jaltevio.Drawing.StandardPropertiesView, Jaltevio.UI.1", "SpatialAttribute.General", 1)]
        [Jaltevio.System.PropertyPage("Jaltevio.Drawing.CenterPropertiesView, Jaltevio.UI.1", "SpatialAttribute.Centers", 2)]
		public partial class MultiPolygonF : PointSetShape, IMultiPolygonF
        {
            /// <summary>
            /// Cache for IsHole; null until that property is first read, after which the same
            /// indexer is returned.
            /// </summary>
            IsHoleIndexer m_isHoleIndexer = null;
            /// <summary>
            /// loopIndex goes to the native call as given, with no range check here; SetIsHole
            /// below does the same.
            /// </summary>
            internal unsafe bool GetIsHole(int loopIndex)
            {
                return Module1.GetIsHole(GetProxy(), loopIndex);
            }
            internal unsafe void SetIsHole(int loopIndex, bool value)
            {
                Module1.SetIsHole(GetProxy(), loopIndex, value);
            }
            /// <summary>
            /// These overrides are auto-properties stored in this object, so their getters make no
            /// Module1 call.
            /// </summary>
            public override AxisEnum Axes { get; }
            public override IBoxD BoundingBoxND { get; }
            public override IShapeSet ShapeSet { get; }
            public override Jaltevio.Drawing.RectangleD BoundingBox { get; }
            public override Jaltevio.Drawing.RectangleD DataBounds { get; }
            public override Jaltevio.Drawing.IGraphicPropertiesCollection GraphicPropertiesCollection { get; set; }
            public override Jaltevio.Drawing.IStandardProperties StandardProperties { get; }
            public override EditingModeEnum EditingMode { get; set; }
            public override byte[] Runs { get; }
            public override IAttribute Attribute { get; }
            public override Key Key { get; }
            /// <summary>
            /// Holds a strong reference to its owner, so code that keeps the indexer also keeps the
            /// shape reachable.
            /// </summary>
            public class IsHoleIndexer : Jaltevio.System.Generic.IIndexer<bool,int>
            {
                private MultiPolygonF m_owner;
                public IsHoleIndexer(MultiPolygonF owner)
                {
                    m_owner = owner;
                }
                public virtual bool this[int loopIndex]
                {
                    get
                    {
                        // Example: indexer[2] = true calls SetIsHole(2, true), and a later
                        // indexer[2] reads GetIsHole(2) from the native side rather than from any
                        // value kept here.
                        bool returnValue = m_owner.GetIsHole(loopIndex);
                        global::System.GC.KeepAlive(this);
                        return returnValue;
                    }
                    set
                    {
                        m_owner.SetIsHole(loopIndex, value);
                    }
                }
            }
            /// <summary>
            /// Creates the indexer on first use and returns it from then on.
            /// </summary>
            public virtual Jaltevio.System.Generic.IIndexer<bool, int> IsHole
            {
                get
                {
                    return m_isHoleIndexer ?? (m_isHoleIndexer = new IsHoleIndexer(this));
                }
            }

        }
}
