using System.IO;
using System.Xml.Serialization;

namespace OfficeAPI
{
    /// <summary>
    /// Loads and saves an object as XML. Errors reach the caller, which logs them. Save creates
    /// the file's folder when it is missing, as for a user's first settings.
    /// </summary>
    public class ObjectXMLSerializer<T> where T : class
    {
        public static T Load(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public static void Save(T obj, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, obj);
            }
        }
    }
}
