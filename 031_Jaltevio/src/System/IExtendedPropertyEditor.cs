/*
 * Declares an editor that gets and sets one IExtendedProperty.
 */
namespace Jaltevio.System
{
    public interface IExtendedPropertyEditor
    {
        IExtendedProperty ExtendedProperty{get;set;}
    }
}
