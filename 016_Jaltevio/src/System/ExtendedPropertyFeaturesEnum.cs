using System;

namespace Jaltevio.System
{
    /// <summary>
    /// Flags can be combined; epfNone means no features.
    /// </summary>
    [Flags]
    public enum ExtendedPropertyFeaturesEnum : global::System.UInt16
    {
        epfNone = 0,
        epfVisible = 1,
        epfCopiable = 2,
        epfPersistent = 4,
        // Device controls only: the control has a UI of its own, and is one of the device's
        // standard controls.
        epfHasControlUI = 8,
        epfStandardControl = 16,
        // Not a feature: ExtendedPropertiesHelper.SetValue keeps the features of a property it
        // updates and gives a property it adds the default features.
        epfDefault = 255
    }
}
