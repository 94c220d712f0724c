/*
 * Strongly typed collection of fields that adds nothing beyond its base class.
 */
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Microscopy
{
  public class FieldCollection : StrongCollection<IField>, IFieldCollection
  {
    public FieldCollection()
      : base()
    {
    }
  }
}
