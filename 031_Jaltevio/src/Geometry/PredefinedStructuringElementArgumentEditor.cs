/*
 * Edits a predefined structuring element enum argument. The axes argument index comes from an
 * AxesProviderAttribute, and the dimension-dependent item handling is left to the base class.
 */
using Jaltevio.System;

namespace Jaltevio.Geometry
{
    [EditorAttribute(typeof(PredefinedStructuringElementEnum))]
    public class PredefinedStructuringElementArgumentEditor : DimensionDependentEnumArgumentEditorBase
    {
        public PredefinedStructuringElementArgumentEditor() : base(typeof(PredefinedStructuringElementEnum), typeof(AxesProviderAttribute))
        {}

        protected override int AxesProviderArgumentIndex(object attribute)
        {
            return (attribute as AxesProviderAttribute).AxesProviderArgumentIndex;
        }
    }
}
