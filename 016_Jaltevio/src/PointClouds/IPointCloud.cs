/*
 * Describes a disposable point cloud: PointXYZI points as a settable array, a 64-bit Count,
 * bounds, a mesh flag, the current and suggested file names. Read and Write each have three
 * overloads. The shorter ones drop first the explicit IReader or IWriter, then the
 * ConversionOptionsEnum.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.IO;

namespace Jaltevio.PointClouds
{
    public interface IPointCloud : IDisposable
    {
        global::System.Int64 Count { get; }

        PointXYZI[] Points { get; set; }

        global::System.Boolean HasMesh { [return: MarshalAs(UnmanagedType.U1)] get; }

        Geometry.IBoxD Bounds { get; }

        global::System.String FileName { get; }

        global::System.String SuggestedFileName { get; }

        void Read(global::System.String filePath, ConversionOptionsEnum conversionOptions, IReader reader);

        void Read(global::System.String filePath, ConversionOptionsEnum conversionOptions);

        void Read(global::System.String filePath);

        void Write(global::System.String filePath, ConversionOptionsEnum conversionOptions, IWriter writer);

        void Write(global::System.String filePath, ConversionOptionsEnum conversionOptions);

        void Write(global::System.String filePath);
    }
}
