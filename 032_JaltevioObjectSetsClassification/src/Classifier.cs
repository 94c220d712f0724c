/*
 * Loads a trained classifier from a binary file and uses it to label every object of an object
 * set. Read deserializes the classifier and takes from its extended properties the attribute
 * names, the per-image measurement lists and the class names. The first Classify call then sizes
 * the measurers from that object set's images, and later calls reuse them. Each Classify wraps the
 * set in a File, runs the configured measurements, builds one numeric input vector per object from
 * the named attributes, invokes the classifier's own Classify method by reflection, and writes
 * class, index, score and alternates back.
 */
using System;
using System.Collections.Generic;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.IO;
using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.Measurements;
using Exception = System.Exception;

namespace Jaltevio.ObjectSets.Classification
{
  public class Classifier : IClassifier, IExtendedPropertiesContainer, ISaveable
  {
    /// <summary>
    /// Property names under which the serialized classifier carries its configuration; the
    /// attribute-name one is set on the measurements of image slots.
    /// </summary>
    internal static LIString m_attributeNamePropertyName = new LIString ("Property.Measurement.AttributeName");
    internal static LIString m_attributesClassifierPropertyName = new LIString("Property.Classifier.Attributes");
    internal static LIString m_measurementsClassifierPropertyName = new LIString("Property.Classifier.Measurements");
    internal static LIString m_classesClassifierPropertyName = new LIString("Property.Classifier.Classes");

    /// <summary>
    /// Name of a measurer property that receives the current image before measuring.
    /// </summary>
    private static LIString m_imagePropertyName = new LIString("Property.Measurer.Image");

    #region Variables
    /// <summary>
    /// The deserialized classifier; its concrete type is known only at run time, so all access to
    /// it goes through reflection.
    /// </summary>
    private object m_classifier;
    private string m_fileName;
    private ExtendedPropertyDictionary m_extendedProperties;

    private LIStringCollection m_attributeNames;
    private AttributeCollection m_attributes;
    /// <summary>
    /// Measurement names per slot: index 0 measures the object set itself, and index i measures
    /// image i-1.
    /// </summary>
    private StrongCollection<LIStringCollection> m_measurements;
    /// <summary>
    /// Null until the first Classify call; being null is what triggers OnFirstFile, and Read resets
    /// it.
    /// </summary>
    private IMeasurementsDictionary[] m_measurementsDictionaries;
    private IMeasurerCollection[] m_measurers;
    private LIStringCollection m_classes;
    private string[] m_imageNames;
    private IExtendedPropertyCollection m_imageProperties;

    /// <summary>
    /// Lookups for the two supported Classify signatures; Classify prefers the first when both
    /// exist.
    /// </summary>
    private global::System.Reflection.MethodInfo m_classifyMethod1;
    private global::System.Reflection.MethodInfo m_classifyMethod2;
    #endregion
    #region Properties
    public string FileName
    {
      get { return m_fileName; }
      set { m_fileName = value; }
    }

    public DateTime LastModificationDate
    {
      get
      {
        return global::System.IO.File.GetLastWriteTime(m_fileName);
      }
    }

    #region ISaveable Members

    /// <summary>
    /// Nothing is ever saved: the classifier always reports itself as saved, and the setters are
    /// ignored.
    /// </summary>
    public bool MustBeSaved
    {
      get
      {
        return false;
      }
      set
      {
      }
    }

    public bool Save ()
    {
      return true;
    }

    public bool Saved
    {
      get
      {
        return true;
      }
      set
      {
      }
    }

    public string SuggestedFileName
    {
      get
      {
        return m_fileName;
      }
      set
      {
      }
    }

    #endregion

    #region IExtededPropertiesContainer Members

    public IExtendedPropertyDictionary ExtendedProperties
    {
      get { return m_extendedProperties; }
    }

    public bool ExtendedPropertyExists (LIString name)
    {
      return m_extendedProperties.ContainsKey (name);
    }

