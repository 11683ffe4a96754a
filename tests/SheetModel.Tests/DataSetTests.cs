/*
 * Checks that IServerUDataSet keeps its name, that cloning it copies the schema without the rows,
 * and that it comes back from XmlSerializer with both the schema and the rows.
 */
using System.Data;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace SheetModel.Tests
{
    public class DataSetTests
    {
        [Fact]
        public void TypedDataSetClonesAndTravelsAsXmlWithItsSchema()
        {
            IServerUDataSet data = new IServerUDataSet();
            Assert.Equal("IServerUDataSet", data.DataSetName);
            DataTable sheets = data.Tables.Add("SheetInfo");
            sheets.Columns.Add("SheetId", typeof(string));
            sheets.Columns.Add("TotalVisited", typeof(int));
            sheets.Rows.Add("tomS01", 3);

            // Clone copies the tables and their column types but no rows. So TotalVisited is still
            // int while the table is empty.
            IServerUDataSet clone = (IServerUDataSet)data.Clone();
            Assert.Equal(typeof(int), clone.Tables["SheetInfo"].Columns["TotalVisited"].DataType);
            Assert.Empty(clone.Tables["SheetInfo"].Rows);

            XmlSerializer serializer = new XmlSerializer(typeof(IServerUDataSet));
            StringWriter xml = new StringWriter();
            serializer.Serialize(xml, data);
            IServerUDataSet copy = (IServerUDataSet)serializer.Deserialize(new StringReader(xml.ToString()));

            Assert.Equal("IServerUDataSet", copy.DataSetName);
            // Comparing with the int 3 holds only if the column type travelled with the XML.
            // Otherwise the value would come back as a string.
            Assert.Equal(3, copy.Tables["SheetInfo"].Rows[0]["TotalVisited"]);
            Assert.Equal("tomS01", copy.Tables["SheetInfo"].Rows[0]["SheetId"]);
        }
    }
}
