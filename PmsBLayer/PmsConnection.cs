/*
 * Wraps each database operation in a static helper that builds a connection from
 * getConnectionString, runs one stored procedure, and closes the connection again. Callers pass
 * every stored-procedure parameter as a value followed by its parameter name. The helpers bind
 * these as VarChar or DateTime parameters, or let the type be inferred from the value. GetData
 * overloads fill and return a DataTable, InsertAndReturnsId reads one value, and the insert,
 * delete and backup helpers only execute. RunScript is separate: it splits a script file into
 * batches on GO lines, runs them in one transaction, and then overwrites the file with a marker so
 * it is not run again. Most errors appear only in a message box and become an empty table, an
 * empty string, 0, or a normal return.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SqlConnection = MySqlConnector.MySqlConnection;
using SqlCommand = MySqlConnector.MySqlCommand;
using SqlDataAdapter = MySqlConnector.MySqlDataAdapter;
using SqlParameter = MySqlConnector.MySqlParameter;
using SqlException = MySqlConnector.MySqlException;
using SqlDbType = MySqlConnector.MySqlDbType;
using System.Data;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using System.IO;
using System.Configuration;
using System.Text.RegularExpressions;
namespace PmsBLayer
{
    /// <summary>
    /// Holds no fields or instance state. Every member is static and builds its own connection, so
    /// the helpers can be called in any order, and no connection or transaction lasts beyond one
    /// call.
    /// </summary>
    public class  PmsConnection
    {
        /// <summary>
        /// Called once by every helper, and by RunScript, before it connects, so this method alone
        /// decides which database all of them reach. It reads the DebugMode setting on each call
        /// rather than keeping a result.
        /// </summary>
        public static string getConnectionString()
        {
            string connectionString = string.Empty;
            // DebugMode must be exactly "Yes" or "No", compared case-sensitively. Any other value,
            // or a missing key, returns an empty connection string, and Open then fails in every
            // caller.
            if (ConfigurationSettings.AppSettings["DebugMode"] == "Yes")
            {
                // Copied straight from the ConnectionString app setting. If that key is absent the
                // indexer yields null, and callers then assign null as their connection string.
                connectionString = ConfigurationSettings.AppSettings["ConnectionString"];
            }
            // Checked separately from the Yes case rather than as an else, so only these two exact
            // values pick a connection string.
            if (ConfigurationSettings.AppSettings["DebugMode"] == "No")
            {
                // The release build attaches the .mdf from the roaming AppData folder under "Pms".
                // User Instance=True makes SQL Express start a per-user instance for it.
                string localDataFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Pms\\PmsDataBase.mdf";
                // The connect timeout is 600 seconds, which matches the CommandTimeout used by
                // every command here.
                connectionString = @"Data Source=.\SQLEXPRESS;AttachDbFilename= " + localDataFolderPath + ";Integrated Security=True;User Instance=True;connect timeout=600;";
            }
            // Example: with DebugMode set to No, the result names .\SQLEXPRESS and points
            // AttachDbFilename at Pms\PmsDataBase.mdf under the roaming application data folder,
            // with integrated security.
            return connectionString;
        }
        #region getDatabase
        /// <summary>
        /// Looks for the .mdf next to the executable, not in the AppData path used by
        /// getConnectionString, so the two can disagree.
        /// </summary>
        public static bool GetDatabase()
        {
            // Starts false so that both the missing-file branch and the catch report the database
            // as absent.
            bool val=false;
            try
            {
                // Application.StartupPath is the folder holding the running executable. The check
                // only tests that the file exists; it does not open, attach or validate it.
                if (File.Exists(Application.StartupPath + "\\PMSDataBase.mdf"))
                {
                    val = true;
                }
                else
                {
                    val = false;
                }
            }
            catch (IOException ex)
            {
                val = false;
            }
            return val;
        }
        #endregion getDatabase
        #region PmsScript
        /// <summary>
        /// Runs the file at filePath as an upgrade script against the database chosen by
        /// getConnectionString. A missing file returns false with no message; only a SqlException
        /// during the run produces a message box.
        /// </summary>
        public static bool RunScript(string filePath)
        {
            if (File.Exists(filePath))
            {
                // The marker test below is a plain substring search over the whole text, so a
                // script that holds the marker anywhere, even inside a SQL comment, is treated as
                // already run.
                string script = File.ReadAllText(filePath);
                // An empty file and a file holding the marker are both treated as "nothing to run"
                // and return false, the same result as a failed run.
                if (!string.IsNullOrEmpty(script) && !script.Contains("/**Updated**/"))
                {
                    // The connection, command and batch split are set up before the try. An
                    // exception while assigning the connection string therefore leaves this method
                    // directly instead of reaching the catch.
                    SqlConnection conn = new SqlConnection();
                    SqlCommand command = new SqlCommand();
                    conn.ConnectionString = getConnectionString();
                    command.Connection = conn;
                    // Example: the text CREATE TABLE A (x INT), CRLF, GO, CRLF, INSERT INTO A
                    // VALUES (1), CRLF, GO, CRLF splits into three pieces. They are the CREATE
                    // statement with its CRLF, the INSERT statement with its CRLF, and a final
                    // empty string.
                    String[] commandArr = ParseScriptToCommands(script);
                    try
                    {
                        // The connection was created just above, so its state is Closed and Open
                        // always runs here.
                        if (conn.State != ConnectionState.Open)
                        {
                            conn.Open();
                        }
                        command.Connection = conn;
                        // The batches run in one transaction, committed only when all of them
                        // have succeeded; closing the connection rolls back a failed script.
                        command.Transaction = conn.BeginTransaction();
                        foreach (String commandStr in commandArr)
                        {
                            // Splitting can leave an empty trailing piece when the script ends
                            // with GO and CRLF; empty pieces are skipped so they are never sent as
                            // commands.
                            if (commandStr.Length > 0)
                            {
                                command.CommandText = commandStr;
                                // Every batch shares the one transaction. The first batch that
                                // throws skips the remaining batches and the commit and goes to
                                // the catch. The script file is left untouched, so the next call
                                // tries the whole script again.
                                command.ExecuteNonQuery();
                            }
                        }
                        command.Transaction.Commit();
                        // Overwriting the script with the marker makes the next call skip it (see
                        // the Contains check above), so each upgrade script runs only once. This
                        // happens only after every batch has succeeded.
                        File.WriteAllText(filePath, "/**Updated**/");
                        return true;
                    }
                    catch (SqlException ex)
                    {
                        // Only SqlException is caught. Any other exception, such as an IOException
                        // while writing the marker after the commit, still runs the finally and
                        // then reaches the caller. In that case the batches are committed but the
                        // file keeps its script text.
                        MessageBox.Show(ex.Number.ToString() + " " + ex.Message);
                        return false;
                    }
                    finally
                    {
                        // This Close also runs on the successful path, after the marker is written
                        // and before true reaches the caller.
                        conn.Close();
                    }
                }
            }
            // Reached when the file is missing or its text is empty or already marked; none of
            // these cases shows a message.
            return false;
        }
        /// <summary>
        /// The matched GO and its CRLF are removed from the pieces, while the CRLF before each GO
        /// stays at the end of the previous piece. Text with no match comes back as a one-element
        /// array holding the whole script, so RunScript still runs a script without GO as a single
        /// batch.
        /// </summary>
        public static String[] ParseScriptToCommands(String strScript)
        {
            // Splits only where "GO" is directly followed by CRLF, matched case-insensitively, so
            // a script saved with LF-only line endings stays one batch. The split text can contain
            // "GO" with other line endings, or "go" at the end of any line.
            return Regex.Split(strScript, "GO\r\n", RegexOptions.IgnoreCase);
        }
        #endregion PmsScript 
        #region GetData
        /// <summary>
        /// Every GetData overload returns the table even on failure. After an error the table is
        /// empty (or partly filled), and the only signal is the message box.
        /// </summary>
        public static DataTable GetData(string procedure)
        {
            // The table is created before the try so the same instance returns from both exits:
            // fully filled on success, and empty or partly filled after an error.
            DataTable table = new DataTable();
            SqlConnection objConnection = new SqlConnection();
            try
            {
                // The connection string is assigned inside the try, so an empty or invalid value
                // surfaces as a message box and an empty table rather than as an exception to the
                // caller.
                objConnection.ConnectionString = getConnectionString();
                objConnection.Open();
                // The procedure string is sent as a stored procedure name, never as SQL text.
                // Parameters are named by the caller, so the names must match the procedure's
                // parameter names.
                SqlCommand objCommand = new SqlCommand(procedure, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure;
                 // The 600-second limit applies to the Fill below, because the adapter runs this
                 // same command to select the rows.
                 objCommand.CommandTimeout = 600;

                // Fill runs the command on the already open connection and leaves it open. It
                // loads the rows of the first result set into table and creates the columns from
                // that result.
                SqlDataAdapter da = new SqlDataAdapter(objCommand);
                da.Fill(table);
                // Closing here and again in the finally does no harm, because Close on an already
                // closed connection does nothing. The finally runs before the return value reaches
                // the caller.
                objConnection.Close();
                return table;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                objConnection.Close();
            }
            return table;
        }
        #endregion GetData

        #region insert
        /// <summary>
        /// Across these helpers the value comes before its parameter name. Here valueOne is the
        /// value and nameOne is the name; other overloads swap the suffix convention ("...Val" is
        /// sometimes the name).
        /// </summary>
        public static void Insert(string procedure, string valueOne, string nameOne)
        {
            // The connection object is created outside the try so the finally can close it.
            // Opening happens inside the try, so a failed open is shown and swallowed like any
            // other error.
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {
                conn.Open();
                SqlCommand command = new SqlCommand(procedure, conn);
                command.CommandType = CommandType.StoredProcedure;
                // VarChar is non-Unicode, so text outside the database code page can be altered
                // when stored.
                command.Parameters.Add(nameOne, SqlDbType.VarChar).Value = valueOne;
                command.CommandTimeout = 600;
                // The affected-row count from ExecuteNonQuery is discarded, so callers learn of a
                // failure only through the message box.
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion insert
        #region 
        //INSERT_PROPERTIES_AND_RETURN_ID
        public static string InsertAndReturnsId(string procedure, string session, string sessionVal, string date, string dateVal, string testId, string testIdVal)
        {
            // An empty string means failure, or that the procedure gave no id.
            string id = string.Empty;
            // Creating the connection outside the try lets the finally close it on every path,
            // including the return from inside the try.
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {

                conn.Open();
                SqlCommand command = new SqlCommand(procedure, conn);
                command.CommandType = CommandType.StoredProcedure;
                // The three parameters are bound in the order session, date, test id. Each of
                // sessionVal, dateVal and testIdVal is a parameter name, and the argument just
                // before it is its value.
                command.Parameters.Add(sessionVal, SqlDbType.VarChar).Value = session;
                // The date string is converted to DateTime by ADO.NET using the current culture.
                // An empty or unparsable string fails on execute and is caught below.
                command.Parameters.Add(dateVal, SqlDbType.DateTime).Value = date;
                command.Parameters.Add(testIdVal, SqlDbType.VarChar).Value = testId;
                command.CommandTimeout = 600;
                // Returns the first column of the first row as a string. If the procedure returns
                // no row, ExecuteScalar yields null and ToString throws, which shows a message and
                // returns an empty string.
                id = command.ExecuteScalar().ToString();
               // Reached only when ExecuteScalar gave a value. A NULL in the first cell comes back
               // as DBNull, whose ToString is an empty string, so that case also returns empty,
               // but with no message shown.
               return id;

            }



            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            finally
            {
                conn.Close();
            }
            // Reached only through the catch, so id is still the empty string set at the start.
            return id;
        }
        #endregion
        #region GetData
        /// <summary>
        /// Public, unlike the GetData overloads below that take three or more parameters, which are
        /// internal to this assembly. Parameters are built with the name-and-value constructor, so
        /// their database type is inferred from the string value rather than set to VarChar as in
        /// the insert helpers.
        /// </summary>
        public static DataTable GetData(string procedure, string valueOne, string nameOne, string valueTwo, string nameTwo)
        {
            DataTable table = new DataTable();
            SqlConnection objConnection = new SqlConnection();
            try
            {
                objConnection.ConnectionString = getConnectionString();
                objConnection.Open();
                SqlCommand objCommand = new SqlCommand(procedure, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure;
                // Example: GetData(p, "5", "Id", "x", "Code") sends Id with the value 5 and Code
                // with the value x, added in that order.
                objCommand.Parameters.Add(new SqlParameter(nameOne, valueOne));
                objCommand.Parameters.Add(new SqlParameter(nameTwo, valueTwo));
                objCommand.CommandTimeout = 600;
                SqlDataAdapter da = new SqlDataAdapter(objCommand);
                da.Fill(table);
                objConnection.Close();
                return table;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                objConnection.Close();
            }
            return table;
        }
        #endregion GetData
        #region GetData
        /// <summary>
        /// Same flow as the public two-parameter form, but with a single parameter. Being internal,
        /// it can only be called from code in this assembly.
        /// </summary>
        internal static DataTable GetData(string procedure, string valueOne, string nameOne)
        {
            DataTable table = new DataTable();
            SqlConnection objConnection = new SqlConnection();
            try
            {
                objConnection.ConnectionString = getConnectionString();
                objConnection.Open();
                SqlCommand objCommand = new SqlCommand(procedure, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure;
                objCommand.Parameters.Add(new SqlParameter(nameOne, valueOne));
                objCommand.CommandTimeout = 600;

                SqlDataAdapter da = new SqlDataAdapter(objCommand);
                da.Fill(table);
                objConnection.Close();
                return table;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                objConnection.Close();
            }
            return table;
        }
        #endregion GetData
        #region insert
        /// <summary>
        /// Parameter order differs from InsertPatient: here each value comes first ("...Val") and
        /// is followed by its parameter name. Errors are shown and swallowed, so the caller cannot
        /// tell success from failure.
        /// </summary>
        public static void Insert(string procedure, string firstNameVal, string firstName, string lastNameVal, string lastName, string institutionVal, string institution, string specializationIdVal, string specializationId,
         string mobileVal, string mobile, string telephoneVal, string telephone, string emailVal, string email, string userNameVal, string userName, string passwordVal, string password, string statusVal, string status)
        {
            // Ten text fields are bound, each as VarChar, and none is checked or trimmed here. An
            // empty string is sent as an empty value, not as NULL.
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {
                conn.Open();
                SqlCommand command = new SqlCommand(procedure, conn);
                command.CommandType = CommandType.StoredProcedure;
                // Each name argument is used verbatim as the parameter name. A misspelled name
                // reaches the server unchanged, fails there, and the server's message is shown.
                command.Parameters.Add(firstName, SqlDbType.VarChar).Value = firstNameVal;
                command.Parameters.Add(lastName, SqlDbType.VarChar).Value = lastNameVal;
                command.Parameters.Add(institution, SqlDbType.VarChar).Value = institutionVal;
                command.Parameters.Add(specializationId, SqlDbType.VarChar).Value = specializationIdVal;
                command.Parameters.Add(mobile, SqlDbType.VarChar).Value = mobileVal;
                command.Parameters.Add(telephone, SqlDbType.VarChar).Value = telephoneVal;
                command.Parameters.Add(email, SqlDbType.VarChar).Value = emailVal;
                command.Parameters.Add(userName, SqlDbType.VarChar).Value = userNameVal;
                // The password value is sent exactly as passed, like every other field here;
                // nothing in this method hashes or alters it.
                command.Parameters.Add(password, SqlDbType.VarChar).Value = passwordVal;
                command.Parameters.Add(status, SqlDbType.VarChar).Value = statusVal;
                command.CommandTimeout = 600;
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion insert

        #region insert
        /// <summary>
        /// Same as the overload above, with a trailing id value and id name added.
        /// </summary>
        public static void Insert(string procedure, string firstNameVal, string firstName, string lastNameVal, string lastName, string institutionVal, string institution, string specializationIdVal, string specializationId,
         string mobileVal, string mobile, string telephoneVal, string telephone, string emailVal, string email, string userNameVal, string userName, string passwordVal, string password, string statusVal, string status,string idVal,string id)
        {
            // Apart from the extra id pair, the body matches the twenty-string overload line for
            // line, so a change to the field list in one is not carried over to the other.
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {
                conn.Open();
                SqlCommand command = new SqlCommand(procedure, conn);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(firstName, SqlDbType.VarChar).Value = firstNameVal;
                command.Parameters.Add(lastName, SqlDbType.VarChar).Value = lastNameVal;
                command.Parameters.Add(institution, SqlDbType.VarChar).Value = institutionVal;
                command.Parameters.Add(specializationId, SqlDbType.VarChar).Value = specializationIdVal;
                command.Parameters.Add(mobile, SqlDbType.VarChar).Value = mobileVal;
                command.Parameters.Add(telephone, SqlDbType.VarChar).Value = telephoneVal;
                command.Parameters.Add(email, SqlDbType.VarChar).Value = emailVal;
                command.Parameters.Add(userName, SqlDbType.VarChar).Value = userNameVal;
                command.Parameters.Add(password, SqlDbType.VarChar).Value = passwordVal;
                command.Parameters.Add(status, SqlDbType.VarChar).Value = statusVal;
                // The id is added last, after status, while the other ten parameters keep the same
                // order as in the twenty-string overload.
                command.Parameters.Add(id, SqlDbType.VarChar).Value = idVal;
                command.CommandTimeout = 600;
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion insert
        
       

        #region Insert
        /// <summary>
        /// Each field is passed as a value followed by its parameter name ("...Val" here is the
        /// name). Returns rows affected, or 0 on any error. If the procedure sets NOCOUNT on,
        /// success also returns -1.
        /// </summary>
        public static int InsertPatient(string procedure, 
            string mrn, string mrnVal,
            string FirstName, string FirstNameVal, 
            string LastName,string LastNameVal, 
             string DOB, string DOBVal, 
            string NationalId, string NationalIdVal, 
            string OccupationId, string OccupationIdVal, 
            string MartialStatus, string MartialStatusVal, 
           string Children ,string ChildrenVal, 
             string Mobile, string MobileVal,
           string Telephone, string TelephoneVal,
           string Email, string EmailVal, 
           string Country, string CountryVal, 
            string Address, string AddressVal, 
         string Gender, string GenderVal, 
         string BloodGroup, string BloodGroupVal, 
         string Height, string HeightVal, 
         string Weight, string WeightVal, 
         string Ename, string EnameVal, 
         string Erelationship, string ErelationshipVal, 
         string Emobile, string EmobileVal, 
         string Etelephone, string EtelephoneVal,
         string Observation, string ObservationVal, 
         string Eemail, string EemailVal, 
         string Location, string LocationVal,
         string DoctorId, string DoctorIdVal,
         string Ward,string WardVal,
         string Status, string StatusVal, 
          string City, string CityVal,
          string DateOfAdd,string DateOfAddVal)
        {
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();

            try
            {
                
                // The command is built on the still closed connection; adding parameters does not
                // need an open connection.
                SqlCommand command = new SqlCommand(procedure, conn);
                command.CommandType = CommandType.StoredProcedure;
                // Each ...Val argument here is the parameter name and the argument before it is
                // the value. This is the reverse of the suffix convention in the twenty-string
                // Insert overloads.
                command.Parameters.Add(mrnVal, SqlDbType.VarChar).Value = mrn;
                command.Parameters.Add(FirstNameVal, SqlDbType.VarChar).Value = FirstName;
                command.Parameters.Add(LastNameVal, SqlDbType.VarChar).Value = LastName;
                // DOB is sent as VarChar, not DateTime, so any conversion is left to the
                // procedure.
                command.Parameters.Add(DOBVal, SqlDbType.VarChar).Value = DOB;
                command.Parameters.Add(NationalIdVal, SqlDbType.VarChar).Value = NationalId;
                command.Parameters.Add(OccupationIdVal, SqlDbType.VarChar).Value = OccupationId;
                command.Parameters.Add(MartialStatusVal, SqlDbType.VarChar).Value = MartialStatus;
                command.Parameters.Add(ChildrenVal, SqlDbType.VarChar).Value = Children;
                command.Parameters.Add(MobileVal, SqlDbType.VarChar).Value = Mobile;
                command.Parameters.Add(TelephoneVal, SqlDbType.VarChar).Value = Telephone;
                command.Parameters.Add(EmailVal, SqlDbType.VarChar).Value = Email;
                command.Parameters.Add(CountryVal, SqlDbType.VarChar).Value = Country;
                command.Parameters.Add(AddressVal, SqlDbType.VarChar).Value = Address;
                // The Add order differs from the argument list: Gender is passed before BloodGroup
                // but added after Weight. Reading the arguments in order therefore does not give
                // the order in which parameters are sent.
                command.Parameters.Add(BloodGroupVal, SqlDbType.VarChar).Value = BloodGroup;
                command.Parameters.Add(HeightVal, SqlDbType.VarChar).Value = Height;
                command.Parameters.Add(WeightVal, SqlDbType.VarChar).Value = Weight;
                command.Parameters.Add(GenderVal, SqlDbType.VarChar).Value = Gender;
                command.Parameters.Add(EnameVal, SqlDbType.VarChar).Value = Ename;
                command.Parameters.Add(ErelationshipVal, SqlDbType.VarChar).Value = Erelationship;
                command.Parameters.Add(EmobileVal, SqlDbType.VarChar).Value = Emobile;
                command.Parameters.Add(EtelephoneVal, SqlDbType.VarChar).Value = Etelephone;
                command.Parameters.Add(ObservationVal, SqlDbType.VarChar).Value = Observation;
                command.Parameters.Add(EemailVal, SqlDbType.VarChar).Value = Eemail;
                command.Parameters.Add(LocationVal, SqlDbType.VarChar).Value = Location;
                
                command.Parameters.Add(DoctorIdVal, SqlDbType.VarChar).Value = DoctorId;
                command.Parameters.Add(WardVal, SqlDbType.VarChar).Value = Ward;
                command.Parameters.Add(StatusVal, SqlDbType.VarChar).Value = Status;
                command.Parameters.Add(CityVal, SqlDbType.VarChar).Value = City;
                // An empty DateOfAdd is stored as NULL instead of failing the DateTime conversion.
                // A null reference is not empty, so it takes the first branch.
                if (DateOfAdd != string.Empty)
                {
                    // A non-empty DateOfAdd must convert to a DateTime when the command runs. If
                    // it does not, execution throws, the message box shows the error and the
                    // method returns 0.
                    command.Parameters.Add(DateOfAddVal, SqlDbType.DateTime).Value = DateOfAdd;
                }
                else
                {
                    command.Parameters.Add(DateOfAddVal, SqlDbType.DateTime).Value = DBNull.Value;
                }
                // Opening happens only after all parameters are built, so a failure while building
                // never opens a connection.
                conn.Open(); 
                command.CommandTimeout = 600;
                // ExecuteNonQuery gives the number of rows affected. A real 0, when the procedure
                // touched no rows, looks to the caller the same as the 0 returned after an error.
                int com = command.ExecuteNonQuery();
                conn.Close();
                return com;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
            // Reached only through the catch, after the message box.
            return 0;
        }

        /// <summary>
        /// Returns rows affected, or 0 if an exception was shown. The dates are sent as VarChar,
        /// unlike the DateTime helpers.
        /// </summary>
        public static int Insert(string procedure, string mrn, string mrnVal,
            string SessionDate, string SessionDateVal,
            string DateOfDiagnosis, string DateOfDiagnosisVal,
            string DiagnosisIdOne, string DiagnosisIdOneVal,
            string DiagnosisIdTwo, string DiagnosisIdTwoVal)
          {
              SqlConnection conn = new SqlConnection();
              conn.ConnectionString = getConnectionString();
              try
              {

                  SqlCommand command = new SqlCommand(procedure, conn);
                  command.CommandType = CommandType.StoredProcedure;
                  // The five values are bound in the order mrn, session date, diagnosis date,
                  // first diagnosis id, second diagnosis id, all as plain text.
                  command.Parameters.Add(mrnVal, SqlDbType.VarChar).Value = mrn;
                  command.Parameters.Add(SessionDateVal, SqlDbType.VarChar).Value = SessionDate;
                  command.Parameters.Add(DateOfDiagnosisVal, SqlDbType.VarChar).Value = DateOfDiagnosis;
                  command.Parameters.Add(DiagnosisIdOneVal, SqlDbType.VarChar).Value = DiagnosisIdOne;
                  command.Parameters.Add(DiagnosisIdTwoVal, SqlDbType.VarChar).Value = DiagnosisIdTwo;
                  
                  conn.Open(); 
                  command.CommandTimeout = 600;
                  // The count returns from inside the try; the finally closes the connection again
                  // before the caller receives it.
                  int com = command.ExecuteNonQuery();
                  conn.Close();
                  return com;
              }
              catch (Exception ex)
              {
                  MessageBox.Show(ex.Message);
              }
              finally
              {
                  conn.Close();
              }
              return 0;
          }

        /// <summary>
        /// Same as the overload above, plus a leading id parameter, which makes this the update
        /// form by shape. Returns rows affected, or 0 on error.
        /// </summary>
        public static int Insert(string procedure, string id,string idVal, string mrn, string mrnVal,
            string SessionDate, string SessionDateVal,
            string DateOfDiagnosis, string DateOfDiagnosisVal,
            string DiagnosisIdOne, string DiagnosisIdOneVal,
            string DiagnosisIdTwo, string DiagnosisIdTwoVal)
        {
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {

                SqlCommand command = new SqlCommand(procedure, conn);
                command.CommandType = CommandType.StoredProcedure;

                 // The id pair comes first, ahead of mrn. Callers pick this form over the one
                 // above only by passing twelve strings after the procedure name instead of ten.
                 command.Parameters.Add(idVal, SqlDbType.VarChar).Value = id;

                command.Parameters.Add(mrnVal, SqlDbType.VarChar).Value = mrn;
                command.Parameters.Add(SessionDateVal, SqlDbType.VarChar).Value = SessionDate;
                command.Parameters.Add(DateOfDiagnosisVal, SqlDbType.VarChar).Value = DateOfDiagnosis;
                command.Parameters.Add(DiagnosisIdOneVal, SqlDbType.VarChar).Value = DiagnosisIdOne;
                command.Parameters.Add(DiagnosisIdTwoVal, SqlDbType.VarChar).Value = DiagnosisIdTwo;

                conn.Open();
                command.CommandTimeout = 600;
                int com = command.ExecuteNonQuery();
                conn.Close();
                return com;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
            return 0;
        }



        /// <summary>
        /// The id and password go as VarChar exactly as given; nothing here transforms the
        /// password.
        /// </summary>
        public static void Insert(string procedure, string id,string idVal,string password, string passVal)
        {
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {

                SqlCommand command = new SqlCommand(procedure, conn);
                command.CommandType = CommandType.StoredProcedure;

                // The id pair is bound before the password pair, both as text.
                command.Parameters.Add(idVal , SqlDbType.VarChar).Value = id;
                command.Parameters.Add(passVal , SqlDbType.VarChar).Value = password;

                conn.Open();
                 command.CommandTimeout = 600;
                 // Any affected-row count is dropped and errors are only shown, so the caller
                 // cannot tell whether a row was changed.
                 command.ExecuteNonQuery();
                conn.Close();
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
            
        }
        #endregion insert
        #region GetData
        internal static DataTable GetData(string procedure, string item, string itemVal, string name, string nameVal,
           string nameTwo, string nameTwoVal)
        {
            DataTable table = new DataTable();
            SqlConnection objConnection = new SqlConnection();
            try
            {
                objConnection.ConnectionString = getConnectionString();
                objConnection.Open();
                SqlCommand objCommand = new SqlCommand(procedure, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure;
                // Three parameters are added in the order item, name, nameTwo. In each pair the
                // ...Val argument is the parameter name, and the type is inferred from the string
                // value.
                objCommand.Parameters.Add(new SqlParameter(itemVal, item));
                objCommand.Parameters.Add(new SqlParameter(nameVal, name));
                objCommand.Parameters.Add(new SqlParameter(nameTwoVal, nameTwo));
                objCommand.CommandTimeout = 600;
                SqlDataAdapter da = new SqlDataAdapter(objCommand);
                da.Fill(table);
                objConnection.Close();
                return table;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                objConnection.Close();
            }
            return table;
        }
        #endregion GetData
        #region insert
        /// <summary>
        /// The date string must be convertible to DateTime on execute. Empty or null text fails
        /// there and is reported only through the message box.
        /// </summary>
        public static void InsertItemWithDate(string procedure, string id, string idVal, string sym, string symVal, string date, string dateVal)
        {
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {
                SqlCommand command = new SqlCommand(procedure, conn);
                command.CommandType = CommandType.StoredProcedure;
                // Only the date is typed DateTime; id and sym are sent as text.
                command.Parameters.Add(idVal, SqlDbType.VarChar).Value = id;
                command.Parameters.Add(symVal, SqlDbType.VarChar).Value = sym;
                command.Parameters.Add(dateVal, SqlDbType.DateTime).Value = date;
                conn.Open();
                 command.CommandTimeout = 600;
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion insert
        #region Delete
        /// <summary>
        /// Errors are shown and swallowed, so callers cannot learn whether anything was deleted.
        /// </summary>
        internal static void Delete(string procedure, string entry, string entryVal, string IdOne, string IdOneVal,
            string IdTwo, string IdTwoVal)
        {
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {
                SqlCommand command = new SqlCommand(procedure, conn);
                command.CommandType = CommandType.StoredProcedure;
                // Three VarChar parameters are added in the order entry, first id, second id.
                // Which rows are removed is decided entirely by the procedure.
                command.Parameters.Add(entryVal, SqlDbType.VarChar).Value = entry;
                command.Parameters.Add(IdOneVal, SqlDbType.VarChar).Value = IdOne;
                command.Parameters.Add(IdTwoVal, SqlDbType.VarChar).Value = IdTwo;
                conn.Open();
                 command.CommandTimeout = 600;
                // The affected-row count is discarded, so a delete that matches nothing looks the
                // same as one that removes rows.
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion Delete
        #region insert

        /// <summary>
        /// Overloads below share the name InsertItemWithDate and are told apart only by the number
        /// of string arguments, so adding or removing one argument silently picks a different
        /// procedure shape.
        /// </summary>
        internal static void InsertMicroItemWithDate(string procedure, string Session, string SessionVal, string Microbiology,
            string MicrobiologyVal, string Result, string ResultVal, string MicrobiologyDate, string MicrobiologyDateVal,
            string bodySite, string bodySiteVal)
        {
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {
                SqlCommand command = new SqlCommand(procedure, conn);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(SessionVal, SqlDbType.VarChar).Value = Session;
                command.Parameters.Add(MicrobiologyVal, SqlDbType.VarChar).Value = Microbiology;
                command.Parameters.Add(ResultVal, SqlDbType.VarChar).Value = Result;
                // The date is DateTime-typed and bodySite, added after it, is text. Apart from
                // that extra pair, this matches the eight-string InsertItemWithDate overload.
                command.Parameters.Add(MicrobiologyDateVal, SqlDbType.DateTime).Value = MicrobiologyDate;
                command.Parameters.Add(bodySiteVal, SqlDbType.VarChar).Value = bodySite;
                conn.Open();
                 command.CommandTimeout = 600;
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Sends a session, an item, a result and one DateTime-typed date. Errors go to the message
        /// box and the method returns normally.
        /// </summary>
        internal static void InsertItemWithDate(string procedure, string Session, string SessionVal, string Microbiology,
            string MicrobiologyVal, string Result, string ResultVal, string MicrobiologyDate, string MicrobiologyDateVal)
        {
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {
                SqlCommand command = new SqlCommand(procedure, conn);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(SessionVal, SqlDbType.VarChar).Value = Session;
                command.Parameters.Add(MicrobiologyVal, SqlDbType.VarChar).Value = Microbiology;
                command.Parameters.Add(ResultVal, SqlDbType.VarChar).Value = Result;
                command.Parameters.Add(MicrobiologyDateVal, SqlDbType.DateTime).Value = MicrobiologyDate;
                conn.Open();
                 command.CommandTimeout = 600;
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }

        internal static void InsertItemWithDate(string procedure, string SessionId, string SessionIdVal, string SurgeryId,
            string SurgeryIdVal, string SurgeryDate, string SurgeryDateVal, string DoneBy, string DoneByVal,
            string OperativeNotes, string OperativeNotesVal, string Complecation, string ComplecationVal)
        {
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {
                SqlCommand command = new SqlCommand(procedure, conn);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(SessionIdVal, SqlDbType.VarChar).Value = SessionId;
                command.Parameters.Add(SurgeryIdVal, SqlDbType.VarChar).Value = SurgeryId;
                // The surgery date is the only DateTime parameter; done-by, operative notes and
                // complication follow it as text.
                command.Parameters.Add(SurgeryDateVal, SqlDbType.DateTime).Value = SurgeryDate;
                command.Parameters.Add(DoneByVal, SqlDbType.VarChar).Value = DoneBy;
                command.Parameters.Add(OperativeNotesVal, SqlDbType.VarChar).Value = OperativeNotes;
                command.Parameters.Add(ComplecationVal, SqlDbType.VarChar).Value = Complecation;
                conn.Open();
                 command.CommandTimeout = 600;
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }

        internal static void InsertItemWithDate(string procedure, string Session, string SessionVal, string EndoscopyId,
            string EndoscopyIdVal, string EndoscopyDate, string EndoscopyDateVal, string DoneBy, string DoneByVal,
            string Indication, string IndicationVal, string Complication, string ComplicationVal, string Result,
            string ResultVal)
        {
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {
                SqlCommand command = new SqlCommand(procedure, conn);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(SessionVal, SqlDbType.VarChar).Value = Session;
                command.Parameters.Add(EndoscopyIdVal, SqlDbType.VarChar).Value = EndoscopyId;
                // The endoscopy date, third in order, is the only DateTime parameter; the four
                // text fields after it are sent as given.
                command.Parameters.Add(EndoscopyDateVal, SqlDbType.DateTime).Value = EndoscopyDate;
                command.Parameters.Add(DoneByVal, SqlDbType.VarChar).Value = DoneBy;
                command.Parameters.Add(IndicationVal, SqlDbType.VarChar).Value = Indication;
                command.Parameters.Add(ComplicationVal, SqlDbType.VarChar).Value = Complication;
                command.Parameters.Add(ResultVal, SqlDbType.VarChar).Value = Result;
                conn.Open();
                 command.CommandTimeout = 600;
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }

        internal static void InsertItemWithDate(string procedure, string Entry, string EntryVal, string SessionId,
            string SessionIdVal, string DoctorId, string DoctorIdVal, string Note, string NoteVal, string NoteDate,
            string NoteDateVal)
        {
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {
                SqlCommand command = new SqlCommand(procedure, conn);
                command.CommandType = CommandType.StoredProcedure;
                // Entry is both sent to the procedure and compared below to decide how the note
                // date is bound.
                command.Parameters.Add(EntryVal, SqlDbType.VarChar).Value = Entry;
                command.Parameters.Add(SessionIdVal, SqlDbType.VarChar).Value = SessionId;
                command.Parameters.Add(DoctorIdVal, SqlDbType.VarChar).Value = DoctorId;
                command.Parameters.Add(NoteVal, SqlDbType.VarChar).Value = Note;
                // For the entry "Parameter" the note date is always sent as NULL, whatever
                // NoteDate holds. Any other entry must carry a convertible date.
                if (Entry != "Parameter")
                {
                    // Any entry other than exactly Parameter, compared case-sensitively, takes
                    // this branch, so an empty NoteDate fails when the command runs.
                    command.Parameters.Add(NoteDateVal, SqlDbType.DateTime).Value = NoteDate;
                }
                else
                {
                    command.Parameters.Add(NoteDateVal, SqlDbType.DateTime).Value = DBNull.Value;
                }
                conn.Open();
                 command.CommandTimeout = 600;
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion insert
        #region insert
        /// <summary>
        /// Four VarChar values are passed, each preceded by its value and followed by its parameter
        /// name.
        /// </summary>
        public static void Insert(string procedure, string module, string moduleVal, string First, string firstVal,
            string Second, string secondVal, string Third, string ThirdVal)
        {
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {
                SqlCommand command = new SqlCommand(procedure, conn);
                command.CommandType = CommandType.StoredProcedure;
                // module, First, Second and Third are bound in that order as VarChar, and the
                // method has no return value to report the outcome.
                command.Parameters.Add(moduleVal, SqlDbType.VarChar).Value = module;
                command.Parameters.Add(firstVal, SqlDbType.VarChar).Value = First;
                command.Parameters.Add(secondVal, SqlDbType.VarChar).Value = Second;
                command.Parameters.Add(ThirdVal, SqlDbType.VarChar).Value = Third;
                conn.Open();
                 command.CommandTimeout = 600;
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion insert

        #region insert

        /// <summary>
        /// DataTypeId is sent as VarChar even though it is an id; any conversion is done by the
        /// procedure.
        /// </summary>
        internal static void Insert(string Procedure, string TestId, string TestIdVal, string TestParameters,
            string TestParametersVal, string DataTypeId, string DataTypeIdVal)
        {
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {
                SqlCommand command = new SqlCommand(Procedure, conn);
                command.CommandType = CommandType.StoredProcedure;
                // TestId, TestParameters and DataTypeId are bound in that order, all as text.
                command.Parameters.Add(TestIdVal, SqlDbType.VarChar).Value = TestId;
                command.Parameters.Add(TestParametersVal, SqlDbType.VarChar).Value = TestParameters;
                command.Parameters.Add(DataTypeIdVal, SqlDbType.VarChar).Value = DataTypeId;
                conn.Open();
                 command.CommandTimeout = 600;
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion insert

        #region insert
        internal static void Insert(string Procedure, string SessionId, string SessionIdVal, string MedicationId,
            string MedicationIdVal, string Dose, string DoseVal, string Frequency, string FrequencyVal,
            string RouteOfAdministration, string RouteOfAdministrationVal, string MedicationDate, string MedicationDateVal,
            string MedicationStopDate, string MedicationStopDateVal, string DateStatus, string DateStatusVal,
            string DoctorId, string DoctorIdVal)
        {
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {
                SqlCommand command = new SqlCommand(Procedure, conn);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(SessionIdVal, SqlDbType.VarChar).Value = SessionId;
                command.Parameters.Add(MedicationIdVal, SqlDbType.VarChar).Value = MedicationId;
                command.Parameters.Add(DoseVal, SqlDbType.VarChar).Value = Dose;
                command.Parameters.Add(FrequencyVal, SqlDbType.VarChar).Value = Frequency;
                command.Parameters.Add(RouteOfAdministrationVal, SqlDbType.VarChar).Value = RouteOfAdministration;
                // MedicationDate has no empty check, unlike the stop date below, so it must always
                // hold a convertible date.
                command.Parameters.Add(MedicationDateVal, SqlDbType.DateTime).Value = MedicationDate;
                // An empty stop date is sent as NULL. A non-empty one must convert to DateTime.
                if (MedicationStopDate == string.Empty)
                {
                    // The type given here does not matter for a NULL value.
                    command.Parameters.Add(MedicationStopDateVal, SqlDbType.VarChar).Value = DBNull.Value;
                }
                else 
                {
                    command.Parameters.Add(MedicationStopDateVal, SqlDbType.DateTime).Value = MedicationStopDate; 
                }
                // DateStatus and DoctorId follow the stop date, so the procedure receives them as
                // the last two parameters.
                command.Parameters.Add(DateStatusVal, SqlDbType.VarChar).Value = DateStatus;
                command.Parameters.Add(DoctorIdVal, SqlDbType.VarChar).Value = DoctorId;
                conn.Open();
                 command.CommandTimeout = 600;
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion insert



        #region GetData
        internal static DataTable GetData(string procedure, string entry1, string entryVal1, string entry2, string entryVal2,
           string name1, string nameVal1, string name2, string nameVal2)
        {
            DataTable table = new DataTable();
            SqlConnection objConnection = new SqlConnection();
            try
            {
                objConnection.ConnectionString = getConnectionString();
                objConnection.Open();
                SqlCommand objCommand = new SqlCommand(procedure, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure;
                // entry1, entry2, name1 and name2 only label positions. Each ...Val argument is a
                // parameter name and the argument before it is its value, added in that order.
                objCommand.Parameters.Add(new SqlParameter(entryVal1, entry1));
                objCommand.Parameters.Add(new SqlParameter(entryVal2, entry2));
                objCommand.Parameters.Add(new SqlParameter(nameVal1, name1));
                objCommand.Parameters.Add(new SqlParameter(nameVal2, name2));
                // Setting the timeout after creating the adapter still applies, because the
                // adapter runs this same command object when Fill is called.
                SqlDataAdapter da = new SqlDataAdapter(objCommand);
                objCommand.CommandTimeout = 600;
                da.Fill(table);
                objConnection.Close();
                return table;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                objConnection.Close();
            }
            return table;
        }
        #endregion GetData

        #region GetData
        /// <summary>
        /// The overloads differ only in whether the Location filter is passed, so the called
        /// procedure must accept the shape used.
        /// </summary>
        internal static DataTable GetData(string procedure, string FirstName, string FirstNameVal, string LastName, 
            string LastNameVal, string Diagnosis, string DiagnosisVal, string DiagnosisTwo, string DiagnosisTwoVal,
            string Doctor, string DoctorVal, string Location,string LocationVal)
        {
            DataTable table = new DataTable();
            SqlConnection objConnection = new SqlConnection();
            try
            {
                objConnection.ConnectionString = getConnectionString();
                objConnection.Open();
                SqlCommand objCommand = new SqlCommand(procedure, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure;
                objCommand.Parameters.Add(new SqlParameter(FirstNameVal, FirstName));
                objCommand.Parameters.Add(new SqlParameter(LastNameVal, LastName));
                objCommand.Parameters.Add(new SqlParameter(DiagnosisVal, Diagnosis));
                objCommand.Parameters.Add(new SqlParameter(DiagnosisTwoVal, DiagnosisTwo));
                objCommand.Parameters.Add(new SqlParameter(DoctorVal, Doctor));
                // Location is the sixth filter. Calling with one pair fewer selects the overload
                // below, which sends no Location parameter at all.
                objCommand.Parameters.Add(new SqlParameter(LocationVal, Location));
               
                SqlDataAdapter da = new SqlDataAdapter(objCommand);
                objCommand.CommandTimeout = 600;
                da.Fill(table);
                objConnection.Close();
                return table;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                objConnection.Close();
            }
            return table;
        }

        /// <summary>
        /// Same as the overload above minus the Location pair; the five filters are added in the
        /// same order.
        /// </summary>
        internal static DataTable GetData(string procedure, string FirstName, string FirstNameVal, string LastName,
            string LastNameVal, string Diagnosis, string DiagnosisVal, string DiagnosisTwo, string DiagnosisTwoVal,
            string Doctor, string DoctorVal)
        {
            DataTable table = new DataTable();
            SqlConnection objConnection = new SqlConnection();
            try
            {
                objConnection.ConnectionString = getConnectionString();
                objConnection.Open();
                SqlCommand objCommand = new SqlCommand(procedure, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure;
                objCommand.Parameters.Add(new SqlParameter(FirstNameVal, FirstName));
                objCommand.Parameters.Add(new SqlParameter(LastNameVal, LastName));
                objCommand.Parameters.Add(new SqlParameter(DiagnosisVal, Diagnosis));
                objCommand.Parameters.Add(new SqlParameter(DiagnosisTwoVal, DiagnosisTwo));
                objCommand.Parameters.Add(new SqlParameter(DoctorVal, Doctor));

                SqlDataAdapter da = new SqlDataAdapter(objCommand);
                objCommand.CommandTimeout = 600;
                da.Fill(table);
                objConnection.Close();
                return table;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                objConnection.Close();
            }
            return table;
        }
        #endregion GetData
        #region insert
        /// <summary>
        /// Returns the ExecuteNonQuery count on success, -1 for the listed server errors, and 0 for
        /// any other SqlException. Other exception types are not caught.
        /// </summary>
        internal static int BackupRestore(string procedure, string Module, string ModuleVal, string DataPath, 
            string DataPathVal, string LogFileName, string LogFileNameVal)
        {
            // The connection is declared outside the try so the catch and the finally can both
            // close it.
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {
                conn.Open();
                // The connection must already be open here, because Database reflects the catalog
                // actually attached.
                string Db = conn.Database;
                SqlCommand command = new SqlCommand(procedure, conn);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(ModuleVal, SqlDbType.VarChar).Value = Module;
                // The name of the current database is read from the open connection and passed
                // under the fixed name "DBPath", not a caller-supplied name. Under the release
                // connection string, the database is named after the attached file.
                command.Parameters.Add("DBPath", SqlDbType.VarChar).Value = Db;
                // DataPath and LogFileName are passed as given; nothing here checks that the paths
                // exist.
                command.Parameters.Add(DataPathVal, SqlDbType.VarChar).Value = DataPath;
                command.Parameters.Add(LogFileNameVal, SqlDbType.VarChar).Value = LogFileName;
                command.CommandTimeout = 600;
                // On success the method returns ExecuteNonQuery's count unchanged.
                int result = command.ExecuteNonQuery();
                conn.Close();
                return result;
            }
            catch (SqlException sqlexc)
            {
                // Number is the server's error code, read first so the decision below can depend
                // on it.
                int result = sqlexc.Number;
                // These three server error numbers return -1 without a message, so the caller can
                // tell them apart from success and from other failures. Every other SqlException
                // is shown and ends with 0.
                if (result == 3906 || result == 3201 || result == 207)
                {
                    // Closed before the early return; the finally then closes it once more, which
                    // does nothing on a closed connection.
                    conn.Close();
                    return -1;
                }
                else
                {
                    // Any other server error is shown, and control then falls through the finally
                    // to return 0.
                    MessageBox.Show(sqlexc.Message);
                }

            }
            finally
            {
                conn.Close();
            }
            // Reached only after a shown SqlException. Exceptions of other types are not caught,
            // so they leave the method after the finally instead of reaching this return.
            return 0;
        }
        #endregion insert
        /// <summary>
        /// Unlike the insert overload, an empty stop date is not mapped to NULL here, so both dates
        /// must convert to DateTime.
        /// </summary>
        internal static void InsertTwoDates(string Procedure, string PatientMedicationId, 
            string PatientMedicationIdVal, string Frequency, string FrequencyVal, string DateStatus,
            string DateStatusVal, string MedicationDate, string MedicationDateVal,
            string MedicationStopDate, string MedicationStopDateVal)
        {
            SqlConnection conn=new SqlConnection();
            conn.ConnectionString = getConnectionString();
            try
            {
                SqlCommand command=new SqlCommand(Procedure,conn);
                command.CommandType = CommandType.StoredProcedure;
                // The five parameters are bound in the order medication id, frequency, date
                // status, start date, stop date.
                command.Parameters.Add(PatientMedicationIdVal,SqlDbType.VarChar).Value=PatientMedicationId;
                command.Parameters.Add(FrequencyVal,SqlDbType.VarChar).Value=Frequency;
                command.Parameters.Add(DateStatusVal,SqlDbType.VarChar).Value=DateStatus;
                command.Parameters.Add(MedicationDateVal,SqlDbType.DateTime).Value=MedicationDate;
                // Convertible dates are required for both MedicationDate and MedicationStopDate.
                command.Parameters.Add(MedicationStopDateVal,SqlDbType.DateTime).Value=MedicationStopDate;
                // The timeout is set before Open here. This works the same as setting it after,
                // because it takes effect when ExecuteNonQuery runs.
                command.CommandTimeout = 600;
                conn.Open();
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }


        #region GetData
        /// <summary>
        /// Seven named parameters are passed in the order given. Names and values alternate, with
        /// the value first.
        /// </summary>
        internal static DataTable GetData(string procedure, string entry1, string entryVal1, string entry2, string entryVal2,
           string name1, string nameVal1, string name2, string nameVal2, string name3, string nameVal3,
           string name4, string nameVal4, string name5, string nameVal5)
        {
            DataTable table = new DataTable();
            SqlConnection objConnection = new SqlConnection();
            try
            {
                objConnection.ConnectionString = getConnectionString();
                objConnection.Open();
                SqlCommand objCommand = new SqlCommand(procedure, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure;
                // The seven parameters are added in argument order, each typed from its string
                // value.
                objCommand.Parameters.Add(new SqlParameter(entryVal1, entry1));
                objCommand.Parameters.Add(new SqlParameter(entryVal2, entry2));
                objCommand.Parameters.Add(new SqlParameter(nameVal1, name1));
                objCommand.Parameters.Add(new SqlParameter(nameVal2, name2));
                objCommand.Parameters.Add(new SqlParameter(nameVal3, name3));
                objCommand.Parameters.Add(new SqlParameter(nameVal4, name4));
                objCommand.Parameters.Add(new SqlParameter(nameVal5, name5));
                SqlDataAdapter da = new SqlDataAdapter(objCommand);
                 objCommand.CommandTimeout = 600;
                da.Fill(table);
                objConnection.Close();
                return table;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                objConnection.Close();
            }
            return table;
        }
        #endregion GetData
    }
}
