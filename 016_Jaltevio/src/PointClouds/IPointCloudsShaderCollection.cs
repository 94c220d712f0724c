/*
 * Lists point-cloud shaders and finds one by LIString name; DefaultMember marks Item as the
 * indexer for late binding.
 */
using System.Reflection;
using Jaltevio.System;

namespace Jaltevio.PointClouds
{
    [DefaultMember("Item")]
    public interface IPointCloudsShaderCollection : global::System.Collections.Generic.IList<IPointCloudsShader>
    {
        IPointCloudsShader Find(LIString name);
    }
}
