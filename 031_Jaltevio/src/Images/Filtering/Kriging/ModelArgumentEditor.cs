using Jaltevio.IO;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using System;
using System.Collections;
using System.IO;

namespace Jaltevio.Images.Filtering.Kriging
{
    /// <summary>
    /// Model editor for Jaltevio.Library operations.
    /// </summary>
    [EditorAttribute(typeof(IModel))]
    public class ModelArgumentEditor : EnumerableArgumentEditor
    {
        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the ModelArgumentEditor class.
        /// </summary>
        public ModelArgumentEditor()
        {

        }

        #endregion Constructors 

        #region Methods (5) 

        // Protected Methods (4) 

        /// <summary>
        /// Gets values to be edited and displayed.
        /// </summary>
        /// <returns>Enumerable to be edited and displayed.</returns>
        protected override IEnumerable GetEnumerable()
        {
            // The first registered model collection is the list shown; passing true presumably
            // creates it when absent.
            return Library.Application.Get<ICollection<IModel>>(true)[0];
        }

        /// <summary>
        /// Gets the tool tip for the import button (optional).
        /// </summary>
        /// <returns>Resource string.</returns>
        protected override string GetImportButtonTooltip()
        {
            return Library.LocalizedString("ModelArgumentEditor.Import an existing model file");
        }

        /// <summary>
        /// Gets the file string for imports.
        /// </summary>
        /// <returns>Resource string.</returns>
        protected override string GetFilesFilter()
        {
            return Library.LocalizedString("Kriging.ds.Kriging Model Files|*.xml;*.kgm");
        }

        /// <summary>
        /// Import a model from a given file.
        /// </summary>
        /// <param name="fileName">The name of the file.</param>
        protected override void Import(string fileName)
        {
            // ...import selected file into a new model

            IModel model = ImportModel(fileName);

            Library.Application.Get<ICollection<IModel>>(true)[0].Add(model);
            // Adding the model before selecting it ensures the combo box can find the new entry
            // among its values.
            ComboBox.SelectedValue = model;
        }

        /// <summary>
        /// Import a model from a given file.
        /// </summary>
        /// <param name="fileName">The name of the file.</param>
        /// <returns>The model imported.</returns>
        internal static IModel ImportModel(string fileName)
        {
            // ...read given file into a kriging model - exception if it fails

            object value = null;

            try
            {
                // Any read error is swallowed so the single message below covers both unreadable
                // files and files holding something other than a model.
                value = Jaltevio.IO.Globals.Readers.Read(fileName, ConversionOptionsEnum.InMemory);
            }
            catch
            {
                // ...reflect failure below
            }

            // A null result also fails this check, so the caller always gets a model or an
            // exception.
            if (!(value is IModel))
                { throw new global::System.Exception(String.Format(Library.LocalizedString
                    ("ModelArgumentEditor.File '{0}' does not contain a kriging model"), fileName)); }

            return value as IModel;
        }

        #endregion Methods 
    }
}
