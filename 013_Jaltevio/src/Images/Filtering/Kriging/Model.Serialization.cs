/*
 * Saves and restores the model's settings as one KrigingModel XML element. The element holds a
 * version string, the scalar settings, the kernel size and the nested functions data. ReadXml
 * reads most of these children by position rather than by name, so both methods must keep the same
 * order.
 */
using System;
using System.Xml;

using Jaltevio;
using Jaltevio.Geometry;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.Drawing;

namespace Jaltevio.Images.Filtering.Kriging
{
    /// <summary>
    /// Represents a kriging model.
    /// </summary>
    partial class Model : ISerializable
    {
        /// <summary>
        /// Written as the Version element of each saved model.
        /// </summary>
        const string FILE_VERSION = "4.7.0";

        #region ISerializable

            /// <summary>
            /// Writes the model to an XML stream.
            /// </summary>
            /// <param name="w">An XML writer</param>
            public virtual void WriteXml(XmlWriter w)
            {
               double anisotropy;
               double angle;

               bool fAnisotropicFiltering;

               int maxdist;
               int var_counts;

                // The Type attribute records the runtime type name, but ReadXml's ReadStartElement
                // does not read it back.
                w.WriteStartElement("KrigingModel");
                w.WriteAttributeString("Type", this.GetType().FullName);


                w.WriteElementString("Version", FILE_VERSION);

                var_counts = VariableCount;
                w.WriteElementString("VariableCount", var_counts.ToString());
                maxdist = MaximumOffset;
                w.WriteElementString("MaximumOffset", maxdist.ToString());

                fAnisotropicFiltering = IsAnisotropic;
                w.WriteElementString("Anisotropic", fAnisotropicFiltering.ToString());
                angle = Angle;
                // The "R" round-trip format with invariant culture lets double.Parse in ReadXml
                // recover the same value. For example, 0.1 is written as 0.1, never as a locale
                // form like 0,1.
                w.WriteElementString("Angle", angle.ToString("R", global::System.Globalization.CultureInfo.InvariantCulture));
                anisotropy = Anisotropy;
                w.WriteElementString("Anisotropy", anisotropy.ToString("R", global::System.Globalization.CultureInfo.InvariantCulture));

               Jaltevio.System.Serialization.Xml.Helper.Write(w, KernelSize, "KernelSize", global::System.Globalization.CultureInfo.InvariantCulture);

                Functions.WriteXml(w);

                w.WriteFullEndElement();
            }

            /// <summary>
            /// Reads the model from an XML stream.
            /// </summary>
            /// <param name="r">An XML reader</param>
            public virtual void ReadXml(XmlReader r)
            {
                string version = null;

                r.ReadStartElement("KrigingModel");

                // Only Version is matched by name. The next five calls take whatever element comes
                // next, so their order must match WriteXml.
                version = r.ReadElementString("Version");
                this.VariableCount = r.ReadElementContentAsInt();
                this.MaximumOffset = r.ReadElementContentAsInt();
                // bool.ToString wrote True or False, which bool.Parse accepts.
                this.IsAnisotropic = bool.Parse(r.ReadElementString());
                this.Angle = double.Parse(r.ReadElementString(), global::System.Globalization.CultureInfo.InvariantCulture);
                this.Anisotropy = double.Parse(r.ReadElementString(), global::System.Globalization.CultureInfo.InvariantCulture);
                // Reading starts from the current KernelSize object, which is passed by reference
                // to Helper.Read.
                ICoordinates kernels = KernelSize;
                Jaltevio.System.Serialization.Xml.Helper.Read(r, ref kernels, "KernelSize", global::System.Globalization.CultureInfo.InvariantCulture);

                Functions.ReadXml(r);

                // Closes KrigingModel after Functions.ReadXml has consumed the nested function
                // data.
                r.ReadEndElement();
            }

        #endregion

    }

}
