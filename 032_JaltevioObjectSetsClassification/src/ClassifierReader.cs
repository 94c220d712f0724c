/*
 * Registers a file reader for the "classifier" extension that turns a file into a Classifier.
 * Every Read overload that returns an object funnels into the three-argument form, which builds
 * the Classifier from the file name alone and ignores the conversion options and extended
 * properties.
 */
using System;
using Jaltevio.Interop;
using Jaltevio.IO;
using Jaltevio.ObjectSets;
using Jaltevio.System;

namespace Jaltevio.ObjectSets.Classification
{
  internal partial class ClassifierReader: IReader, IProxyContainer
  {
    #region Implementacion
    private static StringCollection m_extensions;
    #endregion
    #region Properties
    #region IProxyContainer Members
    private SafeProxyHandle m_proxyHandle = new SafeProxyHandle();
    public SafeProxyHandle ProxyHandle
    {
      get
      {
        return m_proxyHandle;
      }
    }
    #endregion

    #region Reader Members
    public string Description
    {
      get
      {
        return Jaltevio.Library.LocalizedString ("Classification.Classifier reader");
      }
    }

    public Type Type
    {
      get
      {
        return typeof (Classifier);
      }
    }

    public IStringCollection Extensions
    {
      get
      {
        return m_extensions;
      }
    }

    public object Read (string fileName)
    {
      return Read (fileName, ConversionOptionsEnum.TranslateLoaded, null);
    }

    public object Read (string fileName, ConversionOptionsEnum conversionOptions)
    {
      return Read (fileName, conversionOptions, null);
    }

    public object Read (string fileName, ConversionOptionsEnum conversionOptions, Jaltevio.System.IExtendedPropertyDictionary extendedProperties)
    {
      return new Classifier (fileName);
    }

    /// <summary>
    /// Fills an existing target; both target overloads forward with null extended properties, and
    /// this one also passes TranslateLoaded.
    /// </summary>
    public void Read (string fileName, object target)
    {
      Read (fileName, target, ConversionOptionsEnum.TranslateLoaded, null);
    }

    public void Read (string fileName, object target, ConversionOptionsEnum conversionOptions)
    {
      Read (fileName, target, conversionOptions, null);
    }

    /// <summary>
    /// No writer is offered, and the setter discards its value.
    /// </summary>
    public IWriter Writer {get {return null;} set {}}
    #endregion
    #endregion

    #region Constructor
    /// <summary>
    /// Runs once before first use; the extension is given without a leading dot.
    /// </summary>
    static ClassifierReader ()
    {
      m_extensions = new StringCollection ();
      m_extensions.Add ("classifier");
    }
    #endregion
  }
}
