/*
 * Extension helpers that open a path through the shell and convert objects to and from JSON text
 * with the data contract serializer.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Mitero.Licensing
{
    public static class Extensions
    {
        public static void ProcessStartEx(this string path) 
        {
            // Shell execution with the open verb lets documents and web addresses launch in their
            // associated application, not only executables.
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true, Verb = "open" });
        }

        public static string Serialize<T>(this T obj)
        {
            var stream = new MemoryStream();
            var serializer = new DataContractJsonSerializer(typeof(T));
            serializer.WriteObject(stream, obj);
            var bytes = stream.ToArray();
            stream.Close();
            return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
        }
        public static bool Deserialize<T>(this string json, ref T dto)
        {
            // Resetting dto first means that on any failure, such as null input or malformed JSON,
            // the caller gets default(T) and false, because every exception is swallowed.
            dto = default(T);
            try
            {
                var stream = new MemoryStream(Encoding.UTF8.GetBytes(json));
                var serializer = new DataContractJsonSerializer(typeof(T));
                dto = (T)serializer.ReadObject(stream);
                stream.Close();
                return true;
            }
            catch { }
            return false;
        }
    }
}
