using System;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
    /// <summary>
    /// Delegate for gradient back-propagation based engine termination conditions.
    /// </summary>
    public delegate void TerminationConditionEventHandler(object sender, ITerminationConditionEventArgs e);
}
