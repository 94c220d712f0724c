/*
 * Handler signature for pick events that receives the sender and an IPickedEventArgs.
 */
namespace Jaltevio.Images.ThreeD {
  public delegate void PickedEventHandler(object sender, IPickedEventArgs e);
}
