namespace Jaltevio.PointClouds;

using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Text;
using Jaltevio.Interop;

partial class IPointCloudRegistration : IConversionRegistration
{
}
