using System.Data;
using PmsBLayer;
using Xunit;

namespace PMS.Tests
{
    public class DataLayerTests
    {
        [Fact]
        public void StoredProcedureCallReturnsTheRowsItWrote()
        {
            PmsData.InsertItem(Module.Version, "7");

            using (DataTable dt = PmsData.GetItems("GetVersion"))
            {
                Assert.Equal(1, dt.Rows.Count);
                Assert.Equal("7", dt.Rows[0][0].ToString());
            }
        }

        [Fact]
        public void ScriptSplitsOnlyAtGoFollowedByCrLf()
        {
            string[] crlf = PmsConnection.ParseScriptToCommands("CREATE TABLE A (Id INT)\r\nGO\r\nCREATE TABLE B (Id INT)\r\ngo\r\n");
            string[] lf = PmsConnection.ParseScriptToCommands("CREATE TABLE A (Id INT)\nGO\nCREATE TABLE B (Id INT)\nGO\n");

            Assert.Equal(new[] { "CREATE TABLE A (Id INT)\r\n", "CREATE TABLE B (Id INT)\r\n", "" }, crlf);
            Assert.Single(lf);
        }
    }
}
