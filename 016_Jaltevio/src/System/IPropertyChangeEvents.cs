/*
 * Declares PropertyChanging and PropertyChanged events, each with its own handler delegate.
 */
namespace Jaltevio.System
{
    public interface IPropertyChangeEvents
    {
        event PropertyChangingEventHandler PropertyChanging;

        event PropertyChangedEventHandler PropertyChanged;
    }
}
