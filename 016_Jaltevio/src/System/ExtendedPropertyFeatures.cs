namespace Jaltevio.System
{
    /// <summary>
    /// The device-control features of an ExtendedPropertyFeaturesEnum, under the names that the
    /// capture settings and views test a control's ExtendedPropertyFeatures against.
    /// </summary>
    public static class ExtendedPropertyFeatures
    {
        public const ExtendedPropertyFeaturesEnum HasControlUI = ExtendedPropertyFeaturesEnum.epfHasControlUI;
        public const ExtendedPropertyFeaturesEnum StandardControl = ExtendedPropertyFeaturesEnum.epfStandardControl;
    }
}
