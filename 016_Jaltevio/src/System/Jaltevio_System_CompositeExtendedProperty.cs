/*
 * A composite extended property whose XML form comes entirely from an inner property dictionary.
 * CreateInnerExtendedPropertiesDictionary obtains that dictionary from Module1 and fills it with
 * every item this collection enumerates. WriteXml and ReadXml then forward to it instead of
 * writing a single Value element.
 */
using System.Security.Permissions;
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Permissions;
using Jaltevio.Interop;
using System.Runtime.CompilerServices;
using System.Xml;

namespace Jaltevio.System
{
    [DefaultMember("Item")]
    public class CompositeExtendedProperty : Collections.ExtendedPropertyCollectionBase
    {
        /// <summary>
        /// Null until CreateInnerExtendedPropertiesDictionary runs, so WriteXml and ReadXml throw a
        /// NullReferenceException if called before then.
        /// </summary>
        private IExtendedPropertyDictionary m_innerExtendedPropertyDictionary;

        public override void WriteXml(XmlWriter w)
        {
            ((Serialization.Xml.ISerializable)m_innerExtendedPropertyDictionary).WriteXml(w);
            GC.KeepAlive(this);
        }

        public override void ReadXml(XmlReader r)
        {
            ((Serialization.Xml.ISerializable)m_innerExtendedPropertyDictionary).ReadXml(r);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// GetEnumerator folds any pending dirty flag into a new generation, so this enumeration
        /// sees the current items. Items are added in enumeration order, and the finally disposes
        /// the enumerator even if an Add throws.
        /// </summary>
        private void CreateInnerExtendedPropertiesDictionary()
        {
            m_innerExtendedPropertyDictionary = Module1.CreateExtendedPropertyDictionary();
            var enumerator = GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;
                    m_innerExtendedPropertyDictionary.Add(item);
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            GC.KeepAlive(this);
        }
    }

    internal class ICompositeExtendedPropertyRegistration : IConversionRegistration
    {
        // Default constructor
        public ICompositeExtendedPropertyRegistration() : base()
        {
        }
    }
}
