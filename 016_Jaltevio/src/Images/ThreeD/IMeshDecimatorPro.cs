/*
 * Extends IMeshDecimator with a settable target reduction and feature angle, both double.
 */
namespace Jaltevio.Images.ThreeD {
  public interface IMeshDecimatorPro : IMeshDecimator {
    // Properties
    double TargetReduction { get; set; }
    double FeatureAngle { get; set; }
  }
}
