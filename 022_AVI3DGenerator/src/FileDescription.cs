/*
 * Describes one input data file of a project and converts it to and from a string of three fields
 * separated by ';'. The fields are the data type, the path, and then either the viewer type (for
 * images) or the attribute name (for object sets). The string constructor parses what ToString
 * produces, so a description round-trips through the project file.
 */
namespace AVI3DGenerator
{
  using System;

  public class FileDescription
  {
    private DataTypeEnum m_dataType;
    private ViewerTypeEnum m_viewerType;
    private string m_fileName = "";
    private string m_attributeName;

    public FileDescription()
    {
    }
    /// <summary>
    /// Needs exactly three fields, matched without regard to case. For example,
    /// "image;head.img;slice" gives Image, head.img and Slice. A path containing ';' splits into
    /// more than three fields and throws.
    /// </summary>
    public FileDescription(string description)
    {
      string[] s = description.Split(';');
      if (s.Length != 3) throw new Exception("Bad field format (" + description + ")");
      switch (s[0].ToLower())
      {
        case "image":
          DataType = DataTypeEnum.Image;
          break;
        case "objectset":
          DataType = DataTypeEnum.ObjectSet;
          break;
        default:
          throw new Exception("Unknown data type (" + s[0] + ")");
      }
      m_fileName = s[1];
      if (DataType == DataTypeEnum.Image)
        switch (s[2].ToLower())
        {
          case "volume":
            ViewerType = ViewerTypeEnum.Volume;
            break;
          case "isosurface":
            ViewerType = ViewerTypeEnum.IsoSurface;
            break;
          case "slice":
            ViewerType = ViewerTypeEnum.Slice;
            break;
          default:
            throw new Exception("Unknown viewer type (" + s[2] + ")");
        }
      else
      {
        // Object sets keep the third field as an attribute name and always get an isosurface
        // viewer.
        AttributeName = s[2];
        ViewerType = ViewerTypeEnum.IsoSurface;
      }
    }

    #region Properties
    public string FileName
    {
      get
      {
        return m_fileName;
      }
      set
      {
        m_fileName = value;
      }
    }

    public DataTypeEnum DataType
    {
      get
      {
        return m_dataType;
      }
      set
      {
        m_dataType = value;
      }
    }

    public ViewerTypeEnum ViewerType
    {
      get
      {
        return m_viewerType;
      }
      set
      {
        m_viewerType = value;
      }
    }

    public string AttributeName
    {
      get
      {
        return m_attributeName;
      }
      set
      {
        m_attributeName = value;
      }
    }

    #endregion

    public override string ToString()
    {
      return ToString(";");
    }

    public string ToString(string separator)
    {
      // Writes enum names such as "Image" or "IsoSurface", which the constructor accepts because
      // it lowercases before matching.
      return m_dataType.ToString() + separator + m_fileName + separator + (m_dataType == DataTypeEnum.Image ? m_viewerType.ToString() : m_attributeName);
    }
  }
}
