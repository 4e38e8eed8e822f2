using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace XML_Orders_Submitter
{
    public class XmlHelper
    {
        // A serializer built with a root override is not cached by the framework, and each one
        // loads a new assembly: one is kept per type and root name.
        private static readonly Dictionary<string, XmlSerializer> _serializers = new Dictionary<string, XmlSerializer>();

        /// <summary>
        /// Serializes with the runtime type of obj, not a declared type, so derived classes write
        /// their own members. A null obj throws NullReferenceException.
        /// </summary>
        public static string XmlSerializeToString(object obj)
        {
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (StringWriter textWriter = new StringWriter())
            {
                serializer.Serialize(textWriter, obj);
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// The root element name overrides the one on T, so the XML root must match rootName
        /// exactly.
        /// </summary>
        public static T XmlDeserializeFromString<T>(string xml, string rootName)
        {
            XmlRootAttribute xRoot = new XmlRootAttribute();
            xRoot.ElementName = rootName;
            xRoot.IsNullable = true;
            string key = typeof(T).FullName + "/" + rootName;
            XmlSerializer serializer;
            if (!_serializers.TryGetValue(key, out serializer))
            {
                serializer = new XmlSerializer(typeof(T), xRoot);
                _serializers.Add(key, serializer);
            }
            using (TextReader textReader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(textReader);
            }
        }
          
    }
}
