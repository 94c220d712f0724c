/*
 * Attribute naming a property page type by string, with a title, an optional help topic key and a
 * rank. Instances compare by rank, so a sorted list of them runs in ascending rank.
 */
using System;

namespace Jaltevio.System
{
    /// <summary>
    /// AllowMultiple lets one class carry several pages, as the rotated shapes do.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class PropertyPageAttribute : Attribute, IComparable
    {
        private string m_propertyPageTypeName;
        private string m_title;
        private string m_helpTopicKey;
        private int m_rank;

        public PropertyPageAttribute(string propertyPageTypeName, string title, string helpTopicKey, int rank)
        {
            m_propertyPageTypeName = propertyPageTypeName;
            m_title = title;
            m_helpTopicKey = helpTopicKey;
            m_rank = rank;
        }

        /// <summary>
        /// HelpTopicKey stays null with this constructor.
        /// </summary>
        public PropertyPageAttribute(string propertyPageTypeName, string title, int rank)
        {
            m_propertyPageTypeName = propertyPageTypeName;
            m_title = title;
            m_rank = rank;
        }

        public string PropertyPageTypeName
        {
            get { return m_propertyPageTypeName; }
        }

        public string Title
        {
            get { return m_title; }
        }

        public string HelpTopicKey
        {
            get { return m_helpTopicKey; }
        }

        public int Rank
        {
            get { return m_rank; }
        }

        public virtual int CompareTo(object obj)
        {
            PropertyPageAttribute other = obj as PropertyPageAttribute;
            if (other != null)
            {
                // Ascending by rank: 1.CompareTo(2) is negative, so rank 1 sorts before rank 2.
                return Rank.CompareTo(other.Rank);
            }
            // Both null and another type reach here, since as yields null for each. Exception
            // resolves to Jaltevio.System.Exception inside this namespace.
            throw new Exception(Library.LocalizedString("PropertyPageAttribute instance expected"));
        }
    }
}
