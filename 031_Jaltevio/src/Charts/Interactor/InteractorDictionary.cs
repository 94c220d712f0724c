/*
 * Holds at most one IChartInteractor per Type key.
 */
using System;
using System.Collections.Generic;

namespace Jaltevio.Charts.Interactor
{
  public class InteractorDictionary:
    Dictionary<Type, IChartInteractor>,
    IInteractorDictionary
  {
  }
}
