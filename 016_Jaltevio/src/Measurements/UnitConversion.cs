namespace Jaltevio.Measurements
{
    /// <summary>
    /// The creator named by IUnitRegistration: wraps a native IUnit into its managed Unit.
    /// </summary>
    internal unsafe delegate object ConversionDelegate(Jaltevio_.System.Template.NativeCell01* unmanagedObject);

    /// <summary>
    /// The creator named by IUnitCollectionRegistration of a managed UnitCollection over a native
    /// IUnitCollection.
    /// </summary>
    internal interface IUnitCollectionCreator
    {
    }
}