    #endregion
    #endregion
    #region Constructor
    /// <summary>
    /// Reads the classifier file that the classifier builder saves.
    /// </summary>
    public Classifier (string fileName)
    {
      Read (fileName);
    }
    #endregion
    #region Methods
    /// <summary>
    /// The file holds the classifier's type name, then the classifier, whose extended properties
    /// name the attributes, measurements and classes it was built on. The random forest lives in
    /// its plug-in, loaded before the classifier is read.
    /// </summary>
    internal void Read (string fileName)
    {
      m_fileName = fileName;
      m_extendedProperties = new ExtendedPropertyDictionary ();
      using (Jaltevio.System.Serialization.Binary.Reader reader = new Jaltevio.System.Serialization.Binary.Reader (fileName))
      {
        object typeName = null;
        reader.Read (ref typeName);
        if ((string)typeName == m_randomForestClassName)
        {
          // The assembly is tried from the current directory first, then next to this assembly;
          // see LoadLibrary.
          LoadLibrary ("Jaltevio.Classification.RandomForest.dll", global::System.IO.Path.GetDirectoryName (typeof (Classifier).Assembly.Location), false);
        }
        m_classifier = null;
        reader.Read (ref m_classifier);
      }
      // These casts assume the builder stored these exact collection types; any other type throws
      // InvalidCastException.
      m_attributeNames = (LIStringCollection)ExtendedPropertiesHelper.Value[m_classifier, m_attributesClassifierPropertyName];
      m_measurements = (StrongCollection<LIStringCollection>)ExtendedPropertiesHelper.Value[m_classifier, m_measurementsClassifierPropertyName];
      m_classes = (LIStringCollection)ExtendedPropertiesHelper.Value[m_classifier, m_classesClassifierPropertyName];
      m_attributes = new AttributeCollection ();
      m_measurementsDictionaries = null;
      // Type.GetType with a trailing & yields the by-reference type that matches out parameters:
      // one overload returns a single score, the other returns per-class values and a confidence
      // matrix. Either lookup is null when the type lacks that signature.
      m_classifyMethod1 = m_classifier.GetType ().GetMethod ("Classify", new Type[] { typeof (double[]), Type.GetType ("System.Double&") }, null);
      m_classifyMethod2 = m_classifier.GetType ().GetMethod ("Classify", new Type[] { typeof (double[]), Type.GetType ("System.Double[]&"), Type.GetType ("System.Double[][]&") }, null);
    }

    public void Classify (IObjectSet objectSet, double minimumScore)
    {
      File file = new File (objectSet as ObjectSet);
      // Later object sets are measured with the image count and image names of the first object
      // set seen after Read.
      if (m_measurementsDictionaries == null)
      {
        OnFirstFile (file);
      }
      PerformMeasurements (file);
      Classify (file, minimumScore);
    }
    #endregion

    public override string ToString ()
    {
      return global::System.IO.Path.GetFileNameWithoutExtension (m_fileName);
    }

    private void PerformMeasurements (File file)
    {
      // Both globals are forced on for the measurement and restored in finally, even if a measurer
      // throws.
      bool prefixMeasurementAttributes = Jaltevio.ObjectSets.Globals.PrefixMeasurementAttributes;
      bool caseSensitiveAttributes = Jaltevio.ObjectSets.Globals.CaseSensitiveAttributes;
      try
      {
        Jaltevio.ObjectSets.Globals.PrefixMeasurementAttributes = true;
        Jaltevio.ObjectSets.Globals.CaseSensitiveAttributes = true;

        Jaltevio.ObjectSets.ObjectSet os = file.ObjectSet;

        // Slot 0 runs without an image; an empty measurement list skips its slot and leaves
        // Modified untouched.
        if (m_measurements[0].Count != 0)
        {
          m_measurers[0].Measure (os.Attributes["BITMAP"], m_measurementsDictionaries[0]);
          file.Modified = true;
        }

        for (int i = 1; i <= file.ImageCount; i++)
        {
          if (m_measurements[i].Count != 0)
          {
            // Each slot's image reaches the measurers through their image properties as a weak
            // reference, so the measurers do not keep it alive.
            WeakReference image = new WeakReference (file.GetImage (i - 1));
            foreach (IExtendedProperty p in m_imageProperties)
            {
              p.Value = image;
            }
            m_measurers[i].Measure (os.Attributes["BITMAP"], m_measurementsDictionaries[i]);
            file.Modified = true;
          }
        }
      }
      finally
      {
        Jaltevio.ObjectSets.Globals.PrefixMeasurementAttributes = prefixMeasurementAttributes;
        Jaltevio.ObjectSets.Globals.CaseSensitiveAttributes = caseSensitiveAttributes;
      }
    }

