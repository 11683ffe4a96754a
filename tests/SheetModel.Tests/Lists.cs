using System.Configuration;
using System.Linq;
using System.Xml.Linq;

namespace SheetModel.Tests
{
    /// <summary>
    /// Reads and lays out the list files that the appSettings keys name.
    /// </summary>
    static class Lists
    {
        internal const string Hot = "HotSurveyXmlPath", New = "NewSurveyXmlPath", Recommand = "RecommandSurveyXmlPath";

        /// <summary>
        /// Writes the list anew with one entry a sheet id, each with the same number of visits.
        /// </summary>
        internal static void Write(string key, params string[] sheetIds)
        {
            new XElement("Surveys", sheetIds.Select(id => new XElement("Survey", new XAttribute("sheetId", id),
                new XAttribute("Title", ""), new XAttribute("TotalVisited", 3)))).Save(ConfigurationManager.AppSettings[key]);
        }

        internal static XElement[] Entries(string key)
        {
            return XElement.Load(ConfigurationManager.AppSettings[key]).Elements().ToArray();
        }

        internal static string[] SheetIds(string key)
        {
            return Entries(key).Select(e => (string)e.Attribute("sheetId")).ToArray();
        }
    }
}
