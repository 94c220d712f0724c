/*
 * Edits a predefined neighbourhood graph enum argument. It takes the axes argument index from an
 * AxesProviderAttribute, and the shared base class handles dimension-dependent items.
 */
using Jaltevio.System;

namespace Jaltevio.Geometry
{
    [EditorAttribute(typeof(PredefinedNgbGraphEnum))]
    public class PredefinedNgbGraphArgumentEditor : DimensionDependentEnumArgumentEditorBase
    {
        public PredefinedNgbGraphArgumentEditor() : base(typeof(PredefinedNgbGraphEnum), typeof(AxesProviderAttribute))
        {}

        protected override int AxesProviderArgumentIndex(object attribute)
        {
            return (attribute as AxesProviderAttribute).AxesProviderArgumentIndex;
        }
    }
}
