/*
 * Interactor contract with a Pick command, a multiple-object flag, a settable Type array and a
 * Picked event.
 */
using Jaltevio.Commands;
using System;

namespace Jaltevio.Images.ThreeD {
  public interface IPickerInteractor : IInteractor {
    // Properties
    ICommand Pick { get; }
    bool PickMultipleObjects { get; set; }
    Type[] Types { get; set; }
    // Events
    event PickedEventHandler Picked;
  }
}
