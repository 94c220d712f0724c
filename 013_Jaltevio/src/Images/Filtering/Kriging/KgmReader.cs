using Jaltevio;
using Jaltevio.Interop;
using Jaltevio.IO;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace Jaltevio.Images.Filtering.Kriging
{
    public partial class KgmReader : IReader, IProxyContainer
    {
        /// <summary>
        /// Shared by every reader and filled once in the static constructor, so all instances
        /// report the same extensions.
        /// </summary>
        private static IStringCollection m_extensions;
        private static string[] m_functionClasses;

        /// <summary>
        /// Gets a localized description of the IReader.
        /// </summary>
        /// <value>A string describing the IReader capabilities.</value>
        public virtual string Description
        {
            get
            {
                // Gets a localized description of the IReader.
                string result = Library.LocalizedString("kgm file reader");
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Gets the File Format IModel Type the class is able to read.
        /// </summary>
        public virtual Type Type
        {
            get
            {
                // Type of file format
                Type result = typeof(IModel);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Gets the list of all supported file format file extensions.
        /// </summary>
        /// <remarks>File extensions contain no dots and are always low case.</remarks>
        public virtual IStringCollection Extensions
        {
            get
            {
                // Collection of file extensions
                return m_extensions;
            }
        }

        /// <summary>
        /// Determines whether this reader can read the specified file.
        /// </summary>
        /// <param name="fileName">Path and name of the file to read.</param>
        /// <param name="conversionOptions">Conversion behaviour.</param>
        /// <param name="exception">Reference to an exception object. This might be initialized with null.</param>
        /// <returns> <c>true</c> if this instance can read the specified file; otherwise, <c>false</c>.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanRead(string fileName, ref ConversionOptionsEnum conversionOptions, ref IException exception)
        {
            bool result;

            // Compares the extension without dots and in lower case, e.g. "Model.KGM" gives "kgm",
            // matching the rule that stored extensions are lower case without dots.
            bool returnValue_ = CanRead(fileName, ref conversionOptions, ref exception, 
                this.Extensions.Contains(Path.GetExtension(fileName).Replace(".", "").ToLower()));
            
            GC.KeepAlive(this);
            
            result = returnValue_;
            return result;
        }
        
        private void Read(string fileName, ref object target, [MarshalAs(UnmanagedType.U1)] bool extensionHasBeenChecked)
        {
            IException exception = null;
            IModel model = null;
            string strkey = null;
            string classNameFull = null;
            Type type = null;
            Type[] optionTypes = null;
            global::System.Reflection.ConstructorInfo constructor = null;
            object[] parameter = null;
            IFunction function = null;
            int type_ = 0;
            int count = 0;
            
            exception = null;
            model = null;
            strkey = null;
            classNameFull = null;
            type = null;
            optionTypes = null;
            constructor = null;
            parameter = null;
            function = null;
            int? width = null;
            int? height = null;
            
            ConversionOptionsEnum conversionOptions = ConversionOptionsEnum.Read;
            exception = null;
            // Fails before anything is parsed, so an unreadable file never yields a half-filled
            // model.
            if (!CanRead(fileName, ref conversionOptions, ref exception, true))
            {
                throw (global::System.Exception) exception;
            }
            model = target as IModel ?? new Model();
            string fileVersion = ReadString(fileName, "Version", "Version", null);
            // Number fields are parsed strictly and a missing key throws from int.Parse; only
            // StepCount has a default, 30.
            model.VariableCount = int.Parse(ReadString(fileName, "Model", "VariableCount", null));
            var functionCount = int.Parse(ReadString(fileName, "Model", "FunctionCount", null));
            model.MaximumOffset = int.Parse(ReadString(fileName, "Model", "StepCount", "30"));
            model.IsAnisotropic = int.Parse(ReadString(fileName, "Model", "Anisotropic", null)) != 0;
            // Invariant culture keeps a decimal point as the separator whatever the machine
            // locale, e.g. "0.5" stays 0.5.
            model.Angle = double.Parse(ReadString(fileName, "Model", "Angle", null), CultureInfo.InvariantCulture);
            model.Anisotropy = double.Parse(ReadString(fileName, "Model", "Anisotropy", null), CultureInfo.InvariantCulture);
            for (int i = 0; i < functionCount; i++)
            {
                strkey = $"Function_{i}";
                type_ = int.Parse(ReadString(fileName, strkey, "Type", null));
                // The type index must point to a named slot of the class table; indices 10 to 15
                // are reserved null slots and are rejected like out-of-range ones.
                if (type_ < 0 || type_ >= m_functionClasses.Length || string.IsNullOrEmpty(m_functionClasses[type_]))
                {
                    throw new Jaltevio.System.Exception( string.Format(Library.LocalizedString("Invalid function type '{0}'"), type_));
                }
                // The class is resolved by name at run time, so a renamed function class breaks
                // reading of existing files.
                classNameFull = $"Jaltevio.Images.Filtering.Kriging.Functions.{m_functionClasses[type_]}";
                type = Helper.GetType(classNameFull);
                if (type == null)
                {
                    throw new Jaltevio.System.Exception( string.Format(Library.LocalizedString("Invalid function type '{0}'"), classNameFull));
                }
                optionTypes = new Type[1];
                optionTypes[0] = typeof(int);
                // Each function class needs a public constructor taking one int, the sill count.
                constructor = type.GetConstructor(optionTypes);
                // One sill per unordered pair of variables including each with itself, e.g. 3
                // variables give 3 * 4 / 2 = 6 sills.
                count = model.VariableCount * (model.VariableCount + 1) / 2;
                parameter = new object[1];
                parameter[0] = count;
                function = (IFunction) constructor.Invoke(parameter);
                function.Filter = int.Parse(ReadString(fileName, strkey, "Filter", null)) != 0;
                function.IsAnisotropic = int.Parse(ReadString(fileName, strkey, "Anisotropic", null)) != 0;
                function.Angle = double.Parse(ReadString(fileName, strkey, "Angle", null), CultureInfo.InvariantCulture);
                function.Anisotropy = double.Parse(ReadString(fileName, strkey, "Anisotropy", null), CultureInfo.InvariantCulture);
                // Range is read only for functions with at least two parameters and Third only for
                // those with three, so files may leave out keys a function does not use.
                if (function.ParameterCount > 1)
                {
                    function.Parameter[1] = double.Parse(ReadString(fileName, strkey, "Range", null), CultureInfo.InvariantCulture);
                }
                if (function.ParameterCount > 2)
                {
                    function.Parameter[2] = double.Parse(ReadString(fileName, strkey, "Third", null), CultureInfo.InvariantCulture);
                }
                // Sill keys are numbered from Sill_0 to Sill_{count-1}; a missing one throws.
                for (int j = 0; j < count; j++)
                {
                    function.Sill[j] = double.Parse(ReadString(fileName, strkey, $"Sill_{j}", null), CultureInfo.InvariantCulture);
                }
                model.Functions.Add(function);
            }
            width = int.Parse(ReadString(fileName, "Neighborhood", "Width", null));
            model.KernelSize.X = width;
            height = int.Parse(ReadString(fileName, "Neighborhood", "Height", null));
            model.KernelSize.Y = height;
            // The model is named after the file without its extension, e.g. "soil.kgm" gives
            // "soil".
            ExtendedPropertiesHelper.Name[model] = new LIString(Path.GetFileNameWithoutExtension(fileName), false);
            // An IModel passed in as target is filled in place; otherwise the reference is set to
            // the new model.
            target = model;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads the specified source from file.
        /// </summary>
        /// <param name="fileName">Path and name of the file to read.</param>
        /// <param name="target">Target object to fill with data or to set the file name into.</param>
        /// <param name="conversionOptions">The conversion options.</param>
        /// <param name="extendedProperties">ExtendedProperties collection, is used to return additional infos</param>
        public virtual void Read(string fileName, object target, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties)
        {
            Read(fileName, ref target, true);
        }

        /// <summary>
        /// Reads the specified source from file.
        /// </summary>
        /// <param name="fileName">Path and name of the file to read.</param>
        /// <param name="target">Target object to fill with data or to set the file name into.</param>
        /// <param name="conversionOptions">The conversion options.</param>
        public virtual void Read(string fileName, object target, ConversionOptionsEnum conversionOptions)
        {
            Read(fileName, ref target, true);
        }

        /// <summary>
        /// Reads the specified source from file.
        /// </summary>
        /// <param name="fileName">Path and name of the file to read.</param>
        /// <param name="target">Target object to fill with data or to set the file name into.</param>
        public virtual void Read(string fileName, object target)
        {
            Read(fileName, ref target, true);
        }

        /// <summary>
        /// Reads the specified source from file.
        /// </summary>
        /// <param name="fileName">Path and name of the file to read.</param>
        /// <param name="conversionOptions">The conversion options.</param>
        /// <param name="extendedProperties">ExtendedProperties collection, is used to return additional infos</param>
        /// <returns>The read object instance</returns>
        public virtual object Read(string fileName, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties)
        {
        	object target = null;
        	object passByrefLocal_ = null;
        	target = null;
        	passByrefLocal_ = target;
        	Read(fileName, ref passByrefLocal_, true);
        	target = passByrefLocal_;
        	return target;
        }

        /// <summary>
        /// Reads the specified source from file.
        /// </summary>
        /// <param name="fileName">Path and name of the file to read.</param>
        /// <param name="conversionOptions">The conversion options.</param>
        /// <returns>The read object instance</returns>
        public virtual object Read(string fileName, ConversionOptionsEnum conversionOptions)
        {
            return Read(fileName, conversionOptions, null);
        }

        /// <summary>
        /// Reads the specified source from file.
        /// </summary>
        /// <param name="fileName">Path and name of the file to read.</param>
        /// <returns>The read object instance</returns>
        public virtual object Read(string fileName)
        {
            return Read(fileName, ConversionOptionsEnum.Content, null);
        }

        /// <summary>
        /// Gets or sets the associated IWriter; this reader has none.
        /// </summary>
        /// <value>The file IWriter.</value>
        public virtual IWriter Writer
        {
            get
            {
                // This reader has no writer; the setter ignores any value.
                return null;
            }
            set
            {
            }
        }

        public virtual SafeProxyHandle ProxyHandle
		{
            get
            {
                return m_proxyHandle;
            }
        }
        
        private SafeProxyHandle m_proxyHandle = new SafeProxyHandle();

        public KgmReader()
        {
        }
        
        static KgmReader()
        {
            // The position in this table is the function type number stored in files, so entries
            // must never be reordered.
            m_functionClasses = new string[] {
                "Nugget",
                "Linear",
                "Exponential",
                "Spherical",
                "Gaussian",
                "Cubic",
                "SinusCardinal",
                "Cauchy",
                "BesselJ",
                "BesselK",
                null,
                null,
                null,
                null,
                null,
                null,
            };
            
            // Setup library
            Library.Initialize();
            
            // Create static collection
            m_extensions = new StringCollection();

            // Set known file extension
            m_extensions.Add("kgm");
        }
    }
}
