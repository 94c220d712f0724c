/*
 * Describes a shader whose source is held in the settable string ShaderCode.
 */
using System;

namespace Jaltevio.PointClouds
{
    public interface IPointCloudsShader
    {
        global::System.String ShaderCode { get; set; }
    }
}
