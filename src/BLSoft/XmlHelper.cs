namespace BLSoft
{
    using System.IO;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    public static class XmlHelper
    {
        public static void Serialize<T>(T obj, string fileName, bool indent)
        {
            XmlWriterSettings settings = new XmlWriterSettings() { Indent = indent };
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
            }
        }

        /// <summary>
        /// Returns default(T) when the file does not exist.
        /// </summary>
        public static T Deserialize<T>(string fileName)
        {
            // A missing file gives default(T), which is null for a class. A malformed file still
            // throws from Deserialize.
            if (!File.Exists(fileName))
                return default(T);
            using (XmlReader reader = XmlReader.Create(fileName))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>
        /// Returns default(T) when the document's root is not a T.
        /// </summary>
        public static T DeserializeFromXDocument<T>(XDocument document)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (XmlReader reader = document.CreateReader())
            {
                // CanDeserialize checks only that the root element matches T. A matching root with
                // bad content still throws.
                if (!serializer.CanDeserialize(reader))
                    return default(T);
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
