/*
 * Loads Config.xml once, from a folder derived from the assembly location. Key lookups are
 * answered from the root element's children by their name and value attributes, with null when no
 * name matches.
 */
using System.Xml;

namespace ISurveyU.Settings
{
    public class ISurveyUConfiguration
    {
        public static string Path
        {
            get
            {
                return path;
            }
        }
        static ISurveyUConfiguration()
        {

            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // The last 14 characters of the assembly path are dropped to form the folder prefix.
            // doc already exists here, because static field initializers run before this body.
            path = assembly.Location.Substring(0, assembly.Location.Length - 14);
            doc.Load(path + "Config.xml");
        }
        public static string GetSettings(string key)
        {
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.Attributes["name"].Value == key)
                {
                    return node.Attributes["value"].Value;
                }
            }
            return null;
        }
        static readonly string path;
        private static XmlDocument doc = new XmlDocument();
    }
}