    private void Classify (File file, double minimumScore)
    {
      Jaltevio.ObjectSets.ObjectSet os = file.ObjectSet;

      // Attributes are rebuilt per object set in the order of m_attributeNames, which fixes the
      // order of values in each input vector.
      AttributeCollection availableAttributes = Helper.GetAvailableAttributes (os);
      m_attributes.Clear ();
      foreach (LIString name in m_attributeNames)
      {
        if (!availableAttributes.Contains (name))
        {
          throw new Exception (string.Format (Jaltevio.Library.LocalizedString ("CB.Attribute '{0}' is required but not present in the ObjectSet '{1}'"),
            name.LocalizedString, file.FileName));
        }
        m_attributes.Add (availableAttributes[name]);
      }

      // Only the three known classifier types report an input count; any other type gives 0 and an
      // empty input vector.
      int inputCount = InputCount (m_classifier);
      Jaltevio.Math.IRangeD[] limits = Limits (m_classifier);
      Jaltevio.Math.IRangeD inputRange = InputRange (m_classifier);
      double[] input = new double[inputCount];

      foreach (Key key in os.Objects.Keys)
      {
        FillInputs (os, key, ref input);

        // Linear rescale from each feature's limits to the classifier's input range: with limits
        // [0,10] and range [-1,1], the value 5 becomes 5/10*2-1 = 0.
        if (limits != null && inputRange != null)
        {
          for (int i = 0; i < inputCount; i++)
          {
            input[i] = (input[i] - limits[i].Minimum) / (limits[i].Maximum - limits[i].Minimum) *
              (inputRange.Maximum - inputRange.Minimum) + inputRange.Minimum;
          }
        }

        // If neither Classify signature was found, score stays -1 and index stays -1, so the
        // object ends up not classified.
        double score = -1;
        int index = -1;
        string alternateClasses = "";
        if (m_classifyMethod1 != null)
        {
          object[] parameters = new object[2] { input, null };
          index = (int)m_classifyMethod1.Invoke (m_classifier, parameters);
          score = (double)parameters[1];
        }
        else if (m_classifyMethod2 != null)
        {
          object[] parameters = new object[3] { input, null, null };
          index = (int)m_classifyMethod2.Invoke (m_classifier, parameters);
          double[] outputClassValues = (double[])parameters[1];
          double[][] confidenceMatrix = (double[][])parameters[2];
          // Without a confidence matrix, the raw output of the winning class is the score;
          // otherwise Helper.GetScore derives it.
          if (confidenceMatrix == null)
          {
            score = outputClassValues[index];            
          }
          else
          {
            score = Helper.GetScore (index, outputClassValues, confidenceMatrix);
          }
          // Builds a list of the classes reaching minimumScore, kept in descending order of value
          // by inserting each before the first smaller entry; values [0.2,0.7,0.5] with minimum
          // 0.3 give [(1,0.7),(2,0.5)].
          List<Pair<int, double>> alternateClassIndices = new List<Pair<int, double>> ();
          for (int j = 0; j < outputClassValues.Length; j++)
          {
            if (outputClassValues[j] < minimumScore)
            {
              continue;
            }

            Pair<int, double> pair = new Pair<int, double> (j, outputClassValues[j]);

            for (int i = 0; i < alternateClassIndices.Count; i++)
            {
              if (pair.Second > alternateClassIndices[i].Second)
              {
                alternateClassIndices.Insert (i, pair);
                break;
              }
            }
            if (!alternateClassIndices.Contains (pair))
            {
              alternateClassIndices.Add (pair);
            }
          }
          // Starting at 1 skips the highest-valued entry, and each remaining class name is
          // appended with a trailing semicolon; the example above yields the name of class 2
          // followed by a semicolon.
          for (int j = 1; j < alternateClassIndices.Count; j++)
          {
            alternateClasses += string.Format ("{0};", m_classes[alternateClassIndices[j].First].LocalizedString);
          }
        }

        // A winner scoring below minimumScore is discarded, and index -1 maps to
        // Helper.NotClassified.
        index = score >= minimumScore ? index : -1;
        file.SetClass (key, index != -1 ? m_classes[index].LocalizedString : Helper.NotClassified, index, score);
        // Alternates are written only when non-blank, so an object without any keeps whatever
        // value the attribute already holds.
        if (!string.IsNullOrWhiteSpace (alternateClasses))
        {
          file.SetAlternateClass (key, alternateClasses);
        }
      }
    }

    /// <summary>
    /// Classifier types are recognised by their full type name, and each exposes its input count
    /// under a different property.
    /// </summary>
    private int InputCount (object classifier)
    {
      if (classifier.GetType ().FullName == m_monnaClassName)
      {
        return (int)classifier.GetType ().GetProperty ("InputCount").GetValue (classifier, null);
      }
      else if (classifier.GetType ().FullName == m_fuzzyLogicClassName)
      {
        return (int)classifier.GetType ().GetProperty ("VariableCount").GetValue (classifier, null);
      }
      else if (classifier.GetType ().FullName == m_randomForestClassName)
      {
        return (int)classifier.GetType ().GetProperty ("FeatureCount").GetValue (classifier, null);
      }
      else
      {
        return 0;
      }
    }

    /// <summary>
    /// Only the m_monnaClassName type carries per-feature limits and an input range; for other
    /// types both are null, and Classify skips rescaling.
    /// </summary>
    private Jaltevio.Math.IRangeD[] Limits (object classifier)
    {
      if (classifier.GetType ().FullName == m_monnaClassName)
      {
        return (Jaltevio.Math.IRangeD[])classifier.GetType ().GetProperty ("FeaturesLimits").GetValue (classifier, null);
      }
      else
      {
        return null;
      }
    }

