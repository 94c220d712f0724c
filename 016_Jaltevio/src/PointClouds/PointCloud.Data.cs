namespace Jaltevio.PointClouds;

using global::System;
using Jaltevio.Geometry;
using Jaltevio.IO;
using Jaltevio.System;

/// <summary>
/// The data part of PointCloud that the engine held: its points (x, y, z and intensity), read and
/// written by the readers and writers of its file's extension. It holds no mesh.
/// </summary>
public partial class PointCloud
{
    /// <summary>
    /// One static name shared by all clouds for the name lookup.
    /// </summary>
    private static LIString m_namePropertyName = new LIString("Property.Object.Name");

    /// <summary>
    /// Never null: the Points setter turns null into an empty array, so Count and Bounds need no
    /// null check.
    /// </summary>
    private PointXYZI[] m_points = new PointXYZI[0];
    private IExtendedPropertyDictionary m_extendedProperties;
    private string m_fileName;
    private string m_suggestedFileName;
    private bool m_saved;
    private bool m_mustBeSaved;

    public PointCloud()
    {
        global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
    }

    public virtual LIString Name
    {
        get
        {
            // Null when there is no name property, and also when its value is not an LIString,
            // because of the as cast.
            return ExtendedPropertyExists(m_namePropertyName) ? ExtendedProperties[m_namePropertyName].Value as LIString : null;
        }
    }

    public virtual long Count
    {
        get { return m_points.LongLength; }
    }

    public virtual PointXYZI[] Points
    {
        get { return m_points; }
        // The array is held as given, so a caller that changes its elements changes the cloud.
        set { m_points = value ?? new PointXYZI[0]; }
    }

    public virtual bool HasMesh
    {
        get { return false; }
    }

    /// <summary>
    /// The smallest box holding every point, or null for a cloud with none.
    /// </summary>
    public virtual IBoxD Bounds
    {
        get
        {
            // An empty cloud has no box at all, rather than a zero-sized one.
            if (m_points.Length == 0)
            {
                return null;
            }
            // Seeding min and max with the first point avoids sentinel values. Example: points
            // (1,5,0) and (3,2,4) give the box (1,2,0)-(3,5,4).
            PointXYZI min = m_points[0];
            PointXYZI max = m_points[0];
            foreach (PointXYZI point in m_points)
            {
                min.X = global::System.Math.Min(min.X, point.X);
                min.Y = global::System.Math.Min(min.Y, point.Y);
                min.Z = global::System.Math.Min(min.Z, point.Z);
                max.X = global::System.Math.Max(max.X, point.X);
                max.Y = global::System.Math.Max(max.Y, point.Y);
                max.Z = global::System.Math.Max(max.Z, point.Z);
            }
            // Only x, y and z make up the box; intensity is left out.
            return new BoxD(min.X, min.Y, min.Z, max.X, max.Y, max.Z, AxisEnum.XYZ);
        }
    }

    /// <summary>
    /// Reads the file into the cloud with reader, or with the first reader of its extension.
    /// </summary>
    public virtual void Read(string filePath, ConversionOptionsEnum conversionOptions, IReader reader)
    {
        if (reader != null)
        {
            reader.Read(filePath, this, conversionOptions);
        }
        else
        {
            global::Jaltevio.IO.Globals.Readers.Read(filePath, this, conversionOptions);
        }
        // The file name and Saved are set only after the read returns, so a read that throws
        // leaves them unchanged.
        m_fileName = filePath;
        m_saved = true;
    }

    public virtual void Read(string filePath, ConversionOptionsEnum conversionOptions)
    {
        Read(filePath, conversionOptions, null);
    }

    public virtual void Read(string filePath)
    {
        Read(filePath, ConversionOptionsEnum.Default, null);
    }

    public virtual void Write(string filePath, ConversionOptionsEnum conversionOptions, IWriter writer)
    {
        if (writer != null)
        {
            writer.Write(filePath, this, conversionOptions);
        }
        else
        {
            global::Jaltevio.IO.Globals.Writers.Write(filePath, this, conversionOptions);
        }
        // As with Read, these are set only after a write that did not throw.
        m_fileName = filePath;
        m_saved = true;
    }

    public virtual void Write(string filePath, ConversionOptionsEnum conversionOptions)
    {
        Write(filePath, conversionOptions, null);
    }

    public virtual void Write(string filePath)
    {
        Write(filePath, ConversionOptionsEnum.Default, null);
    }

    /// <summary>
    /// Writes the count, then x, y, z and intensity of each point.
    /// </summary>
    public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
        // The count is written as an int and the points follow in x, y, z, intensity order; Read
        // below expects exactly this layout.
        writer.Write(m_points.Length);
        foreach (PointXYZI point in m_points)
        {
            writer.Write(point.X);
            writer.Write(point.Y);
            writer.Write(point.Z);
            writer.Write(point.I);
        }
    }

    public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
        object count = null;
        reader.Read(ref count);
        // Unboxing needs the exact type: the count must come back as a boxed int and each value as
        // a boxed double, or the cast throws InvalidCastException.
        PointXYZI[] points = new PointXYZI[(int)count];
        for (int i = 0; i < points.Length; i++)
        {
            object x = null;
            object y = null;
            object z = null;
            object intensity = null;
            reader.Read(ref x);
            reader.Read(ref y);
            reader.Read(ref z);
            reader.Read(ref intensity);
            points[i] = new PointXYZI((double)x, (double)y, (double)z, (double)intensity);
        }
        // The points are replaced only once all of them have been read, so a failing read keeps
        // the old points.
        m_points = points;
    }

    public virtual IExtendedPropertyDictionary ExtendedProperties
    {
        get
        {
            // The dictionary is created on first use. ExtendedPropertyExists reads the field
            // directly, so checking for a property never creates it.
            if (m_extendedProperties == null)
            {
                m_extendedProperties = new ExtendedPropertyDictionary();
            }
            return m_extendedProperties;
        }
    }

    public virtual bool ExtendedPropertyExists(LIString name)
    {
        return m_extendedProperties != null && m_extendedProperties.ContainsKey(name);
    }

    public virtual ILIStringCollection PreviewExtendedPropertyNames
    {
        get
        {
            return Module1.CreateLIStringCollection();
        }
    }

    /// <summary>
    /// The cloud's own extended properties among those named.
    /// </summary>
    public virtual IExtendedPropertyDictionary PreviewExtendedProperties(ILIStringCollection propertyNames)
    {
        IExtendedPropertyDictionary properties = new ExtendedPropertyDictionary();
        // Names the cloud does not hold are skipped, and a null propertyNames throws here.
        foreach (LIString name in propertyNames)
        {
            if (ExtendedPropertyExists(name))
            {
                properties.Add(name, ExtendedProperties[name]);
            }
        }
        return properties;
    }

    public virtual string FileName
    {
        get { return m_fileName; }
        set { m_fileName = value; }
    }

    public virtual string SuggestedFileName
    {
        get { return m_suggestedFileName; }
        set { m_suggestedFileName = value; }
    }

    public virtual bool Saved
    {
        get { return m_saved; }
        set { m_saved = value; }
    }

    public virtual bool MustBeSaved
    {
        get { return m_mustBeSaved; }
        set { m_mustBeSaved = value; }
    }

    /// <summary>
    /// Writes the cloud to its file name; false when it has none.
    /// </summary>
    public virtual bool Save()
    {
        // A null or empty file name writes nothing and returns false.
        if (string.IsNullOrEmpty(m_fileName))
        {
            return false;
        }
        // This writes with the default options and the writer chosen by Write, which also sets
        // Saved.
        Write(m_fileName);
        return true;
    }
}
