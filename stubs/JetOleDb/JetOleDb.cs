// Stand-in for the Jet OLE DB provider (Windows only) that ExcelWriter opens. It carries out the
// CREATE TABLE and INSERT INTO statements ExcelWriter sends, keeping the sheets in memory, and on
// Close writes them as an Excel 2003 XML workbook to the file named in "Data Source".
namespace JetOleDb
{
    using System;
    using System.Collections.Generic;
    using System.Security;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.IO;

    public class OleDbConnection : IDisposable
    {
        private readonly string fileName;
        private bool open;

        internal readonly List<KeyValuePair<string, List<string[]>>> Sheets = new List<KeyValuePair<string, List<string[]>>>();

        public OleDbConnection(string connectionString)
        {
            fileName = Regex.Match(connectionString, "Data Source=([^;]*)").Groups[1].Value.Replace('\\', Path.DirectorySeparatorChar);
        }

        public void Open()
        {
            open = true;
        }

        public void Close()
        {
            if (!open)
            {
                return;
            }
            open = false;
            StringBuilder xml = new StringBuilder();
            xml.AppendLine("<?xml version=\"1.0\"?>");
            xml.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            foreach (KeyValuePair<string, List<string[]>> sheet in Sheets)
            {
                xml.AppendLine("<Worksheet ss:Name=\"" + SecurityElement.Escape(sheet.Key) + "\"><Table>");
                foreach (string[] row in sheet.Value)
                {
                    xml.Append("<Row>");
                    foreach (string cell in row)
                    {
                        xml.Append("<Cell><Data ss:Type=\"String\">" + SecurityElement.Escape(cell) + "</Data></Cell>");
                    }
                    xml.AppendLine("</Row>");
                }
                xml.AppendLine("</Table></Worksheet>");
            }
            xml.AppendLine("</Workbook>");
            File.WriteAllText(fileName, xml.ToString());
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class OleDbParameterCollection : List<object>
    {
        public void AddWithValue(string name, object value)
        {
            Add(value);
        }
    }

    public class OleDbCommand : IDisposable
    {
        private readonly OleDbConnection connection;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            this.connection = connection;
            Parameters = new OleDbParameterCollection();
        }

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters { get; private set; }

        /// <summary>
        /// CREATE TABLE [name] ([column] type, ...) starts a sheet with a header row; INSERT INTO
        /// [name$] (...) VALUES (?, ...) adds a row of the parameters' values to that sheet.
        /// </summary>
        public int ExecuteNonQuery()
        {
            Match create = Regex.Match(CommandText, @"^CREATE TABLE \[([^\]]*)\]");
            if (create.Success)
            {
                List<string> header = new List<string>();
                foreach (Match column in Regex.Matches(CommandText.Substring(create.Length), @"\[([^\]]*)\]"))
                {
                    header.Add(column.Groups[1].Value);
                }
                List<string[]> rows = new List<string[]>();
                rows.Add(header.ToArray());
                connection.Sheets.Add(new KeyValuePair<string, List<string[]>>(create.Groups[1].Value, rows));
                return 0;
            }
            Match insert = Regex.Match(CommandText, @"^INSERT INTO \[([^\]]*)\$\]");
            if (!insert.Success)
            {
                // Any other statement throws here, whereas the Jet provider runs other SQL as
                // well.
                throw new NotSupportedException(CommandText);
            }
            KeyValuePair<string, List<string[]>> sheet = connection.Sheets.Find(s => s.Key == insert.Groups[1].Value);
            if (sheet.Value == null)
            {
                throw new InvalidOperationException("No table " + insert.Groups[1].Value);
            }
            // Each value is stored as text and written as a String cell, whatever type the CREATE
            // TABLE gave its column. Jet instead keeps numeric columns as numbers.
            sheet.Value.Add(Parameters.ConvertAll(p => Convert.ToString(p)).ToArray());
            return 1;
        }

        public void Dispose()
        {
        }
    }
}
