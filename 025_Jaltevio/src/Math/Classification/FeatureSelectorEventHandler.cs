/*
 * Handler signature shared by the four IFeatureSelector events, passing the sender and an
 * IFeatureSelectorEventArgs.
 */
namespace Jaltevio.Math.Classification
{

    public delegate void FeatureSelectorEventHandler(object sender, IFeatureSelectorEventArgs e);
}
