/*
 * Holds the display settings of a point-cloud viewer: point size as double, a UsePointData flag,
 * one System.Drawing Color, a palette and a shader.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Jaltevio.Drawing;
using Jaltevio.Images.ThreeD;
using Color = System.Drawing.Color;

namespace Jaltevio.PointClouds
{
    public interface IPointCloudsViewer : IViewer
    {
        global::System.Double PointSize { get; set; }

        global::System.Boolean UsePointData { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        Color Color { get; set; }

        IPalette Palette { get; set; }

        IPointCloudsShader Shader { get; set; }
    }
}
