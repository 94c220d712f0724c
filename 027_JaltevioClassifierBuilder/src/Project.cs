/*
 * Holds one classifier-building project: training files whose objects carry class names, files to
 * classify, the classes, per-image measurement lists, the chosen attributes and an optional
 * trained classifier object. A project starts empty or is loaded from its XML file. Adding the
 * first training file sizes the measurement slots, with slot 0 for the object bitmap and one more
 * slot per image, and each added file is then measured through those slots so its object set gains
 * attribute values. Changing measurements or attributes drops the classifier, which in turn clears
 * the classification files. Training data is built by turning each object's selected attributes
 * into an input vector, and classification invokes the classifier by reflection on vectors built
 * the same way.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using Jaltevio;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.Measurements;
using Jaltevio.Images.Measurements;
using Jaltevio.ObjectSets.Measurements;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Math;

using Jaltevio.Math.Classification;

using System.Reflection;
using System.Windows.Forms;
using Jaltevio.System.Collections.Generic;
using System.Runtime.InteropServices;
using Jaltevio.System.Diagnostic;
using System.IO;
using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.System.Serialization.Binary;
using Jaltevio.ObjectSets.Classification;
using Attribute = Jaltevio.ObjectSets.Classification.Attribute;
using Exception = System.Exception;

namespace Jaltevio.ClassifierBuilder
{
  #region LangueCB.ds.

  internal partial class Project
  {
    /// <summary>
    /// Every constructor overwrites this with the newest project and sets m_currentProjectFolder to
    /// that project's folder.
    /// </summary>
    internal static Project m_currentProject;
    internal static string m_currentProjectFolder;
    /// <summary>
    /// Raised for each class PropertyChanged, after OnClassPropertyChanged has passed any rename on
    /// to the training and classification files.
    /// </summary>
    internal event PropertyChangedEventHandler ClassPropertyChanged;

    private string m_fileName;

    internal string FileName
    {
      get { return m_fileName; }
    }

    internal string ProjectName
    {
      // For a file name ending in \Cells\Cells.xml this yields Cells; it is null only when no file
      // name has been set.
      get { return m_fileName == null ? null : Path.GetFileNameWithoutExtension(m_fileName); }
    }

    internal string Folder
    {
      get { return String.IsNullOrEmpty(m_fileName) ? null : Path.GetDirectoryName(m_fileName); }
    }

    private FileCollection m_trainingFiles;

    internal FileCollection TrainingFiles
    {
      get { return m_trainingFiles; }
    }

    private FileCollection m_classifyFiles;

    internal FileCollection ClassifyFiles
    {
      get { return m_classifyFiles; }
    }

    private ClassCollection m_classes = new ClassCollection();

    /// <summary>
    /// One list of measurement names per slot: index 0 holds measurements taken on the object
    /// bitmap, and index i &gt; 0 holds those taken on image i - 1 of the files.
    /// OnFirstTrainingFile creates the lists when none were loaded.
    /// </summary>
    internal StrongCollection<LIStringCollection> m_measurements = new StrongCollection<LIStringCollection>();
    
    internal LIStringCollection Measurements(int index)
    {
      return m_measurements[index];
    }

    /// <summary>
    /// Replaces the measurement list of one slot. If the list really changed, it removes the
    /// attributes of dropped measurements from the training files, rebuilds the slot, re-measures
    /// every training file and discards the classifier and statistics.
    /// </summary>
    internal void SetMeasurements(int index, LIStringCollection value)
    {
      // A change is a different count, or a new name that is missing from the old list. Old {A,B}
      // and new {A,C} have the same count, but C is missing, so changed becomes true.
      bool changed = m_measurements[index].Count != value.Count;
      if (m_measurements[index].Count == value.Count)
      {
        foreach (LIString str in value)
        {
          if (!m_measurements[index].Contains(str))
          {
            changed = true;
            break;
          }
        }
      }
      if (!changed)
        return;

      {
        // The dropped measurements are looked up in the slot's current dictionary before it is
        // rebuilt, because UpdateMeasurementsDictionary builds the new one from the new names
        // only.
        List<IMeasurement> measurements = new List<IMeasurement>();
        foreach (LIString str in m_measurements[index])
        {
          if (!value.Contains(str))
          {
            IMeasurement measurement = m_measurementsDictionaries[index].Find(typeof(IShape), str);

            measurements.Add(measurement);
          }
        }

        RemoveAttributes(measurements);
      }

      // The list must be stored before the rebuild, since UpdateMeasurementsDictionary reads
      // m_measurements[index].
      m_measurements[index] = value;

      UpdateMeasurementsDictionary(index);

      // Every training file is measured again with the new measurers and saved, with the progress
      // bar advancing once per file.
      using (new PropertyRestore(Application.MainForm,"Cursor"))
      {
        Application.MainForm.StartProgress(m_trainingFiles.Count);
        foreach (PhysicalFile file in m_trainingFiles)
        {
          PerformMeasurements(file, true);
          Application.MainForm.Progress();
        }
        // Setting null deletes the classifier file and clears the classification files, so no
        // result based on the old measurements remains.
        Classifier = null;

        m_correlationMatrix = null;
        m_significantAttributes = null;

        Application.MainForm.EndProgress();
      }
    }

    #region Attributes

    private AttributeCollection m_attributes = new AttributeCollection();

    internal AttributeCollection AvailableAttributes
    {
      get
      {
        // The attribute list is recomputed on every access from the first training file's object
        // set, which also refreshes m_hasSpatialAttributes. With no training files the list is
        // empty.
        AttributeCollection attributes =
          m_trainingFiles.Count > 0 ?
          Jaltevio.ClassifierBuilder.Helper.GetAvailableAttributes(m_trainingFiles[0].ObjectSet, out m_hasSpatialAttributes) :
          new AttributeCollection();

        // Update menu
        Application.MainForm.UpdateMenuItems();

        return attributes;
      }
    }

    internal AttributeCollection AvailableScalarAttributes
    {
      get
      {
        AttributeCollection attributes = new AttributeCollection();
        // Flattens one level: an attribute with sub-attributes contributes each sub-attribute in
        // its place, and an attribute without any contributes itself.
        foreach (Attribute attribute in AvailableAttributes)
        {
          if (attribute.SubAttributes.Count == 0)
            attributes.Add(attribute);
          else
            foreach (Attribute subAttribute in attribute.SubAttributes)
              attributes.Add(subAttribute);
        }
        return attributes;
      }
    }

    internal AttributeCollection Attributes
    {
      get { return m_attributes; }
      set
      {
        // As in SetMeasurements, the new collection counts as a change when the counts differ or
        // when one of its names is absent from the current collection.
        bool changed = m_attributes.Count != value.Count;
        if (m_attributes.Count == value.Count)
        {
          foreach (Attribute attribute in value)
          {
            if (!m_attributes.Contains(attribute.Name))
            {
              changed = true;
              break;
            }
          }
        }
        if (!changed)
          return;

        m_attributes = value;

        // Any change in the chosen attributes invalidates the classifier, because its inputs came
        // from the old attribute list.
        Classifier = null;
      }
    }

    /// <summary>
    /// Reset to null whenever training files or measurements change; it is filled again only by
    /// ComputeCorrelationMatrix.
    /// </summary>
    private IMatrixD m_correlationMatrix = null;

    internal IMatrixD CorrelationMatrix
    {
      get { return m_correlationMatrix; }
    }

    /// <summary>
    /// The scalar attributes whose variance over all training objects passed the tolerance, in the
    /// same order as the rows and columns of m_correlationMatrix.
    /// </summary>
    AttributeCollection m_significantAttributes = null;

    public AttributeCollection SignificantAttributes
    {
      get { return m_significantAttributes; }
    }

    bool m_autoSelectAttributes = false;

    public bool AutoSelectAttributes
    {
      get { return m_autoSelectAttributes; }
      set { m_autoSelectAttributes = value; }
    }

    float m_autoSelectionThreshold = 0.75f;

    public float AutoSelectionThreshold
    {
      get { return m_autoSelectionThreshold; }
      set { m_autoSelectionThreshold = value; }
    }

    /// <summary>
    /// Computes the pooled mean and variance of each scalar attribute over all training files and
    /// keeps only attributes that are not nearly constant. It then standardizes every object's
    /// values and passes them, one band per kept attribute, to the image Variance function.
    /// </summary>
    internal void ComputeCorrelationMatrix()
    {
      const double sigmaTol = 0.005;

      List<double> mus = new List<double>();
      List<double> sigmas = new List<double>();
      m_significantAttributes = new AttributeCollection();
      int n = 0;
      // Each file contributes its object count, mean and standard deviation, so the totals are
      // weighted by the number of objects in each file.
      foreach (Attribute attribute in Application.Project.AvailableScalarAttributes)
      {
        double sum = 0.0;
        double objectCount = 0.0;
        double sig2Sum = 0.0;
        double m2Sum = 0.0;
        foreach (PhysicalFile file in Application.Project.TrainingFiles)
        {
          Moments m = new Moments();
          Jaltevio.ObjectSets.Measurements.Functions.Moments(attribute.GetAttribute(file.ObjectSet), ref m);

          sum += file.ObjectCount * m.Mean;
          objectCount += file.ObjectCount;
          sig2Sum += file.ObjectCount * m.StandardDeviation * m.StandardDeviation;
          m2Sum += file.ObjectCount * m.Mean * m.Mean;
        }

        // n ends up as the total object count of all training files and sets the width of the data
        // image.
        n = (int)objectCount;
        double mu = sum / objectCount;
        // This is the pooled variance, sum(n·s²)/N + sum(n·m²)/N − mu². Two files of 10 objects
        // with means 1 and 3 and deviation 0 give mu = 2 and 0 + 100/20 − 4 = 1.
        double sigma = sig2Sum/objectCount + m2Sum/objectCount - mu*mu;
        // Attributes whose variance is below 0.005² (0.000025) are skipped, so no later division
        // by a near-zero deviation takes place.
        if (sigma < sigmaTol * sigmaTol)
          continue;

        mus.Add(mu);
        sigmas.Add(global::System.Math.Sqrt(sigma));

        m_significantAttributes.Add(attribute);
      }

      // The buffer is attribute-major: all n standardized values of the first kept attribute, then
      // all values of the second, and so on. k runs across attributes without being reset.
      double[] data = new double[m_significantAttributes.Count * n];
      for (int j = 0, k = 0; j < m_significantAttributes.Count; j++)
      {
        double mu = mus[j];
        double sigma = sigmas[j];
        Attribute attribute = m_significantAttributes[j];
        int sum = 0;

        foreach (PhysicalFile file in Application.Project.TrainingFiles)
        {
          ObjectSet os = file.ObjectSet;
          foreach (Key key in os.Objects.Keys)
          {
            // Each value becomes (value − mu) / sigma, using the square root stored in sigmas, so
            // every band has mean 0 and deviation 1 over the training objects.
            data[k++] = (Convert.ToDouble(attribute.GetAttribute(
              os)[key]) - mu) / sigma;
            ++sum;
          }
        }
      }

      // The image is n wide, 1 high and has one band per kept attribute. With XYB storage order
      // its memory matches the attribute-major layout of data.
      Image image = new Image(new Coordinates(n, 1, m_significantAttributes.Count, AxisEnum.X | AxisEnum.Y | AxisEnum.B));
      image.Format.NumericType = NumericTypeEnum.ntDouble;
      image.Format.StorageOrder = new StorageOrder("XYB");
      BitmapAccessProperties bitmapAccessProperties = new BitmapAccessProperties();
      bitmapAccessProperties.Options = BitmapAccessOptionsEnum.Write;
      using (BitmapAccess ba = image.BitmapAccess(bitmapAccessProperties) as BitmapAccess)
      {
        // Copies the whole buffer straight into the image memory while write access is open.
        Marshal.Copy(data, 0, ba.Bitmap.Memory.Address, data.Length);
      }

      // Variance receives the standardized bands, and its result is kept as the correlation
      // matrix.
      Jaltevio.Images.Measurements.Functions.Variance(image, ref m_correlationMatrix);
    }

    #endregion

    #region "Classification"

    internal int ImageCount
    {
      // The number of slots minus the bitmap slot. It is only valid after OnFirstTrainingFile has
      // created m_measurers.
      get { return m_measurers.Length - 1; }
    }

    string[] m_imageNames;

    internal string[] ImageNames
    {
      get { return m_imageNames; }
    }

    object m_classifier = null;

    internal object Classifier
    {
      get { return m_classifier; }
      set
      {
        // Assignments are ignored while the XML is being read. Load assigns the classifier only
        // after reading has finished.
        if (m_readingXml) return;

        if (value == m_classifier)
          return;

        m_classifier = value;
        m_modified = true;

        if (m_classifier == null)
        {
          try
          {
            // Any failure while deleting the stale classifier file, such as the file being absent,
            // is swallowed.
            global::System.IO.File.Delete(ClassifierFileName);
          }
          catch
          { }
          // Clearing raises Cleared, so OnClassifyFilesCleared detaches handlers and disables the
          // save menu items.
          m_classifyFiles.Clear();
        }
        else
        {
          // Looks up the two supported Classify signatures by reflection: one with an out double
          // score, and one with out arrays of outputs and centers. Classify uses whichever is
          // found, trying the first one first.
          m_classifyMethod1 = m_classifier.GetType().GetMethod("Classify", new Type[] { typeof(double[]), Type.GetType("System.Double&") }, null);
          m_classifyMethod2 = m_classifier.GetType().GetMethod("Classify", new Type[] { typeof(double[]), Type.GetType("System.Double[]&"), Type.GetType("System.Double[][]&") }, null);
        }

        if (Application.MainForm != null)
        {
          // Classifying files is offered in the menu only while a classifier exists.
          Application.MainForm.ClassifyFilesToolStripMenuItem.Enabled = m_classifier != null;
        }
      }
    }

    MethodInfo m_classifyMethod1;
    MethodInfo m_classifyMethod2;

    IBase m_base;

    internal IBase TrainingBase
    {
      get
      {
        // The training base is built once, on first access, and then reused until it is set again.
        // Building it throws when there are no files, no attributes or no classes.
        if (m_base == null)
        {
          int inputCount = GetInputCount();
          m_base = new Base(inputCount, GetClassNames(), new string[inputCount], new IRangeD[inputCount], GetTrainingBaseSamples());
        }
        return m_base;
      }
      set
      {
        m_base = value;
      }
    }

    #endregion "Classification"

    #region TraceFile

    TraceFile m_traceFile = new TraceFile();

    internal TraceFile TraceFile
    {
      get { return m_traceFile; }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// An unnamed new project is marked modified, so it counts as unsaved from the start.
    /// </summary>
    internal Project()
      : this((string)null, false)
    {
      m_modified = true;
    }

    /// <summary>
    /// Builds the path folder\name\name.xml, so each project lives in a folder of its own name.
    /// Nothing is loaded.
    /// </summary>
    internal Project(string folder, string name)
      : this(folder + @"\" + name + @"\" + name + @".xml", false)
    { }

    /// <summary>
    /// Opens an existing project and loads it from the given XML file.
    /// </summary>
    internal Project(string fileName)
      : this(fileName, true)
    { }

    private bool m_readingXml = false;
    private bool m_modified = false;

    internal bool m_hasSpatialAttributes = false;

    private Project(string fileName, bool load)
    {
      // The static current project is set before anything else, so code reached during loading can
      // see it.
      m_currentProject = this;

      m_measurements.ItemName = "MeasurementList";
      m_measurements.ItemsName = "MeasurementLists";


      m_fileName = fileName;


      // Both file collections take the project folder as their root.
      m_currentProjectFolder = Folder;

      m_trainingFiles = new FileCollection(m_currentProjectFolder);

      m_classifyFiles = new FileCollection(m_currentProjectFolder);

      // Any log left from an earlier session is deleted, with failures ignored, and the trace file
      // is pointed at the project file name plus .log.
      FileInfo traceFile = new FileInfo(fileName + @".log");
      try
      {
        global::System.IO.File.Delete(fileName + @".log");
      }
      catch
      { }
      m_traceFile.FileName = fileName + @".log";

      m_trainingFiles.ItemName = "File";

      m_classes.ItemName = "Class";
      m_classes.ItemsName = "Classes";
      // Class add and remove handlers keep files and listeners in step with the class list.
      m_classes.ItemAdded += new CollectionEventHandler(OnClassAdded);
      m_classes.ItemRemoved += new CollectionEventHandler(OnClassRemoved);


      m_trainingFiles.ItemAdded += new CollectionEventHandler(OnTrainingFilesItemAdded);

      m_classifyFiles.ItemAdded += new CollectionEventHandler(OnClassifyFilesItemAdded);
      m_classifyFiles.Cleared += new CollectionEventHandler(OnClassifyFilesCleared);
      m_classifyFiles.MinimizeEvents = true;

      // Loading runs only after every collection and handler is set up, because reading files
      // raises their ItemAdded events.
      if (load)
        Load();
    }

    #endregion

    #region Persistence

    internal void Save()
    {
      // A project without a file name has nowhere to be saved, so the call does nothing.
      if (String.IsNullOrEmpty(m_fileName))
        return;

      Directory.CreateDirectory(Folder);

      using (XmlTextWriter writer = new XmlTextWriter(m_fileName, new UnicodeEncoding()))
      {
        WriteXml(writer);
        writer.Close();
      }
      // The classifier file stores the type's full name first and then the object. Load reads them
      // back in the same order.
      if (m_classifier != null)
        using (Writer writer = new Writer(true))
        {
          string classifierFileName = String.Format(@"{0}\{1}.classifier", Folder, Path.GetFileNameWithoutExtension(m_fileName));
          writer.Write(m_classifier.GetType().FullName);
          writer.Write(m_classifier);
          writer.Save(classifierFileName);
        }

      // Training files that are File instances save their original file; any other file saves
      // itself.
      foreach (PhysicalFile file in TrainingFiles)
      {
        if (file is File)
          (file as File).SaveOriginalFile();
        else
          file.Save();
      }

      m_modified = false;
    }

    internal void SaveAs(string filename)
    {
      // The file name is changed first, so Folder already returns the new folder when each
      // training file is copied into it.
      m_fileName = filename;

      foreach (PhysicalFile file in TrainingFiles)
      {
        if (file is File)
        {
          File f = file as File;
          f.SaveAs(Path.Combine(Folder, Path.GetFileName(f.OriginalFileName)), false, false);
        }
        else
          file.SaveAs(Path.Combine(Folder, Path.GetFileName(file.FileName)), false, false);
      }
      // The collections are re-rooted after the copies so that relative file names resolve in the
      // new folder.
      m_trainingFiles.RootFolder = Folder;
      m_classifyFiles.RootFolder = Folder;

      Save();
    }

    /// <summary>
    /// The element order (Version, files, measurements, attributes, classes) is the order that Load
    /// reads back.
    /// </summary>
    void WriteXml(XmlTextWriter writer)
    {
      writer.Formatting = Formatting.Indented;
      writer.WriteStartDocument();

      {
        writer.WriteStartElement("Projet");

        {
          writer.WriteElementString("Version", Assembly.GetExecutingAssembly().GetName().Version.ToString(3));
        }

        TrainingFiles.WriteXml(writer);

        m_measurements.WriteXml(writer);

        m_attributes.WriteXml(writer);
        m_classes.WriteXml(writer);
        writer.WriteEndElement();
      }
    }

    /// <summary>
    /// Check the project has changed
    /// </summary>
    /// <returns>True if the project has changed</returns>
    internal bool HasChanged()
    {
      // Checked cheapest first: the project flag, then each training file's flag, and only then a
      // comparison of the current serialized XML with the saved file's text.
      if (m_modified)
        return true;

      foreach (PhysicalFile file in m_trainingFiles)
      {
        if (file.Modified) return true;
      }

      string previous = global::System.IO.File.ReadAllText(m_fileName);
      StringWriter myWriter = new StringWriter();

      XmlTextWriter writer = new XmlTextWriter(myWriter);
      WriteXml(writer);
      string current = myWriter.ToString();

      return (current != previous);
    }

    /// <summary>
    /// Classifier file name
    /// </summary>
    internal string ClassifierFileName
    {
      get
      {
        if (String.IsNullOrEmpty(m_fileName))
          return null;

        return String.Format(@"{0}\{1}.classifier",
        Folder,
        Path.GetFileNameWithoutExtension(m_fileName));
      }
    }

    void Load()
    {
      using (XmlTextReader reader = new XmlTextReader(m_fileName))
      {
        reader.XmlResolver = null;
        reader.WhitespaceHandling = WhitespaceHandling.None;
        reader.MoveToContent();
        using (new PropertyRestore(this, "m_readingXml", true))
        {
          // The root element is named Projet. The version is read only to move past it.
          reader.ReadStartElement("Projet");

          {
            string version = reader.ReadElementString("Version");
          }

          m_trainingFiles.ReadXml(reader);

          // i advances only when a file is kept, because RemoveAt shifts the next file into
          // position i.
          for (int i = 0; i < m_trainingFiles.Count;)
          {
            PhysicalFile file = m_trainingFiles[i];
            file.m_isTraining = true;
            if (!global::System.IO.File.Exists(file.FullFileName))
            {
              m_trainingFiles.RemoveAt(i);
              MessageBox.Show(
                String.Format(
                Library.LocalizedString("CB.ds.File {0} was not found. It has been removed from the project."),
                  file.FileName
                  )
                ,
                Application.Name,
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation
                );
            }
            else
              ++i;
          }

          m_measurements.ReadXml(reader);

          // The attributes element is buffered as a string so the main reader can go on to the
          // classes. The attributes are then parsed from that buffer and matched against
          // AvailableAttributes.
          using (XmlTextReader r = new XmlTextReader(new StringReader(reader.ReadOuterXml())))
          {
            m_classes.ReadXml(reader);

            r.MoveToContent();

            m_attributes.ReadXml(r, AvailableAttributes);
          }

          reader.ReadEndElement();
        }
      }

      // OnTrainingFilesItemAdded skips this step while reading, so the measurement slots are set
      // up here once every file is loaded.
      if (m_trainingFiles.Count > 0)
      {
        OnFirstTrainingFile(m_trainingFiles[0]);
      }

      if (global::System.IO.File.Exists(ClassifierFileName))
      {
        object classifier = null;
        using (Reader reader = new Reader(ClassifierFileName))
        {
          // Files whose Version is below 4200 are not read, and the classifier stays null.
          if (reader.Version >= 4200)
          {
            // read object type
            object typeName = "";
            reader.Read(ref typeName);
            // read object
            reader.Read(ref classifier);
          }
        }
        // The assignment happens after the reading block, so the setter is not suppressed and it
        // resolves the Classify methods. It sets m_modified, which is reset below.
        Classifier = classifier;
      }

      m_correlationMatrix = null;
      m_significantAttributes = null;

      // Reset last, so a freshly loaded project does not count as modified.
      m_modified = false;
    }




    #endregion

    #region Measurements

    internal ClassCollection Classes
    {
      get { return m_classes; }
    }

    /// <summary>
    /// Linear search by name; the first match wins and null means no class has that name.
    /// </summary>
    internal Class GetClass(string className)
    {
      foreach (Class c in m_classes)
      {
        if (c.Name == className)
          return c;
      }
      return null;
    }

    /// <summary>
    /// Same search returning the position, or -1 when no class has that name.
    /// </summary>
    internal int GetClassIndex(string className)
    {
      for (int i = 0; i < m_classes.Count; i++)
      {
        if (m_classes[i].Name == className)
          return i;
      }
      return -1;
    }

    /// <summary>
    /// Extended-property key under which each image-slot measurement carries the attribute name it
    /// writes.
    /// </summary>
    internal static LIString m_attributeNamePropertyName = new LIString("Property.Measurement.AttributeName");
    internal static LIString m_attributesClassifierPropertyName = new LIString("Property.Classifier.Attributes");
    internal static LIString m_measurementsClassifierPropertyName = new LIString("Property.Classifier.Measurements");
    internal static LIString m_classesClassifierPropertyName = new LIString("Property.Classifier.Classes");

    #region Measurement

    /// <summary>
    /// Both arrays have one entry per slot, indexed like m_measurements.
    /// </summary>
    private IMeasurementsDictionary[] m_measurementsDictionaries;

    private IMeasurerCollection[] m_measurers;

    /// <summary>
    /// Rebuilds one slot's dictionary and measurer set from its name list. Names unknown to the
    /// global registry are skipped.
    /// </summary>
    void UpdateMeasurementsDictionary(int index)
    {
      m_measurementsDictionaries[index] = new MeasurementsDictionary();
      m_measurers[index] = new MeasurerCollection();

      foreach (LIString name in m_measurements[index])
      {
        IMeasurement measurement = Jaltevio.Measurements.Globals.Measurements.Find(typeof(IShape), name);
        if (measurement == null)
          continue;

        m_measurementsDictionaries[index].Add(typeof(IShape), measurement);
        // Looked up again so the name property is set on the instance this slot's dictionary
        // returns, which is the one used later by Measure and RemoveAttributes.
        measurement = m_measurementsDictionaries[index].Find(typeof(IShape), name);

        if (index > 0)
        {
          // For image slots the attribute is named ds.<image name>.<measurement name>, so equal
          // measurements on different images do not collide. Slot 0 keeps the default name.
          ExtendedPropertiesHelper.Value[measurement, m_attributeNamePropertyName] =
            new LIString(String.Format("ds.{0}.{1}", m_imageNames[index - 1], measurement.Name.LocalizedString), true);
        }

        IMeasurer measurer = measurement.Measurer;
        // Several measurements can share one measurer, which is added once so a single Measure
        // call serves them all.
        if (!((global::System.Collections.Generic.ICollection<IMeasurer>)m_measurers[index]).Contains(measurer))
          ((global::System.Collections.Generic.ICollection<IMeasurer>)m_measurers[index]).Add(measurer);
      }
    }

    #endregion

    #region Event Handling

    void OnClassAdded(object sender, ICollectionEventArgs e)
    {
      (e.Item as Class).PropertyChanged += new PropertyChangedEventHandler(OnClassPropertyChanged);
    }

    /// <summary>
    /// Lets every training and classification file react to the removal, refreshes the class count
    /// and stops watching the class.
    /// </summary>
    void OnClassRemoved(object sender, ICollectionEventArgs e)
    {
      Class classObject = e.Item as Class;
      foreach (PhysicalFile file in m_trainingFiles)
      {
        file.OnClassRemoved(classObject);
      }
      foreach (PhysicalFile file in m_classifyFiles)
      {
        file.OnClassRemoved(classObject);
      }
      classObject.FireCountChanged();
      // A new delegate for the same target and method compares equal, so this removes the handler
      // added in OnClassAdded.
      classObject.PropertyChanged -= new PropertyChangedEventHandler(OnClassPropertyChanged);
    }

    void OnClassPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      // Only a rename needs the files to update, using the previous name carried by the event.
      if (e.PropertyName == "Name")
      {
        {
          Class classObject = sender as Class;
          string oldName = e.PreviousValue as string;
          foreach (PhysicalFile file in m_trainingFiles)
          {
            file.OnClassRenamed(classObject, oldName);
          }
          foreach (PhysicalFile file in m_classifyFiles)
          {
            file.OnClassRenamed(classObject, oldName);
          }
        }
      }

      if (ClassPropertyChanged != null)
        ClassPropertyChanged(sender, e);
    }

    void OnTrainingFilesItemAdded(object sender, ICollectionEventArgs e)
    {
      PhysicalFile file = e.Item as PhysicalFile;

      // The first file decides how many image slots exist. During Load this is skipped, and Load
      // calls OnFirstTrainingFile itself.
      if (m_trainingFiles.Count == 1 && !m_readingXml)
      {
        OnFirstTrainingFile(file);
      }

      // The new file is measured and saved, and the cached statistics are cleared because the
      // training data has changed.
      PerformMeasurements(file, true);

      m_correlationMatrix = null;
      m_significantAttributes = null;

      Application.MainForm.ClassTreeView.UpdateNotClassifiedCounts();
      foreach (Class c in Classes) c.FireCountChanged();
    }

    void OnClassifyFilesItemAdded(object sender, ICollectionEventArgs e)
    {
      // A file to classify is measured without saving; Classify then saves it.
      PhysicalFile file = e.Item as PhysicalFile;
      PerformMeasurements(file, false);

      Classify(file, true);

      Application.MainForm.ClassTreeView.UpdateNotClassifiedCounts();

      Application.MainForm.m_saveClassifiedObjectsToolStripMenuItem.Enabled = true;
      Application.MainForm.m_saveClassifiedObjectsAsToolStripMenuItem.Enabled = true;

      // The handler keeps the save-classified-objects menu item in step with the file's Modified
      // flag.
      file.PropertyChanged += new PropertyChangedEventHandler(OnClassifiedFilePropertyChanged);

      // Set last, because PerformMeasurements only marks the file modified when some measurement
      // list is non-empty.
      file.Modified = true; // force save object attributes at save time
    }

    void OnClassifiedFilePropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      PhysicalFile file = sender as PhysicalFile;

      if (file.Modified)
        Application.MainForm.m_saveClassifiedObjectsToolStripMenuItem.Enabled = true;
      else
      {
        // When one file becomes unmodified, saving stays enabled as long as any other
        // classification file is still modified.
        bool modified = false;
        foreach (PhysicalFile f in m_classifyFiles)
          modified |= f.Modified;

        Application.MainForm.m_saveClassifiedObjectsToolStripMenuItem.Enabled = modified;
      }
    }

    void OnClassifyFilesCleared(object sender, ICollectionEventArgs e)
    {
      foreach (PhysicalFile file in m_classifyFiles)
        file.PropertyChanged -= new PropertyChangedEventHandler(OnClassifiedFilePropertyChanged);

      foreach (Class c in Classes) c.FireCountChanged();

      if (Application.MainForm != null)
      {
        Application.MainForm.m_saveClassifiedObjectsToolStripMenuItem.Enabled = false;
        Application.MainForm.m_saveClassifiedObjectsAsToolStripMenuItem.Enabled = false;
      }
    }

    #endregion

    /// <summary>
    /// Sizes the slots from the file's image count plus one for the bitmap, records the image names
    /// and builds each slot's dictionary. A file with 2 images gives 3 slots.
    /// </summary>
    void OnFirstTrainingFile(PhysicalFile file)
    {
      int count = file.ImageCount + 1;
      m_measurementsDictionaries = new IMeasurementsDictionary[count];
      m_measurers = new IMeasurerCollection[count];
      m_imageNames = new string[count - 1];

      // Lists are only created when none were loaded, so a loaded project keeps its stored
      // measurements.
      if (m_measurements.Count == 0)
      {
        m_measurements.Add(new LIStringCollection());
        for (int i = 0; i < file.ImageCount; i++)
        {
          m_measurements.Add(new LIStringCollection());
        }
      }

      for (int i = 0; i < file.ImageCount; i++)
      {
        m_imageNames[i] = file.GetImageName(i);
      }
      for (int i = 0; i < m_measurers.Length; i++)
      {
        UpdateMeasurementsDictionary(i);
      }

      // Read for its side effects: it sets m_hasSpatialAttributes and refreshes the menu.
      AttributeCollection availableAttributes = AvailableAttributes;

      Application.MainForm.m_saveACopyOfTrainingObjectsAsToolStripMenuItem.Enabled = true;
    }

    /// <summary>
    /// Runs each slot's measurers on the file's BITMAP attribute. Slots with an empty list are
    /// skipped, and nothing runs while the project XML is being read.
    /// </summary>
    void PerformMeasurements(PhysicalFile file, bool save)
    {
      if (m_readingXml)
        return;

      ObjectSet os = file.ObjectSet;
      if (m_measurements[0].Count != 0)
      {
        m_measurers[0].Measure(os.Attributes["BITMAP"], m_measurementsDictionaries[0]);
        file.Modified = true;
      }

      for (int i = 1; i <= ImageCount; i++)
      {
        if (m_measurements[i].Count == 0)
          continue;

        // Before an image slot is measured, every image property is pointed at a weak reference to
        // that image, which then becomes the image the measurers use.
        WeakReference image = new WeakReference(file.GetImage(i - 1));
        foreach (IExtendedProperty ip in Application.ImageProperties)
          ip.Value = image;

        m_measurers[i].Measure(os.Attributes["BITMAP"], m_measurementsDictionaries[i]);
        file.Modified = true;
      }

      if (save)
        file.Save();
    }

    /// <summary>
    /// Classifies without counting errors, discarding the counts.
    /// </summary>
    void Classify(PhysicalFile file, bool save)
    {
      int errorCount = 0;
      int totalCount = 0;
      Classify(file, save, false, ref errorCount, ref totalCount);
    }

    /// <summary>
    /// For each object, builds the input vector, rescales it when the classifier supplies limits,
    /// calls the classifier and then either stores the class on the file or, when countErrors is
    /// set, records the result in attributes and counts mismatches.
    /// </summary>
    internal void Classify(PhysicalFile file, bool save, bool countErrors, ref int errorCount, ref int totalCount)
    {
      int inputCount = InputCount(m_classifier);

      IRangeD[] limits = Limits(m_classifier);
      IRangeD inputRange = InputRange(m_classifier);

      ObjectSet objectSet = file.ObjectSet;
      Jaltevio.ObjectSets.IAttribute classAutoAttribute = null;
      Jaltevio.ObjectSets.IAttribute classScoreAttribute = null;

      if (countErrors)
      {
        // In error-counting mode the automatic class index is written to an integer attribute,
        // which is created when the object set lacks it.
        if (!objectSet.Attributes.ContainsKey(Helper.m_classAutoAttributeName))
        {
          classAutoAttribute =
            objectSet.Attributes.Add(typeof(int), Helper.m_classAutoAttributeName);
        }
        else
        {
          classAutoAttribute = objectSet.Attributes[Helper.m_classAutoAttributeName];
        }

        classScoreAttribute = file.ClassScoreAttribute;
      }

      double[] inputs = new double[inputCount];
      foreach (Key key in objectSet.Objects.Keys)
      {
        FillInputs(objectSet, key, ref inputs);

        // Maps each input from its feature limits onto the classifier's input range. With limits
        // [0,10] and range [-1,1], the value 5 gives 5/10·2 − 1 = 0.
        if (limits != null && inputRange != null)
        {
          for (var i = 0; i < inputCount; i++)
          {
            inputs[i] = (inputs[i] - limits[i].Minimum) /
              (limits[i].Maximum - limits[i].Minimum) *
              (inputRange.Maximum - inputRange.Minimum) + inputRange.Minimum;
          }
        }

        // classify!
        double score = -1;
        int classifiedIndex = -1;
        // When an out or ref parameter is invoked by reflection, its value is written back into
        // args, which is where the score is read from.
        if (m_classifyMethod1 != null)
        {
          object[] args = new object[2];
          args[0] = inputs;
          args[1] = null;
          classifiedIndex = (int)m_classifyMethod1.Invoke(m_classifier, args);
          score = (double)args[1];
        }
        else if (m_classifyMethod2 != null)
        {
          object[] args = new object[3];
          args[0] = inputs;
          args[1] = null;
          args[2] = null;
          classifiedIndex = (int)m_classifyMethod2.Invoke(m_classifier, args);
          double[] outputs = (double[])args[1];
          double[][] centers = (double[][])args[2];
          // The second signature returns no score, so one is derived from the outputs and centers
          // of the chosen class.
          score = Helper.GetScore(classifiedIndex, outputs, centers);
        }


        // Below the minimum score the object becomes not classified. When counting errors the
        // threshold is ignored, so the raw decision is kept.
        classifiedIndex = (score >= Application.m_minimumScore || countErrors) ? classifiedIndex : -1;
        string className = (classifiedIndex != -1) ? m_classes[classifiedIndex].Name : Application.NotClassified;
        if (!countErrors)
        {
          file.SetClass(key, className, classifiedIndex, score);
        }
        else
        {
          // Only objects that already carry a real class count toward totalCount. An error is a
          // name that differs from that class.
          string classActualName = file.GetClassName(key);
          if (classActualName != Application.NotClassified)
          {
            errorCount += (className != classActualName) ? 1 : 0;
            ++totalCount;
          }

          classAutoAttribute[key] = (object)classifiedIndex;
          classScoreAttribute[key] = (object)(float)score;
        }
      }

      if (save)
        file.Save();
    }

    /// <summary>
    /// Only the MONNA classifier provides feature limits and an input range; for any other type
    /// both are null and the inputs are not rescaled.
    /// </summary>
    private IRangeD[] Limits(object classifier)
    {
      if (classifier is Jaltevio.NeuralNetworks.Classification.MONNA)
        return (classifier as Jaltevio.NeuralNetworks.Classification.MONNA).FeaturesLimits;
      return null;
    }

    private IRangeD InputRange(object classifier)
    {
      if (classifier is Jaltevio.NeuralNetworks.Classification.MONNA)
        return (classifier as Jaltevio.NeuralNetworks.Classification.MONNA).InputRange;
      return null;
    }

    /// <summary>
    /// Remove attributes from objects of training files
    /// </summary>
    /// <param name="measurements">Measurements to remove</param>
    void RemoveAttributes(List<IMeasurement> measurements)
    {
      foreach (PhysicalFile file in m_trainingFiles)
      {
        foreach (IMeasurement measurement in measurements)
        {
          // Uses the stored attribute name, or ds.Bitmap.<name> for bitmap-slot measurements,
          // which never received one.
          LIString attributeName = ExtendedPropertiesHelper.Value[measurement, m_attributeNamePropertyName] as LIString;
          if (attributeName == null)
          {
            attributeName = new LIString("ds.Bitmap." + measurement.Name.DefaultLocalizedString);
          }
          if (file.ObjectSet.Attributes.ContainsKey(attributeName))
          {
            file.ObjectSet.Attributes.Remove(attributeName);
            file.Modified = true;
          }
        }
        // Each training file is saved even if none of its attributes was removed.
        file.Save();
      }
    }

    #endregion

    #region Notepad file count

    /// <summary>
    /// Adds up the objects of the given class over either the training files or the classification
    /// files.
    /// </summary>
    internal int Count(string className, bool training)
    {
      int count = 0;
      if (training)
      {
        foreach (PhysicalFile file in m_trainingFiles)
        {
          count += file.Count(className);
        }
      }
      else
      {
        foreach (PhysicalFile file in m_classifyFiles)
        {
          count += file.Count(className);
        }
      }
      return count;
    }

    #endregion

    #region Training Base

    internal int GetInputCount()
    {
      // Both checks come first because the count is read from the first object of the first
      // training file.
      if (TrainingFiles.Count == 0)
        throw new Exception("No files have been added to the project");

      if (m_attributes.Count == 0)
        throw new Exception("No classification attributes have been selected");

      int count = 0;
      ObjectSet os = TrainingFiles[0].ObjectSet;
      Key key = os.Objects.Keys[0];
      foreach (Attribute attribute in Attributes)
      {
        // One attribute can hold several values, so the count is the total number of values, not
        // the number of attributes.
        count += Helper.ValueCount(attribute.GetAttribute(os)[key]);
      }

      return count;
    }

    string[] GetClassNames()
    {
      // The class names give the training base its outputs, so a project without classes cannot
      // build one.
      if (m_classes.Count == 0)
        throw new Exception("No classes attributes have been defined");

      string[] classNames = new string[m_classes.Count];
      int j = 0;
      foreach (Class c in Classes)
      {
        classNames[j++] = c.Name;
      }
      return classNames;
    }

    /// <summary>
    /// Returns the number of samples of this project (total of files)
    /// </summary>
    /// <returns></returns>
    int GetSamplesCount()
    {
      // Sums the object counts of all training files.
      int count = 0;
      foreach (PhysicalFile file in TrainingFiles)
      {
        count += file.ObjectCount;
      }
      return count;
    }

    /// <summary>
    /// Returns the class's index
    /// </summary>
    /// <param name="className">Class name</param>
    /// <param name="noThrow">Return -1 instead of throwing an exception in there is no match </param>
    /// <returns></returns>
    int GetClassIndex(string className, PhysicalFile file, Key key, bool noThrow)
    {
      // Unlike the public overload, this one can throw, naming the file and key in the message.
      for (int i = 0; i < Classes.Count; i++)
      {
        if (className == Classes[i].Name)
          return i;
      }

      if (noThrow)
        return -1;
      else
        throw new Exception(String.Format("Invalid class name '{0}' (File='{1}', Key='{2}'", className, file.FileName, key.ToString()));
    }

    /// <summary>
    /// Fill a vector with the attributes list
    /// </summary>
    /// <param name="os">Object set</param>
    /// <param name="key">Object key</param>
    /// <param name="inputs">Input attributes array</param>
    /// <returns>input array</returns>
    double[] FillInputs(ObjectSet os, Key key, ref double[] inputs)
    {
      // Copies each selected attribute's values one after another in Attributes order. inputs must
      // be at least the length given by GetInputCount.
      int i = 0;
      foreach (Attribute attribute in Attributes)
      {
        double[] values = Helper.Values(attribute.GetAttribute(os)[key]);
        values.CopyTo(inputs, i);
        i += values.Length;
      }
      return inputs;
    }

    /// <summary>
    /// Builds one sample per training object that has a known class: its input vector and a
    /// one-element array with the class index, paired with a running sample number.
    /// </summary>
    Pair<Pair<double[], int[]>, int>[] GetTrainingBaseSamples()
    {
      int inputCount = GetInputCount();
      List<Pair<Pair<double[], int[]>, int>> samples = new List<Pair<Pair<double[], int[]>, int>>();
      using (new PropertyRestore(Application.MainForm, "Cursor"))
      {
        Application.MainForm.StartProgress(m_trainingFiles.Count);

        int ii = 0;
        foreach (PhysicalFile file in m_trainingFiles)
        {
          ObjectSet os = file.ObjectSet;
          foreach (Key key in os.Objects.Keys)
          {
            double[] inputs = new double[inputCount];
            // Objects whose class name matches no class, such as unclassified ones, return -1 and
            // are left out.
            int[] outputs = new int[] { GetClassIndex(file.GetClassName(key), file, key, true) };
            if (outputs[0] == -1)
            {
              continue;
            }
            Pair<double[], int[]> sample = new Pair<double[], int[]>(FillInputs(os, key, ref inputs), outputs);
            // ii counts only the samples that are kept, so the numbers run from 0 without gaps.
            samples.Add(new Pair<Pair<double[], int[]>, int>(sample, ii));
            ++ii;
          }
          Application.MainForm.Progress();
        }
        Application.MainForm.EndProgress();
      }

      return samples.ToArray();
    }

    /// <summary>
    /// Groups training objects by class, shuffles each class and splits it in half into test and
    /// learning sets. A fixed seed makes the split repeatable.
    /// </summary>
    internal void GetTrainingSamples(int? randomSeed, out double[][][] learningSamples, out double[][][] testSamples)
    {
      int inputCount = GetInputCount();
      List<double[]>[] samples = new List<double[]>[m_classes.Count];
      using (new PropertyRestore(Application.MainForm, "Cursor"))
      {
        Application.MainForm.StartProgress(m_trainingFiles.Count);

        foreach (PhysicalFile file in m_trainingFiles)
        {
          ObjectSet os = file.ObjectSet;
          foreach (Key key in os.Objects.Keys)
          {
            double[] inputs = new double[inputCount];
            int index = GetClassIndex(file.GetClassName(key), file, key, true);

            if (index == -1)
            {
              continue;
            }

            if (samples[index] == null)
            {
              samples[index] = new List<double[]>();
            }
            samples[index].Add(FillInputs(os, key, ref inputs));
          }
          Application.MainForm.Progress();
        }

        Random rnd = randomSeed.HasValue ? new Random(randomSeed.Value) : new Random();
        List<double[]>[] l = new List<double[]>[m_classes.Count];
        List<double[]>[] t = new List<double[]>[m_classes.Count];
        for (int j = 0; j < samples.Length; j++)
        {
          l[j] = new List<double[]>();
          t[j] = new List<double[]>();

          // Every class needs at least one sample; otherwise training is stopped with a localized
          // error.
          if (samples[j] == null)
          {
            throw new Exception(string.Format(Library.LocalizedString("CB.No sample are available for class {0}"), m_classes[j].Name));
          }

          int[] permutation = new int[samples[j].Count];
          for (int i = 0; i < permutation.Length; i++) permutation[i] = i;
          // Fisher–Yates shuffle of the sample indices, so each order is equally likely for the
          // given generator.
          for (int i = permutation.Length - 1; i > 0; i--)
          {
            int k = rnd.Next(i + 1);
            int temp = permutation[i];
            permutation[i] = permutation[k];
            permutation[k] = temp;
          }

          // The first half after shuffling goes to the test set and the rest to learning. 5
          // samples give 2 test and 3 learning, and a single sample goes to both sets because the
          // test loop takes at least one.
          int size = (int)(0.5 * samples[j].Count);
          for (int i = 0; i < global::System.Math.Max(size,1); i++) t[j].Add(samples[j][permutation[i]]);
          for (int i = size; i < samples[j].Count; i++) l[j].Add(samples[j][permutation[i]]);
        }

        // The outer index of both outputs is the class index, the same order as Classes.
        learningSamples = new double[m_classes.Count][][];
        testSamples = new double[m_classes.Count][][];
        for (int i = 0; i < m_classes.Count; i++)
        {
          learningSamples[i] = l[i].ToArray();
          testSamples[i] = t[i].ToArray();
        }
        Application.MainForm.EndProgress();
      }
    }

    #endregion
  }

  #endregion "Langue-CB.ds."
}
