using System.ComponentModel.Design;
using Jaltevio;
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.ObjectSets;

namespace Jaltevio.Interop.Template
{
internal partial class ShapeProxyHandle4 : SafeProxyHandle
{
}
}