    private Jaltevio.Math.IRangeD InputRange (object classifier)
    {
      if (classifier.GetType ().FullName == m_monnaClassName)
      {
        return (Jaltevio.Math.IRangeD)classifier.GetType ().GetProperty ("InputRange").GetValue (classifier, null);
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Copies each attribute's values end to end, so an attribute yielding several values fills
    /// several consecutive slots; the array is reused across objects and is overwritten, not
    /// cleared.
    /// </summary>
    private double[] FillInputs (IObjectSet os, Key key, ref double[] inputs)
    {
      int index = 0;
      foreach (Attribute attribute in m_attributes)
      {
        double[] values = Helper.Values (attribute.GetAttribute (os)[key]);
        values.CopyTo (inputs, index);
        index += values.Length;
      }
      return inputs;
    }

    private void OnFirstFile (File file)
    {
      // One slot for the object set plus one per image, and File counts each band as an image, so
      // two single-band images give three slots.
      int co = file.ImageCount + 1;
      m_measurementsDictionaries = new IMeasurementsDictionary[co];
      m_measurers = new IMeasurerCollection[co];
      m_imageNames = new string[co - 1];
      // One empty list per slot is appended to m_measurements, so it holds at least as many
      // entries as there are slots.
      m_measurements.Add (new LIStringCollection ());
      for (int i = 0; i < file.ImageCount; i++)
      {
        m_measurements.Add (new LIStringCollection ());
        m_imageNames[i] = file.GetImageName (i);
      }

      for (int i = 0; i < m_measurers.Length; i++)
      {
        UpdateMeasurementsDictionary (i);
      }
    }

    /// <summary>
    /// Rebuilds one slot's measurement dictionary and measurer set from its measurement names;
    /// names that the global registry cannot find for 2D shapes are skipped.
    /// </summary>
    private void UpdateMeasurementsDictionary (int index)
    {
      m_measurementsDictionaries[index] = new MeasurementsDictionary ();
      m_measurers[index] = new MeasurerCollection ();
      m_imageProperties = new ExtendedPropertyCollection ();
      foreach (LIString measurementName in m_measurements[index])
      {
        IMeasurement measurement = Jaltevio.Measurements.Globals.Measurements.Find (typeof (Jaltevio.Geometry.TwoD.IShape), measurementName);
        if (measurement != null)
        {
          m_measurementsDictionaries[index].Add (typeof (Jaltevio.Geometry.TwoD.IShape), measurement);
          // Looked up again so that the attribute-name property is set on the instance the
          // dictionary holds.
          measurement = m_measurementsDictionaries[index].Find (typeof (Jaltevio.Geometry.TwoD.IShape), measurementName);
          if (index > 0)
          {
            // Image slots get attribute names of the form ds.<image name>.<measurement name>,
            // which keeps the results of one measurement on different images apart.
            ExtendedPropertiesHelper.Value[measurement, m_attributeNamePropertyName] =
              new LIString (string.Format ("ds.{0}.{1}", m_imageNames[index - 1], measurement.Name.LocalizedString), true);
          }
          IMeasurer measurer = measurement.Measurer;
          // Several measurements can share one measurer, so each measurer is added only once per
          // slot.
          if (!m_measurers[index].Contains (measurer))
          {
            m_measurers[index].Add (measurer);
          }
          if (measurer is IExtendedPropertiesContainer)
          {
            foreach (IExtendedProperty extendedProperty in (measurer as IExtendedPropertiesContainer).ExtendedProperties.Values)
            {
              if (extendedProperty.Name == m_imagePropertyName)
              {
                if (!m_imageProperties.Contains (extendedProperty))
                {
                  m_imageProperties.Add (extendedProperty);
                }

                // Stops at the first image property found for this measurer; later measurement
                // names of this slot are still processed.
                break;
              }
            }
          }
        }
      }
    }

    private static string m_monnaClassName = "Jaltevio.NeuralNetworks.Classification.MONNA";
    private static string m_fuzzyLogicClassName = "Jaltevio.Math.Classification.FuzzyLogic.Classifier";
    private static string m_randomForestClassName = "Jaltevio.Classification.RandomForest.RandomForest";

    /// <summary>
    /// Tries the bare file name first and, on any exception, retries with the folder and a
    /// backslash prepended; a failure of the retry propagates to the caller.
    /// </summary>
    private void LoadLibrary (string fileName, string folder, bool native)
    {
      try
      {
        if (native)
        {
          Jaltevio.Library.LoadLibrary (fileName);
        }
        else
        {
          global::System.Reflection.Assembly.LoadFrom (fileName);
        }
      }
      catch
      {
        if (native)
        {
          Jaltevio.Library.LoadLibrary (folder + "\\" + fileName);
        }
        else
        {
          global::System.Reflection.Assembly.LoadFrom (folder + "\\" + fileName);
        }
      }
    }
  }
}
