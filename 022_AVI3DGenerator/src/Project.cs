/*
 * Holds a project: the input file descriptions, the base viewers built from them, the recorder
 * settings shown in a RecorderOptions form, and a list of camera steps, each carrying its own
 * viewer settings. Read and Write store all of it as an XML document whose elements are read back
 * purely by position. Both methods must therefore visit the sections and every field inside them
 * in exactly the same order. Compression options and palettes go to sidecar files named after the
 * project file. RecorderOptions must be assigned before either call, since its controls are both
 * the source and the target of the recorder section.
 */
namespace AVI3DGenerator
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using System.Xml;
  using Jaltevio.Geometry;
  using Jaltevio.Images;
  using Jaltevio.Images.ThreeD;
  using Jaltevio.System.Serialization.Binary;
  using Jaltevio.Windows;
  using Jaltevio.ObjectSets;
  using IViewer = Jaltevio.Images.ThreeD.IViewer;

  internal class Project
  {
    private List<FileDescription> m_files = new List<FileDescription>();
    /// <summary>
    /// Base viewers built by AddViewer from m_files. Read applies the i-th Viewers entry to index i
    /// here, and each step's viewer i copies its data kind from this list's entry i.
    /// </summary>
    private List<IViewer> m_viewers = new List<IViewer>();
    private List<Step> m_steps = new List<Step>();
    private string m_fileName;
    private RecorderOptions m_recorderOptions;
    private bool m_touched = true;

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

    public List<FileDescription> Files
    {
      get
      {
        return m_files;
      }
      set
      {
        m_files = value;
      }
    }

    public List<IViewer> Viewers
    {
      get
      {
        return m_viewers;
      }
      set
      {
        m_viewers = value;
      }
    }

    public RecorderOptions RecorderOptions
    {
      get
      {
        return m_recorderOptions;
      }
      set
      {
        m_recorderOptions = value;
      }
    }

    public List<Step> Steps
    {
      get
      {
        return m_steps;
      }
      set
      {
        m_steps = value;
      }
    }

    public bool Touched
    {
      get
      {
        return m_touched;
      }
      set
      {
        m_touched = value;
      }
    }
    #endregion

    /// <summary>
    /// Builds the base viewer for one description and appends it to m_viewers. An image is loaded
    /// from disk and rejected with false, adding nothing, unless its size has three spatial
    /// dimensions; otherwise ViewerType picks the viewer class. An object set is read from disk,
    /// and its named attribute is shown with an isosurface viewer.
    /// </summary>
    public bool AddViewer(FileDescription fileDescription)
    {
      if (fileDescription.DataType == DataTypeEnum.Image)
      {
        Image image = new Image(fileDescription.FileName);
        if (Jaltevio.Geometry.Helper.SpatialDimension(image.Size) != 3)
          return false;
        switch (fileDescription.ViewerType)
        {
          case ViewerTypeEnum.IsoSurface:
            m_viewers.Add(new IsoSurfaceViewer(image));
            break;
          case ViewerTypeEnum.Volume:
            m_viewers.Add(new VolumeViewer(image));
            break;
          case ViewerTypeEnum.Slice:
            m_viewers.Add(new SliceViewer(image));
            break;
        }
      }
      else //Data Type is ObjectSet
      {
        ObjectSet objectSet = new ObjectSet();
        objectSet.Read(fileDescription.FileName);

        m_viewers.Add(new IsoSurfaceViewer(objectSet.Attributes[fileDescription.AttributeName]));
      }
      return true;
    }

    public void Read(string fileName)
    {
      FileName = fileName;
      Read();
    }

    /// <summary>
    /// Clears files, steps and viewers first, then rebuilds them from FileName. An exception while
    /// opening or parsing is caught and shown in an error box, not rethrown, so the caller gets
    /// back whatever was loaded before the failure.
    /// </summary>
    public void Read()
    {
      if (RecorderOptions == null)
        throw new Exception("RecorderOptions object can't be null !");

      m_files.Clear();
      m_steps.Clear();
      m_viewers.Clear();

      try
      {
        XmlTextReader reader = new XmlTextReader(FileName);
        // DTDs are refused and no resolver is set, so the reader pulls in no external entities or
        // documents.
        reader.DtdProcessing = DtdProcessing.Prohibit;
        reader.XmlResolver = null;
        // ReadStartElement with no name accepts any element, so the names Write gives (root,
        // Files, File0, ...) are never checked; only their order matters.
        reader.ReadStartElement(); // First root
        #region Files
        reader.ReadStartElement(); // Files
        int count = int.Parse(reader.ReadElementString());
        for (int i = 0; i < count; i++)
        {
          m_files.Add(new FileDescription(reader.ReadElementString()));
          // Each description builds its base viewer at once, which loads the data file from disk.
          AddViewer(m_files[m_files.Count - 1]);
        }
        reader.ReadEndElement(); // End of Files
        #endregion
        #region RecorderOptions
        reader.ReadStartElement(); // RecorderOptions
        m_recorderOptions.m_checkRecordToAVI.Checked = bool.Parse(reader.ReadElementString());
        m_recorderOptions.m_textRecordFilename.Text = reader.ReadElementString();
        m_recorderOptions.m_nUDRecordFPS.Value = int.Parse(reader.ReadElementString());
        // Compression options live in a sidecar, e.g. project.xml.CompressionOptions. They are
        // loaded at this point to mirror where Write saves them; the next XML element is
        // ImagesSaveToFiles.
        m_recorderOptions.AviRecorder.LoadOptions(FileName + ".CompressionOptions");
        m_recorderOptions.m_checkRecordToFiles.Checked = bool.Parse(reader.ReadElementString());
        m_recorderOptions.m_textRecordFolder.Text = reader.ReadElementString();
        m_recorderOptions.m_textRecordPrefix.Text = reader.ReadElementString();
        m_recorderOptions.m_textRecordCounterFormat.Text = reader.ReadElementString();
        m_recorderOptions.m_textRecordStartAt.Text = reader.ReadElementString();
        m_recorderOptions.m_textRecordSuffix.Text = reader.ReadElementString();
        m_recorderOptions.m_comboRecordFileFormat.Text = reader.ReadElementString();
        reader.ReadEndElement(); // End of RecorderOptions
        #endregion
        #region Viewers
        // This is the section Write names "Viewers": one element per base viewer, holding a
        // scale-factor entry and a subsampling-factor entry. The factors are also kept in lists so
        // the step viewers below can reuse them by index.
        reader.ReadStartElement(); // ScaleFactors
        count = int.Parse(reader.ReadElementString());
        List<ICoordinatesD> ScaleFactors = new List<ICoordinatesD>();
        List<ICoordinates> SubSamplingFactors = new List<ICoordinates>();
        for (int i = 0; i < count; i++)
        {
          reader.ReadStartElement(); // Viewer_i
          ScaleFactors.Add(ReadCoordinatesD(reader));
          SubSamplingFactors.Add(ReadCoordinates(reader));
          // Indexing m_viewers by i means this count must not exceed the number of base viewers
          // built from the files.
          m_viewers[i].ScaleFactors = ScaleFactors[i];
          m_viewers[i].SubSamplingFactors = SubSamplingFactors[i];
          reader.ReadEndElement(); // End of Viewer_i
        }
        reader.ReadEndElement(); // End of Viewers
        #endregion
        #region Steps
        reader.ReadStartElement(); // Steps
        count = int.Parse(reader.ReadElementString());
        for (int s = 0; s < count; s++)
        {
          Step step = new Step();
          reader.ReadStartElement(); // Step_s
          #region Step.CameraState
          step.FocalPoint = ReadCoordinatesD(reader);
          step.Position = ReadCoordinatesD(reader);
          step.ViewUp = ReadCoordinatesD(reader);
          // Doubles are parsed with the current culture, the same culture the values were
          // formatted with by ToString in Write.
          step.ViewAngle = double.Parse(reader.ReadElementString());
          step.BackColor = ReadColor(reader);
          #endregion
          step.Duration = double.Parse(reader.ReadElementString());
          step.Revolutions = int.Parse(reader.ReadElementString());
          #region Step.Viewers
          reader.ReadStartElement(); // Viewers
          int viewersCount = int.Parse(reader.ReadElementString());
          for (int firstLevelViewerIndex = 0; firstLevelViewerIndex < viewersCount; firstLevelViewerIndex++)
          {
            reader.ReadStartElement(); // Viewer_firstLevelViewerIndex
            // The Type string chooses which fields follow, matching the switch in Write.
            string viewerType = reader.ReadElementString(); // Type
            switch (viewerType)
            {
              case "IsoSurface":
                #region IsoSurface
                {
                  object attribute = null;
                  // Step viewers store no data in the file. An isosurface copy is built either
                  // over an empty 3D placeholder image or over a new shape set filled with the
                  // shapes of the base viewer at the same index. The nested object blocks read
                  // later are counted from this new viewer's Viewers collection.
                  IIsoSurfaceViewer srcIsoSurfaceViewer = m_viewers[firstLevelViewerIndex] as IIsoSurfaceViewer;
                  IsoSurfaceViewer isoSurfaceViewer = null;
                  if (srcIsoSurfaceViewer.Data is IImage)
                  {
                    attribute = new Image(new Coordinates(AxisEnum.X | AxisEnum.Y | AxisEnum.Z));
                    isoSurfaceViewer = new IsoSurfaceViewer(attribute);
                  }
                  if (srcIsoSurfaceViewer.Data is IShapeSet)
                  {
                    attribute = new ShapeSet();
                    IShapeSet shapeSet = attribute as IShapeSet;
                    foreach (Jaltevio.Geometry.ThreeD.IShape shape in (srcIsoSurfaceViewer.Data as IShapeSet))
                      shapeSet.Add(shape);
                    isoSurfaceViewer = new IsoSurfaceViewer(attribute);
                  }
                  isoSurfaceViewer.ScaleFactors = ScaleFactors[firstLevelViewerIndex];
                  isoSurfaceViewer.SubSamplingFactors = SubSamplingFactors[firstLevelViewerIndex];
                  ReadIsoSurfaceViewerProperties(reader, isoSurfaceViewer);

                  step.Viewers.Add(isoSurfaceViewer);
                }
                #endregion
                break;
              case "Volume":
                #region Volume
                {
                  // Volume and slice step viewers wrap an empty 3D placeholder image; only their
                  // display settings come from the file.
                  Image img = new Image(new Coordinates(AxisEnum.X | AxisEnum.Y | AxisEnum.Z));
                  VolumeViewer viewer = new VolumeViewer(img);
                  viewer.ScaleFactors = ScaleFactors[firstLevelViewerIndex];
                  viewer.SubSamplingFactors = SubSamplingFactors[firstLevelViewerIndex];
                  // The palette comes before the common viewer properties because WritePalette is
                  // called before WriteViewerProperties.
                  viewer.Palette = ReadPalette(reader);
                  ReadViewerProperties(reader, viewer);

                  step.Viewers.Add(viewer);
                }
                #endregion
                break;
              case "Slice":
                #region Slice
                {
                  Image img = new Image(new Coordinates(AxisEnum.X | AxisEnum.Y | AxisEnum.Z));
                  SliceViewer viewer = new SliceViewer(img);
                  viewer.ScaleFactors = ScaleFactors[firstLevelViewerIndex];
                  viewer.SubSamplingFactors = SubSamplingFactors[firstLevelViewerIndex];
                  // Order here is normal vector, plane position, plane count, plane spacing, then
                  // palette, exactly as the Slice case in Write emits them.
                  viewer.NormalVector = ReadCoordinatesD(reader);
                  viewer.PlanePosition = ReadCoordinatesD(reader);
                  viewer.PlaneCount = int.Parse(reader.ReadElementString());
                  viewer.PlaneSpacing = double.Parse(reader.ReadElementString());
                  viewer.Palette = ReadPalette(reader);
                  ReadViewerProperties(reader, viewer);

                  step.Viewers.Add(viewer);
                }
                #endregion
                break;
            }
            reader.ReadEndElement(); // End of Viewer_firstLevelViewerIndex
          }
          reader.ReadEndElement(); // End of Viewers
          #endregion
          reader.ReadEndElement(); // End of Step_s
          Steps.Add(step);
        }
        reader.ReadEndElement(); // End of Steps
        #endregion
        reader.ReadEndElement(); // Last root
        reader.Close();
      }
      catch (Exception err)
      {
        MessageBox.Show("Bad file format\r\n" + err.Message + "\r\n" + err.StackTrace, "Error reading project file", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    public void Write(string fileName)
    {
      FileName = fileName;
      Write();
    }
    /// <summary>
    /// Mirrors Read element for element; changing the order or adding a field here requires the
    /// same change in Read. Text is written with Encoding.Default.
    /// </summary>
    public void Write()
    {
      if (RecorderOptions == null)
        throw new Exception("RecorderOptions object can't be null !");

      XmlTextWriter writer = new XmlTextWriter(FileName, System.Text.Encoding.Default);
      writer.Formatting = Formatting.Indented;
      writer.WriteStartElement("root");
      #region Files
      writer.WriteStartElement("Files");
      writer.WriteElementString("Count", m_files.Count.ToString());
      for (int i = 0; i < m_files.Count; i++)
      {
        // Uses FileDescription.ToString, e.g. "Image;head.img;Volume", which its string
        // constructor parses back.
        writer.WriteElementString("File" + i.ToString(), m_files[i].ToString());
      }
      writer.WriteEndElement();
      #endregion
      #region RecorderOptions
      writer.WriteStartElement("RecorderOptions");
      writer.WriteElementString("SaveToAVI", m_recorderOptions.m_checkRecordToAVI.Checked.ToString());
      writer.WriteElementString("AVI_Filename", m_recorderOptions.m_textRecordFilename.Text);
      writer.WriteElementString("AVI_FramePerSecond", m_recorderOptions.m_nUDRecordFPS.Value.ToString());
      // The sidecar is saved in the middle of this section so Read can load it at the matching
      // point.
      m_recorderOptions.AviRecorder.SaveOptions(FileName + ".CompressionOptions");
      writer.WriteElementString("ImagesSaveToFiles", m_recorderOptions.m_checkRecordToFiles.Checked.ToString());
      writer.WriteElementString("ImagesFolder", m_recorderOptions.m_textRecordFolder.Text);
      writer.WriteElementString("ImagesPrefix", m_recorderOptions.m_textRecordPrefix.Text);
      writer.WriteElementString("ImagesCounterFormat", m_recorderOptions.m_textRecordCounterFormat.Text);
      writer.WriteElementString("ImagesStartAt", m_recorderOptions.m_textRecordStartAt.Text);
      writer.WriteElementString("ImagesSuffix", m_recorderOptions.m_textRecordSuffix.Text);
      writer.WriteElementString("ImagesFileFormat", m_recorderOptions.m_comboRecordFileFormat.Text);
      writer.WriteEndElement();
      #endregion
      #region Viewers
      writer.WriteStartElement("Viewers");
      writer.WriteElementString("Count", m_viewers.Count.ToString());
      for (int i = 0; i < m_viewers.Count; i++)
      {
        writer.WriteStartElement("Viewer" + i.ToString());
        // Scale factors of (1, 1, 2.5) are written as "1;1;2.5".
        WriteCoordinatesD(writer, "ScaleFactors", m_viewers[i].ScaleFactors);
        WriteCoordinates(writer, "SubSamplingFactors", m_viewers[i].SubSamplingFactors);
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
      #endregion
      #region Steps
      writer.WriteStartElement("Steps");
      writer.WriteElementString("Count", Steps.Count.ToString());
      for (int stepIndex = 0; stepIndex < Steps.Count; stepIndex++)
      {
        Step step = (Step)Steps[stepIndex];
        writer.WriteStartElement("Step" + stepIndex.ToString());
        #region Step.CameraState

        WriteCoordinatesD(writer, "FocalPoint", step.FocalPoint);
        WriteCoordinatesD(writer, "Position", step.Position);
        WriteCoordinatesD(writer, "ViewUp", step.ViewUp);
        writer.WriteElementString("ViewAngle", step.ViewAngle.ToString());
        WriteColor(writer, "BackColor", step.BackColor);

        #endregion
        writer.WriteElementString("Duration", step.Duration.ToString());
        writer.WriteElementString("Revolutions", step.Revolutions.ToString());
        #region Step.Viewers
        writer.WriteStartElement("Viewers");
        writer.WriteElementString("Count", step.Viewers.Count.ToString());
        for (int firstLevelViewerIndex = 0; firstLevelViewerIndex < step.Viewers.Count; firstLevelViewerIndex++)
        {
          IViewer viewer = step.Viewers[firstLevelViewerIndex] as IViewer;
          // Any viewer that is neither an isosurface nor a volume viewer is labelled Slice and
          // then handled as ISliceViewer.
          string viewerType = (viewer is IIsoSurfaceViewer) ? "IsoSurface" : ((viewer is IVolumeViewer) ? "Volume" : "Slice");
          writer.WriteStartElement("Viewer" + firstLevelViewerIndex.ToString());
          writer.WriteElementString("Type", viewerType);
          switch (viewerType)
          {
            case "IsoSurface":
              WriteIsoSurfaceViewerProperties(writer, viewer as IIsoSurfaceViewer);
              break;
            case "Volume":
              IVolumeViewer volume = viewer as IVolumeViewer;
              // Each step and viewer index gets its own palette sidecar file.
              WritePalette(writer, stepIndex, firstLevelViewerIndex, volume.Palette);
              WriteViewerProperties(writer, viewer);
              break;
            case "Slice":
              ISliceViewer slice = viewer as ISliceViewer;
              WriteCoordinatesD(writer, "NormalVector", slice.NormalVector);
              WriteCoordinatesD(writer, "PlanePosition", slice.PlanePosition);
              writer.WriteElementString("PlaneCount", slice.PlaneCount.ToString());
              writer.WriteElementString("PlaneSpacing", slice.PlaneSpacing.ToString());
              WritePalette(writer, stepIndex, firstLevelViewerIndex, slice.Palette);
              WriteViewerProperties(writer, viewer);
              break;
          }
          writer.WriteEndElement(); // End of Viewer_firstLevelViewerIndex
        }
        writer.WriteEndElement();
        #endregion
        writer.WriteEndElement(); // End of Step_s
      }
      writer.WriteEndElement();
      #endregion
      writer.WriteEndElement(); // Last root
      writer.Close();
    }

    /// <summary>
    /// Parses "x;y;z" into integer coordinates, e.g. "2;2;1" gives (2, 2, 1). Fewer than three
    /// fields throws; any extra fields are ignored.
    /// </summary>
    private ICoordinates ReadCoordinates(XmlTextReader reader)
    {
      string[] coord = reader.ReadElementString().Split(';');
      return new Coordinates(long.Parse(coord[0]), long.Parse(coord[1]), long.Parse(coord[2]));
    }
    private ICoordinatesD ReadCoordinatesD(XmlTextReader reader)
    {
      string[] coord = reader.ReadElementString().Split(';');
      return new CoordinatesD(double.Parse(coord[0]), double.Parse(coord[1]), double.Parse(coord[2]));
    }

    /// <summary>
    /// Fields are alpha, red, green, blue, in WriteColor's order. For example, "255;0;128;255" is
    /// opaque with red 0, green 128 and blue 255. FromArgb throws for any field outside 0 to 255.
    /// </summary>
    private System.Drawing.Color ReadColor(XmlTextReader reader)
    {
      string[] col = reader.ReadElementString().Split(';');
      return System.Drawing.Color.FromArgb(int.Parse(col[0]), int.Parse(col[1]), int.Parse(col[2]), int.Parse(col[3]));
    }

    private void ReadViewerProperties(XmlTextReader reader, IViewer viewer)
    {
      viewer.Visible = bool.Parse(reader.ReadElementString());
      viewer.OutlineVisible = bool.Parse(reader.ReadElementString());
      viewer.OutlineColor = ReadColor(reader);
      viewer.Opacity = double.Parse(reader.ReadElementString());
    }

    /// <summary>
    /// Reads the isosurface fields in WriteIsoSurfaceViewerProperties order. For shape-set data it
    /// then descends into the Objects element and reads one nested block, recursively, per entry in
    /// the viewer's Viewers collection. That count is not stored in the file, so it must equal what
    /// Write saw for the same data.
    /// </summary>
    private void ReadIsoSurfaceViewerProperties(XmlTextReader reader, IIsoSurfaceViewer iso)
    {
      iso.Color = ReadColor(reader);
      iso.IsoValue = double.Parse(reader.ReadElementString());
      iso.RepresentationMode = (RepresentationModeEnum)int.Parse(reader.ReadElementString());
      ReadViewerProperties(reader, iso);
      if (iso.Data is IShapeSet)
      {
        IViewerCollection viewers = (iso as IsoSurfaceViewer).Viewers;
        reader.ReadStartElement();
        for (int i = 0; i < viewers.Count; i++)
        {
          reader.ReadStartElement();
          ReadIsoSurfaceViewerProperties(reader, viewers[i] as IIsoSurfaceViewer);
          reader.ReadEndElement();
        }
        reader.ReadEndElement();
      }
    }

    /// <summary>
    /// The literal "null" means no palette. Any other text is a sidecar path written by
    /// WritePalette, deserialized with the binary Reader; an object that is not an IPalette comes
    /// back as null through the as cast.
    /// </summary>
    private Jaltevio.Drawing.IPalette ReadPalette(XmlTextReader reader)
    {
      string fileName = reader.ReadElementString();
      if (fileName == "null")
        return null;
      object palette = null;
      new Reader(fileName).Read(ref palette);
      return palette as Jaltevio.Drawing.IPalette;
    }

    private void WriteCoordinates(XmlTextWriter w, string fieldName, ICoordinates coord)
    {
      // Integer counterpart of WriteCoordinatesD, producing the "x;y;z" text that ReadCoordinates
      // splits.
      w.WriteElementString(fieldName, coord.X.ToString() + ";" + coord.Y.ToString() + ";" + coord.Z.ToString());
    }
    private void WriteCoordinatesD(XmlTextWriter w, string fieldName, ICoordinatesD coord)
    {
      w.WriteElementString(fieldName, coord.X.ToString() + ";" + coord.Y.ToString() + ";" + coord.Z.ToString());
    }
    private void WriteColor(XmlTextWriter w, string fieldName, System.Drawing.Color color)
    {
      // Alpha comes first so ReadColor can pass the four fields straight to FromArgb.
      w.WriteElementString(fieldName, color.A.ToString() + ";" + color.R.ToString() + ";" + color.G.ToString() + ";" + color.B.ToString());
    }
    private void WriteViewerProperties(XmlTextWriter w, IViewer viewer)
    {
      w.WriteElementString("Visible", viewer.Visible.ToString());
      w.WriteElementString("OutlineVisible", viewer.OutlineVisible.ToString());
      WriteColor(w, "OutlineColor", viewer.OutlineColor);
      w.WriteElementString("Opacity", viewer.Opacity.ToString());
    }
    /// <summary>
    /// Recurses through the nested viewers of shape-set data, wrapping them in Objects/Object0,
    /// Object1, ... elements. Read relies only on the nesting, not on these names.
    /// </summary>
    private void WriteIsoSurfaceViewerProperties(XmlTextWriter w, IIsoSurfaceViewer iso)
    {
      WriteColor(w, "Color", iso.Color);
      w.WriteElementString("IsoValue", iso.IsoValue.ToString());
      // The enum is stored as its integer value, and Read casts the parsed int back to
      // RepresentationModeEnum.
      w.WriteElementString("RepresentationMode", ((int)iso.RepresentationMode).ToString());
      WriteViewerProperties(w, iso);
      if (iso.Data is IShapeSet)
      {
        IViewerCollection viewers = (iso as IsoSurfaceViewer).Viewers;
        w.WriteStartElement("Objects");
        for (int i = 0; i < viewers.Count; i++)
        {
          w.WriteStartElement("Object" + i.ToString());
          WriteIsoSurfaceViewerProperties(w, viewers[i] as IIsoSurfaceViewer);
          w.WriteEndElement();
        }
        w.WriteEndElement();
      }
    }

    /// <summary>
    /// Serializes the palette to a binary sidecar named after the project, step and viewer, and
    /// stores that full name in the XML. For example, project.xml with step 2 and viewer 0 gives
    /// project.xml.Palette_2_0.
    /// </summary>
    private void WritePalette(XmlTextWriter w, int step, int viewer, Jaltevio.Drawing.IPalette palette)
    {
      if (palette != null)
      {
        Jaltevio.Drawing.Palette pal = palette as Jaltevio.Drawing.Palette;
        Writer writer = new Writer(false);
        writer.Write(pal);
        string fileName = FileName + ".Palette_" + step.ToString() + "_" + viewer.ToString();
        writer.Save(fileName);
        w.WriteElementString("Palette", fileName);
      }
      else
        w.WriteElementString("Palette", "null");
    }
  }
}
