/*
 * Turns data contract objects into UTF-8 JSON text and back with DataContractJsonSerializer, using
 * an in-memory stream for each call.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Freelance_Job_Alerts
{
    /// <summary>
    /// JSON of the data contract classes, for both programs.
    /// </summary>
    public static class JSONHelper
    {
        public static string Serialize<T>(T obj)
        {
            // The runtime type is used, so members declared on a subclass are written too. A null
            // obj throws before anything is written.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, obj);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public static T Deserialize<T>(string json)
        {
            // Reading builds the serializer for T itself, so the JSON must match T's data members.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return (T)serializer.ReadObject(ms);
            }
        }
    }
}
