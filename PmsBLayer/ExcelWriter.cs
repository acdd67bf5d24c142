/*
 * Writes every DataTable of a DataSet as a worksheet in a new Excel 97-2003 workbook through the
 * Jet OLE DB provider. The target file is deleted first. For each table, a CREATE TABLE declares
 * every column as NVARCHAR(100), and each row is then added with a positional-parameter INSERT.
 * The first error is shown in a message box and stops the export, and the connection is closed in
 * the finally block.
 */
namespace PmsBLayer
{
    using System;
    using System.Data;
    using System.IO;
    using OleDbConnection = JetOleDb.OleDbConnection;
    using OleDbCommand = JetOleDb.OleDbCommand;
    using System.Windows.Forms;


    public class ExcelWriter
    {

        public static void Export(DataSet data, string excelFileName)
        {
           
         // File.Delete does nothing when the file is absent; deleting it means CREATE TABLE starts
         // from a fresh workbook rather than one with existing sheets.
         File.Delete(excelFileName);
           
            // HDR=YES makes the first sheet row hold the column names, which the INSERT's column
            // list refers to.
            string connectionString =
               "Provider=Microsoft.Jet.OLEDB.4.0;" +
               "Data Source=" +
               Path.GetDirectoryName(excelFileName) + @"\" +
               Path.GetFileName(excelFileName) +
               ";Extended Properties='Excel 8.0;HDR=YES'";

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            using (OleDbCommand command = new OleDbCommand("", connection))
            {
                try
                {
                    connection.Open();
                    foreach (DataTable dataTable in data.Tables)
                    {


                        command.CommandText = "CREATE TABLE [" + dataTable.TableName + "] (";
                        string columnNames = "(";
                        bool first = true;



                        foreach (DataColumn dataColumn in dataTable.Columns)
                        {
                            if (!first)
                            {
                                command.CommandText += ",\r\n";
                                columnNames += ", ";
                            }

                            command.CommandText += " [" + dataColumn.ColumnName + "] NVARCHAR(100)";
                            columnNames += " [" + dataColumn.ColumnName + "]";
                            first = false;
                        }

                        command.CommandText += ")";
                        columnNames += ")";
                        // Example: table "Patients" with columns Id and Name gives CREATE TABLE
                        // [Patients] ( [Id] NVARCHAR(100),\r\n [Name] NVARCHAR(100)) and
                        // columnNames "( [Id],  [Name])".
                        command.ExecuteNonQuery();


                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            string values = "(";
                            first = true;

                            foreach (DataColumn dataColumn in dataTable.Columns)
                            {
                                if (!first)
                                    values += ", ";

                                values += " ?";
                                // OLE DB binds "?" placeholders by position, so parameters are
                                // added in the same column order used for columnNames; every value
                                // is sent as text.
                                command.Parameters.AddWithValue("?", Convert.ToString(dataRow[dataColumn]));
                                first = false;
                            }

                            values += ")";
                           // The "$" suffix addresses the worksheet that the CREATE TABLE above
                           // produced.
                           command.CommandText = "INSERT INTO [" + dataTable.TableName + "$] " + columnNames + " VALUES " + values;
                            command.ExecuteNonQuery();
                            // Clearing after each row keeps the next row's parameter count equal
                            // to its placeholder count.
                            command.Parameters.Clear();
                        }
                    }
                   
                }
                catch (Exception ex)
                {
                    // Rows already inserted stay in the file, and the caller gets no error signal
                    // apart from this message box.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    connection.Close();
                }
            }
        }
    }
}
