using static Jaltevio.Library;

namespace Jaltevio.System
{
    /// <summary>
    /// Helper class to raise PropertyChanging and PropertyChanged events
    /// for a given property, using the WeakMulticastDelegate type.
    /// </summary>
    public class WeakPropertyChangeEventsHelper
    {
        /// <summary>
        /// Raise a PropertyChanging event.
        /// </summary>
        /// <param name="handler">
        /// The delegate where to raise the event.
        /// </param>
        /// <param name="sender">
        /// Typically this.
        /// </param>
        /// <param name="propertyName">
        /// The name of the property that may change.
        /// </param>
        /// <param name="previousValue">
        /// The original value of the property (before the change).
        /// </param>
        /// <param name="newValue">
        /// The new value that will be assigned to the property if the change
        /// is allowed.
        /// </param>
        /// <remarks>
        /// This method throws an exception if one of the event handlers
        /// disapproves the change, in that case nobody changes the actual
        /// property, and the caller should just pass the exception up the
        /// call stack.
        /// </remarks>
        public static void FirePropertyChanging(WeakMulticastDelegate handler, object sender, string propertyName, object previousValue, object newValue)
        {
            if (handler != null)
            {
                // previousValue is not passed on; handlers only see the name and the proposed
                // value.
                PropertyChangingEventArgs args = new PropertyChangingEventArgs(propertyName, newValue);
                // Handlers are invoked through an object array of sender and args; every handler
                // runs before AllowChange is checked.
                handler.Invoke(new object[] { sender, args });
                // A denial from any handler is turned into an exception that carries its
                // description, and the property must be left unchanged.
                if (!args.AllowChange)
                {
                    throw new ActionCanceledException(string.Format(
                                                          LocalizedString("Property {0} cannot be modified: {1}"),
                                                          propertyName, args.DenialDescription));
                }
            }
        }

        /// <summary>
        /// Raise a PropertyChanging event using forwarded event arguments and sender.
        /// </summary>
        /// <param name="handler">
        /// The delegate where to raise the event.
        /// </param>
        /// <param name="sender">
        /// Typically this.
        /// </param>
        /// <param name="propertyName">
        /// The name of the property that may change.
        /// </param>
        /// <param name="forwardedArgs">
        /// The existing event arguments object, as raised by the instance
        /// wrapped by the current object.
        /// </param>
        /// <param name="forwardedArgsSender">
        /// The sender of the forwarded event.
        /// </param>
        public static void FirePropertyChanging(WeakMulticastDelegate handler, object sender, string propertyName, IPropertyChangingEventArgs forwardedArgs, object forwardedArgsSender)
        {
            if (handler != null)
            {
                // The forwarded variant never throws on denial; checking the forwarded arguments
                // is left to the caller.
                handler.Invoke(new object[] { sender, new PropertyChangingEventArgs(propertyName, forwardedArgs, forwardedArgsSender) });
            }
        }

        /// <summary>
        /// Raise a PropertyChanged event.
        /// </summary>
        /// <param name="handler">
        /// The delegate where to raise the event.
        /// </param>
        /// <param name="sender">
        /// Typically this.
        /// </param>
        /// <param name="propertyName">
        /// The name of the property that may change.
        /// </param>
        /// <param name="previousValue">
        /// The original value of the property (before the change).
        /// </param>
        public static void FirePropertyChanged(WeakMulticastDelegate handler, object sender, string propertyName, object previousValue, object newValue)
        {
            if (handler != null)
            {
                // Only previousValue goes into the arguments; newValue is accepted but not passed
                // on.
                handler.Invoke(new object[] { sender, new PropertyChangedEventArgs(propertyName, previousValue) });
            }
        }

        /// <summary>
        /// Raise a PropertyChanged event using forwarded event arguments and sender.
        /// </summary>
        /// <param name="handler">
        /// The delegate where to raise the event.
        /// </param>
        /// <param name="sender">
        /// Typically this.
        /// </param>
        /// <param name="propertyName">
        /// The name of the property that may change.
        /// </param>
        /// <param name="forwardedArgs">
        /// The existing event arguments object, as raised by the instance
        /// wrapped by the current object.
        /// </param>
        /// <param name="forwardedArgsSender">
        /// The sender of the forwarded event.
        /// </param>
        public static void FirePropertyChanged(WeakMulticastDelegate handler, object sender, string propertyName, IPropertyChangedEventArgs forwardedArgs, object forwardedArgsSender)
        {
            if (handler != null)
            {
                handler.Invoke(new object[] { sender, new PropertyChangedEventArgs(propertyName, forwardedArgs, forwardedArgsSender) });
            }
        }
    }
}
