/*
 * Window contract exposing its camera, light, axes and interactors read-only, with an auto-adjust
 * switch and a call that draws into a given image.
 */
using Jaltevio.Drawing.ThreeD;
using Jaltevio.Windows;

namespace Jaltevio.Images.ThreeD {
  public interface IImageView : IWindow {
    // Properties
    ICamera Camera { get; }
    ILight Light { get; }
    IAxes Axes { get; }
    IInteractorCollection Interactors { get; }
    bool AutoAdjustEnabled { get; set; }
    // Methods
    void DrawToImage(IImage image);
  }
}
