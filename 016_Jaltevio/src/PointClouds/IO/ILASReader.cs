/*
 * Adds to IReader a settable 64-bit ReadPointCount and a PointCount query for a file path.
 */
using System;
using Jaltevio.IO;
using Jaltevio.PointClouds;

namespace Jaltevio.PointClouds.IO
{
    public interface ILASReader : IReader
    {
        global::System.Int64 ReadPointCount { get; set; }

        global::System.Int64 PointCount(global::System.String filePath);
    }
}
