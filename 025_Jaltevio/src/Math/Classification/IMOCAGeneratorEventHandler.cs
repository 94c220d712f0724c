namespace Jaltevio.Math.Classification
{
    /// <summary>
    /// Defines methods to handle Multiple One-Against-All Classificator events.
    /// </summary>
    public delegate void MOCAGeneratorEventHandler(object sender, IMOCAGeneratorEventArgs e);
}
