namespace Jaltevio.NeuralNetworks
{
    /// <summary>
    /// Defines method called when epoch is completed.
    /// </summary>
    public delegate void EpochCompletedEventHandler(object sender, IEpochCompletedEventArgs e);
}
