/*
 * Stores a list of records in one XML file through XmlSerializer: each read of Data deserializes
 * the whole file into a fresh list, and each assignment rewrites the file, so changes to a list
 * that was read persist only once it is assigned back.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace RepositoryPattern.XMLSource
{
    /// <summary>
    /// The records of one XML file. Getting Data reads the whole file; setting it writes the
    /// whole collection back.
    /// </summary>
    public class XMLSet<TEntity>
    {
        public XMLSet(string fileName)
        {
            m_fileName = fileName;
        }

        public ICollection<TEntity> Data
        {
            get
            {
                // A missing file reads as an empty list.
                if (!File.Exists(m_fileName))
                {
                    return new List<TEntity>();
                }
                using (var stream = File.OpenRead(m_fileName))
                {
                    return (List<TEntity>)m_serializer.Deserialize(stream);
                }
            }
            set
            {
                using (var stream = File.Create(m_fileName))
                {
                    // Copied into a List because the serializer was built only for List<TEntity>.
                    m_serializer.Serialize(stream, new List<TEntity>(value));
                }
            }
        }

        #region Defaults
        private readonly string m_fileName;
        private readonly XmlSerializer m_serializer = new XmlSerializer(typeof(List<TEntity>));
        #endregion
    }
}
