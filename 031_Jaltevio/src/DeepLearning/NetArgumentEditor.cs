/*
 * Lets the user pick an INet argument from the application's shared net collection, or import a
 * net definition file into it. GetEnumerable gives the drop-down its source, which is the first
 * ICollection<INet> that Application.Get returns. Import reads the file through ImportNet, adds
 * the net to that same collection and selects it. ImportNet turns relative model paths into paths
 * under the imported file's folder, and it throws when the file yields no INet.
 */
namespace Jaltevio.DeepLearning
{
    using global::System;
    using global::System.Collections;
    using global::System.Reflection;

    using Jaltevio.Library;
    using Jaltevio.Library.Settings;
    using Jaltevio.System;
    using Jaltevio.System.Collections.Generic;

    using global::System.IO;
    using Jaltevio.IO;

    /// <summary>
    /// Represents the editor used to draw argument of type INet in the explorer view.
    /// The best effort will be made to present a drop down menu.
    /// </summary>
    [Editor(typeof(INet))]
    public class NetArgumentEditor : EnumerableArgumentEditor
    {
        #region Constructors and destructor

        /// <summary>
        /// Initializes a new instance of the NetArgumentEditor class.
        /// </summary>
        public NetArgumentEditor()
        {
        }

        #endregion

        #region Overrides

        protected override IEnumerable GetEnumerable()
        {
            // Import adds to this same first entry, so a newly imported net shows up among these
            // items.
            return Application.Get<ICollection<INet>>(true)[0];
        }

        protected override string GetImportButtonTooltip()
        {
            return LocalizedString("NetArgumentEditor.Import an existing net definition file");
        }

        protected override string GetFilesFilter()
        {
            return LocalizedString("DeepLearning.ds.DeepLearning Net Files|*.xml;*.netx");
        }

        protected override void Import(string fileName)
        {
            INet items = ImportNet(fileName);
            ((global::System.Collections.Generic.ICollection<INet>)Application.Get<ICollection<INet>>(true)[0]).Add(items);
            // The net is added before it is selected so that the value being selected is already
            // among the combo box items.
            this.ComboBox.SelectedValue = items;
        }

        #endregion

        internal static INet ImportNet(string fileName)
        {
            INet id = null;
            // The {0} placeholder is filled with fileName at the throw; a caught exception's
            // message replaces this text and goes through the same String.Format.
            string error = LocalizedString("NetArgumentEditor.File '{0}' does not contain a DeepLearning net definition");

            try
            {
                id = Globals.Readers.Read(fileName, ConversionOptionsEnum.NoConversion) as INet;

                // Example: for C:\nets\a.xml with ProtoBufPath "model.pb", the result is
                // C:\nets\model.pb; blank or rooted paths are left unchanged.
                if (id != null && !String.IsNullOrWhiteSpace(id.ProtoBufPath) && !global::System.IO.Path.IsPathRooted(id.ProtoBufPath))
                {
                    id.ProtoBufPath = Path.GetDirectoryName(fileName) + "\\" + id.ProtoBufPath;
                }
                if (id != null && !String.IsNullOrWhiteSpace(id.SavedModelPath) && !global::System.IO.Path.IsPathRooted(id.SavedModelPath))
                {
                    id.SavedModelPath = Path.GetDirectoryName(fileName) + "\\" + id.SavedModelPath;
                }
            }
            catch (Exception ex)
            {
                error = ExceptionHandler.GetExceptionMessage(ex);
            }

            // Both failure paths end here: the reader returning something that is not an INet, and
            // the reader throwing.
            if (id == null)
                throw new Exception(String.Format(error, fileName));

            return id;
        }
    }
}
