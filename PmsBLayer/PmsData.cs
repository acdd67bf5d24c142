/*
 * A static data layer for a patient management application. Nearly every public method sends its
 * arguments to a PmsConnection helper together with a stored-procedure name taken from the private
 * string fields. The values go as alternating value and parameter-name pairs. Reads come back as a
 * DataTable; writes return nothing, an int or a new id string, depending on the helper used. A
 * smaller set of Windows Forms helpers clears input controls, deletes checked grid rows after a
 * Yes/No prompt, auto-completes combo boxes by prefix, checks email format and computes age.
 * RecentFiles keeps a short MRN history in the current user's registry and uses the static queue
 * only within a single call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using PmsControls;
using System.Collections;
using System.ComponentModel;
using System.Text.RegularExpressions;

using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.OleDb;
using System.IO;

namespace PmsBLayer
{
    /// <summary>
    /// This Class is Business layer of Pms System
    /// </summary>
    public static class PmsData
    {
        //STORE ITEMS CONTAIN STORE PROCUEDURE NAME

        #region "SP ITEMS"

        private static string UPDATE_PATIENT_INTERVENTIONAL = "UpdatePatientInterventional";
        /// <summary>
        /// Each name in this block is only ever passed as the first argument of a PmsConnection
        /// call, and these private fields are never reassigned in this class.
        /// </summary>
        private static string UPDATE_PATIENT_SIGN = "UpdatePatientSign";

        private static string GET_DOCTORS = "GetAllDoctor";
        private static string CHECK_PASSWORD = "CheckPassword";
        private static string GET_SPECIALIZATION = "GetSpecialization";
        private static string GET_SPECIALIZATION_BY_ID = "GetSpecializationById";
        private static string GET_DOCTOR_BY_ID = "GetDoctorById";
        private static string INSERT_DOCTOR = "InsertDoctor";
        private static string UPDATE_DOCTOR_ID = "UpdateDoctor";
        private static string GET_ALL_DOCTORS_NAME = "GetAllDoctorsName";
        private static string FIND_SESSION = "FindSession";
        private static string BACKUP_AND_RESTORE = "BackupAndRestore";
        /// <summary>
        /// Backs the four-argument IsNew, which adds a date to the same kind of existence check
        /// that IS_ALREADY_AVAIL performs.
        /// </summary>
        private static string IS_ALREADY_AVAILABLE_WITHDATE = "IsAlreadyAvailableWithDate";
        private static string INSERT_PATIENT_INTERVENTIONAL = "InsertPatientInterventional";

        
        #region "Patient ITEMS"

        private static string GET_ALL_COUNTRY = "GetAllCountry";
        private static string INSERT_PATIENT_PROFILE = "InsertPatientProfile";
        private static string GET_ALL_PATIENT = "GetAllPatient";
        /// <summary>
        /// GenerateMRN calls this procedure with no parameters.
        /// </summary>
        private static string GENERATE_MRN = "GenMRN";
        private static string GET_PATIENT_BY_ID = "GetPatientById";
        private static string UPDATE_PATIENT_PROFILE = "UpdatePatientProfile";
        private static string INSERT_SESSION = "InsertSession";
        private static string INSERT_SYMPTOM_CATEGORY = "InsertSymptomCategory";
        private static string GET_SESSION_BY_MRN = "GetSessionByMrn";
        private static string UPDATE_SESSION = "UpdateSession";
        /// <summary>
        /// Backs the three-argument IsNew, where any returned row means the item already exists.
        /// </summary>
        private static string IS_ALREADY_AVAIL = "IsAlreadyAvailable";
        private static string GET_ALL_LOCATION = "GetAllLocation";
        private static string GET_ITEM = "GetItem";
        private static string UPDATE_PASSWORD = "UpdatePassword";
        private static string INSERT_SYMPTOM = "InsertSymptom";
        /// <summary>
        /// Backs LoadByItem, whose rows RemoveModuleEntry reads to decide whether a master item may
        /// be deleted.
        /// </summary>
        private static string LOAD_ITEM_BY_ID = "LoadItemByID";        
        private static string INSERT_PATIENT_SYMPTOM = "InsertPatientSymptom";
        /// <summary>
        /// Used through DeleteEntryById, which both RemoveData and RemoveModuleEntry call for their
        /// deletes.
        /// </summary>
        private static string DELETE_ENTRY_BY_ID = "DeleteEntryById";
        private static string FIND_PATIENT = "FindPatient";

        #endregion "Patient ITEMS"

        #region " Microbiology ITEMS"

        private static string INSERT_PATIENT_MICROBIOLOGY = "InsertPatientMicrobiology";
        private static string UPDATE_PATIENT_MICROBIOLOGY = "UpdatePatientMicrobiology";

        #endregion " Microbiology ITEMS"

        #region "Surgtype ITEMS"

        /// <summary>
        /// Shared by InsertItem and InsertItems; the two differ only in whether the module arrives
        /// as a Module value or as text.
        /// </summary>
        private static string INSERT_ITEMS = "InsertItems";
        private static string INSERT_PATIENT_SURGERY = "InsertPatientSurgery";
        private static string INSERT_PATIENT_ENDOSCOPY = "InsertPatientEndoscopy";
        private static string UPDATE_PATIENT_SURGERY = "UpdatePatientSurgery";
        /// <summary>
        /// Only UpdatePatientMedication uses this name, and it is the only call that goes through
        /// InsertTwoDates.
        /// </summary>
        private static string UPDATE_PATIENT_MEDI = "updatepatientmedication";
        private static string UPDATE_ENDOSCOPY = "UpdatePatientEndoscopy";

        #endregion "Surgtype ITEMS"

        #region "Entry ITEMS"

        private static string INSERT_PATIENT_PATHOLOGY = "InsertPatientPathology";
        private static string UPDATE_PATIENT_PATHOLOGY = "UpdatePatientPathology";
        /// <summary>
        /// Both InsertEntry and UpdateEntry run this same procedure.
        /// </summary>
        private static string INSERT_ENTRY = "InsertEntry";

        #endregion "Entry ITEMS"

        #region "Radio ITEMS"

        private static string INSERT_PATIENT_RADIOLOGY = "InsertPatientRadiology";
        private static string UPDATE_RADIOLOGY = "UpdateRadiology";

        #endregion "Radio ITEMS"

        #region "Test & Sign ITEMS"

        /// <summary>
        /// The next three names back InsertDataTypeValue, InsertSignAndTest and
        /// InsertPatientTestInfo, and the two that follow back the parameter-value updates.
        /// </summary>
        private static string INSERT_DATATYPE_VALUE = "InsertDataTypeValue";
        private static string INSERT_SIGN_AND_TEST = "InsertSignAndTest";
        private static string INSERT_PATIENT_TEST = "InsertPatientTest";
        private static string UPDATE_TEST_PARAMETER = "UpdateTestParameter";
        private static string UPDATE_SIGN_PARAMETER = "UpdateSignParameter";
        private static string INSERT_PATIENT_SIGN = "InsertPatientSign";
        private static string INSERT_PATIENT_MEDICATION = "InsertPatientMedication";
        private static string LOAD_ITEM = "LoadItem";
        private static string FIND_DOCTOR = "FindDoctor";
        private static string GET_APACHESCORE = "GetApacheScore";
        private static string GET_PARAMVALUES = "GetParamValues";
        /// <summary>
        /// Each Filter procedure receives a search term, optional extra text filters and a from/to
        /// date range, all as strings.
        /// </summary>
        private static string FILTER_MEDICATION = "FilterMedication";
        private static string FILTER_RADIOLOGY = "FilterRadiology";
        private static string FILTER_PATHOLOGY = "FilterPathology";
        private static string FILTER_MICROBIOLOGY = "FilterMicrobiology";
        private static string FILTER_SYMPTOM = "FilterSymptom";
        private static string FILTER_ENDOSCOPY = "FilterEndoscopy";
        private static string FILTER_SURGERY = "FilterSurgery";
        private static string FILTER_INTERVENTION = "FilterIntervention";
        #endregion "Test & Sign ITEMS"

        #endregion "SP ITEMS"

        #region "Module Declarations"

        /// <summary>
        /// Working buffer for RecentFiles. It is created fresh at the start of each call and
        /// emptied at the end, so it holds no MRNs between calls.
        /// </summary>
        private static Queue que;
        /// <summary>
        /// Prefix of the registry value names. Changing it makes RecentFiles read a different set
        /// of values, so the history would start from empty slots.
        /// </summary>
        private static string pathName = "AmbiTest";

        #endregion "Module Declarations"

        #region "RecentFiles"

        /// <summary>
        /// Keeps the five most recent MRNs under HKCU\software\Test1 as values named with
        /// the path prefix plus 1 to 5. Slot 1 is the oldest and slot 5 the newest. An MRN
        /// that is already in the list leaves the registry untouched, so it does not move to the
        /// newest slot.
        /// </summary>
        public static void RecentFiles(string mrn)
        {
            // Recreated on every call so that nothing from an earlier call carries over, even if
            // that call threw before reaching the Clear at the end.
            que = new Queue();
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser;
            // The true argument opens HKCU\software for writing. CreateSubKey then opens Test1, or
            // creates it on first use, so the later SetValue calls have a writable key.
            Microsoft.Win32.RegistryKey softwareKey = regKey.OpenSubKey("software", true);
            Microsoft.Win32.RegistryKey recentKey = softwareKey.CreateSubKey("Test1");
            for (int i = 1; i <= 5; i++)
            {
                // Reads slots 1 to 5 in order. A slot that was never written gives null, so the
                // queue always holds exactly five items, some of which may be null.
                que.Enqueue(recentKey.GetValue(pathName + i));
            }
            // Contains compares with Equals, so a stored string equal to mrn counts as present.
            // Null slots are in the queue as well, so a null mrn would also count as present.
            if (!que.Contains(mrn))
            {
                // Drops slot 1, the oldest entry, and appends the new MRN as slot 5. For example,
                // ids A,B,C,D,E plus F become B,C,D,E,F.
                que.Dequeue();
                que.Enqueue(mrn);
                // The queue still holds five items, so array indexes 0 to 4 map to slots 1 to 5.
                object[] array = que.ToArray();
                for (int j = 5; j >= 1; j--)
                {
                    if (j >= 1)
                    {
                        // Only non-null entries are written, and SetValue stores each one as a
                        // registry string value.
                        if (array[j - 1] != null)
                        {
                            recentKey.SetValue(pathName + j, array[j - 1].ToString());
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Closes the keys from innermost to outermost once every write is done.
            recentKey.Close();
            softwareKey.Close();
            regKey.Close();
            // Emptied so that the static field holds no MRN after the call returns.
            que.Clear();
        }

        #endregion "RecentFiles"

        #region "Valid Id"

        /// <summary>
        /// A null or empty mrn returns false without querying the database. Any other value costs
        /// one GetPatientById lookup and is valid only when at least one row comes back.
        /// </summary>
        public static bool IsValidMRN(string mrn)
        {
            bool valid = false;
            if (!string.IsNullOrEmpty(mrn))
            {
                DataTable dt = GetPatientById(mrn);
                if (dt.Rows.Count > 0)
                {
                    valid = true;
                }
                else
                {
                    valid = false;
                }
            }
            return valid;
        }
        #endregion

        #region "Find DataTable by Search Auto"

        public static DataTable FindPatientSession(string FirstName, string LastName, string Diagnosis, string DiagnosisTwo, string Doctor, string Location)
        {
            return PmsConnection.GetData(FIND_SESSION, FirstName, "@FirstName", LastName, "@LastName",
            Diagnosis, "@Diagnosis", DiagnosisTwo, "@DiagnosisTwo", Doctor, "@Doctor", Location, "@Location");
        }

        /// <summary>
        /// find Medication
        /// </summary>
        public static DataTable FilterMedication(string medication, string doctor, string fromDate, string toDate)
        {
            // Four pairs in all: the medication, the doctor and the two ends of the date range,
            // each passed as text.
            return PmsConnection.GetData(FILTER_MEDICATION, medication, "@medication", doctor, "@doctor", fromDate, "@fromDate", toDate, "@toDate");
        }

        /// <summary>
        /// find radiology
        /// </summary>
        public static DataTable FilterRadiology(string radiology, string bodySite, string indication, string findings, string fromDate, string toDate)
        {
            // Six pairs: four text filters followed by the date range.
            return PmsConnection.GetData(FILTER_RADIOLOGY, radiology, "@radiology", bodySite, "@bodySite", indication, "@indication", findings, "@findings", fromDate, "@fromDate", toDate, "@toDate");
        }

        /// <summary>
        /// find Microbiology based on Search
        /// </summary>
        public static DataTable FilterMicrobiology(string microbiology, string bodySite, string result, string fromDate, string toDate)
        {
            // bodySite and result narrow the microbiology search alongside the date range, giving
            // five pairs.
            return PmsConnection.GetData(FILTER_MICROBIOLOGY, microbiology, "@microbiology", bodySite, "@bodySite", result, "@result", fromDate, "@fromDate", toDate, "@toDate");
        }

        /// <summary>
        /// find surgery based on search
        /// </summary>
        /// <param name="surgery"></param>
        /// <param name="doneby"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public static DataTable FilterSurgery(string surgery, string doneby, string complication, string operativeNotes, string fromDate, string toDate)
        {
            // complication and operativeNotes go as free-text filters next to the surgeon in
            // doneby, followed by the date range.
            return PmsConnection.GetData(FILTER_SURGERY, surgery, "@surgery", doneby, "@doneby", complication, "@complication", operativeNotes, "@operativeNotes", fromDate, "@fromDate", toDate, "@toDate");
        }

        /// <summary>
        /// find intervention Based on search
        /// </summary>
        /// <param name="inter"></param>
        /// <param name="doneby"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public static DataTable FilterIntervention(string inter, string doneby, string complication, string operativeNotes, string fromDate, string toDate)
        {
            // Same parameter set as FilterSurgery except that the first pair is @inter, and it is
            // sent to the intervention procedure.
            return PmsConnection.GetData(FILTER_INTERVENTION, inter, "@inter", doneby, "@doneby", complication, "@complication", operativeNotes, "@operativeNotes", fromDate, "@fromDate", toDate, "@toDate");
        }


        /// <summary>
        /// find Endoscopy
        /// </summary>
        public static DataTable FilterEndoscopy(string endoscopy, string doneby, string indication, string complication, string result, string fromDate, string toDate)
        {
            // Seven pairs, the most of any Filter method: type, doneby, indication, complication,
            // result and the date range.
            return PmsConnection.GetData(FILTER_ENDOSCOPY, endoscopy, "@endoscopy", doneby, "@doneby", indication, "@indication", complication, "@complication", result, "@result", fromDate, "@fromDate", toDate, "@toDate");
        }

        /// <summary>
        /// find symptom
        /// </summary>
        /// <param name="Symptom"></param>   
        public static DataTable FilterSymptom(string symptom, string fromDate, string toDate)
        {
            // Only the symptom and the date range are sent.
            return PmsConnection.GetData(FILTER_SYMPTOM, symptom, "@symptom", fromDate, "@fromDate", toDate, "@toDate");
        }

        /// <summary>
        /// find Pathology Based on 
        /// </summary>
        /// <param name="Pathology"></param>
        /// <param name="Findings"></param>
        public static DataTable FilterPathology(string pathology, string findings, string fromDate, string toDate)
        {
            // The pathology name and findings are sent with the date range, giving four pairs.
            return PmsConnection.GetData(FILTER_PATHOLOGY, pathology, "@pathology", findings, "@findings", fromDate, "@fromDate", toDate, "@toDate");
        }

        /// <summary>
        /// find patient profile
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public static DataTable FindPatientProfile(string Name)
        {
            // The single Name value is the whole search input; which name columns it matches is
            // decided by the procedure.
            return PmsConnection.GetData(FIND_PATIENT, Name, "@Name");
        }
        #endregion

        #region "Load Items Based on ID Data Table"

        /// <summary>
        /// Load items from Data table
        /// </summary>
        /// <param name="Module"></param>
        /// <param name="First">The first of the two ids the module key takes; Second is the other</param>
        /// <returns></returns>
        public static DataTable LoadItemTwo(string Module, string First, string Second)
        {
            // All three values go to LoadItem unchanged. How First and Second are used depends
            // entirely on the Module text.
            return PmsConnection.GetData(LOAD_ITEM, Module, "@Module", First, "@First", Second, "@Second");
        }


        /// <summary>
        /// Get Data Apache 
        /// </summary>
        /// <param name="Type">The APACHE II input whose point rows are returned</param>
        public static DataTable GetApache(Apache Type)
        {
            // @Type receives the text from Type.ToString(); for an enum value that text is the
            // member name.
            return PmsConnection.GetData(GET_APACHESCORE, Type.ToString(), "@Type");
        }

        /// <summary>
        /// Get param Values
        /// </summary>
        public static DataTable GetParam()
        {
            // Takes no parameters and returns the whole result of GetParamValues.
            return PmsConnection.GetData(GET_PARAMVALUES);
        }

        /// <summary>
        /// Get Child-Pugh score items
        /// </summary>
        public static DataTable GetChildPugh(ChildPugh Type)
        {
            // Runs the same GetApacheScore procedure as GetApache. The two are told apart only by
            // the @Type text, which here comes from the ChildPugh value.
            return PmsConnection.GetData(GET_APACHESCORE, Type.ToString(), "@Type");
        }

        #endregion "Load Items Based on ID Data Table"

        #region "Insert"

        /// <summary>
        /// Insert Data into Table based on module
        /// </summary>
        /// <param name="Module"></param>
        /// <param name="item"></param>
        public static void InsertItem(Module module, string item)
        {
            // The @Module text comes from module.ToString(); InsertItems below takes that text
            // directly.
            PmsConnection.Insert(INSERT_ITEMS, module.ToString(), "@Module", item, "@Item");
        }
        /// <summary>
        /// String form of InsertItem, for callers that already hold the module name as text.
        /// </summary>
        public static void InsertItems(string module, string item)
        {
            PmsConnection.Insert(INSERT_ITEMS, module, "@Module", item, "@Item");
        }

        /// <summary>
        /// Insert Data Type Value
        /// </summary>
        /// <param name="DataTypeId"></param>
        /// <param name="DataTypeValue"></param>
        public static void InsertDataTypeValue(string DataTypeId, string DataTypeValue)
        {
            // Both the data type id and the new value are sent as text.
            PmsConnection.Insert(INSERT_DATATYPE_VALUE, DataTypeId, "@DataTypeId", DataTypeValue, "@DataTypeValue");
        }

        /// <summary>
        /// Insert a test or sign parameter, or a patient's parameter value, as module names
        /// </summary>
        public static void InsertSignAndTest(string module, string First, string Second, string Third)
        {
            // Module selects what the procedure inserts; First, Second and Third are passed on in
            // that order.
            PmsConnection.Insert(INSERT_SIGN_AND_TEST, module, "@Module", First, "@First", Second, "@Second", Third, "Third");
        }

        /// <summary>
        /// Insert Surgery
        /// </summary>
        /// <param name="SessionId">Current Session Id</param>
        /// <param name="SurgeryId">Surgery Id</param>
        /// <param name="SurgeryDate">Date Of Surgery</param>
        /// <param name="DoneBy">Surgiroun</param>
        /// <param name="OperativeNotes">Operative Notes</param>
        /// <param name="Complecation">Complecation</param>
        public static void InsertSurgery(string SessionId, string SurgeryId, string SurgeryDate, string DoneBy, string OperativeNotes, string Complecation)
        {
            // Six pairs in signature order, sent through InsertItemWithDate, the helper most of
            // the dated patient records here use.
            PmsConnection.InsertItemWithDate(INSERT_PATIENT_SURGERY, SessionId, "@SessionId", SurgeryId, "@SurgeryId", SurgeryDate, "@SurgeryDate", DoneBy, "@DoneBy", OperativeNotes, "@OperativeNotes", Complecation, "@Complecation");
        }

        /// <summary>
        /// Insert Interventional
        /// </summary>
        /// <param name="SessionId">Current Session Id</param>
        /// <param name="InterventionalId">Interventional Id</param>
        /// <param name="InterventionalDate">Date Of Interventional</param>
        /// <param name="DoneBy">Surgiroun</param>
        /// <param name="OperativeNotes">Operative Notes</param>
        /// <param name="Complecation">Complecation</param>
        public static void InsertInterventional(string SessionId, string InterventionalId, string InterventionalDate, string DoneBy, string OperativeNotes, string Complecation)
        {
            // Mirrors InsertSurgery field for field, but with the interventional procedure and
            // ids.
            PmsConnection.InsertItemWithDate(INSERT_PATIENT_INTERVENTIONAL, SessionId, "@SessionId", InterventionalId, "@InterventionalId", InterventionalDate, "@InterventionalDate", DoneBy, "@DoneBy", OperativeNotes, "@OperativeNotes", Complecation, "@Complecation");
        }

        /// <summary>
        /// Update Radiology 
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="BodySite"></param>
        /// <param name="Indication"></param>
        /// <param name="Findings"></param>
        /// <param name="RadiologyDate"></param>
        public static void UpdateRadiology(string Id, string BodySite, string Indication, string Findings, string RadiologyDate)
        {
            // Id identifies the radiology record being changed. The call goes through
            // InsertItemWithDate, the same helper the dated inserts use.
            PmsConnection.InsertItemWithDate(UPDATE_RADIOLOGY, Id, "@Id", BodySite, "@BodySite", Indication, "@Indication", Findings, "@Findings", RadiologyDate, "@RadiologyDate");
        }

        /// <summary>
        /// Update Test Parameter Value
        /// </summary>
        public static void UpdateTestParameter(string DataTypeId, string TestParameters, string TestParameterId)
        {
            // Runs through Insert, whose int result is discarded here.
            PmsConnection.Insert(UPDATE_TEST_PARAMETER, DataTypeId, "@DataTypeId", TestParameters, "@TestParameters", TestParameterId, "@TestParameterId");
        }

        /// <summary>
        /// Update Sign Parameter Value
        /// </summary>
        public static void UpdateSignParameter(string DataTypeId, string SignParameters, string SignParameterId)
        {
            // Same shape as UpdateTestParameter, but for sign parameters.
            PmsConnection.Insert(UPDATE_SIGN_PARAMETER, DataTypeId, "@DataTypeId", SignParameters, "@SignParameters", SignParameterId, "@SignParameterId");
        }

        // Create and Update Entry
        public static void InsertEntry(string Entry, string SessionId, string NoteDate, string DoctorId, string Note)
        {
            // The date pair is sent last, after DoctorId and Note, even though NoteDate is the
            // third argument of the signature.
            PmsConnection.InsertItemWithDate(INSERT_ENTRY, Entry, "@Entry", SessionId, "@SessionId", DoctorId, "@DoctorId", Note, "@Note", NoteDate, "@NoteDate");
        }

        public static void UpdateEntry(string Entry, string Id, string Date, string DoctorId, string Note)
        {
            // Sends Id under @SessionId to the same procedure that InsertEntry uses; the argument
            // order otherwise matches InsertEntry.
            PmsConnection.InsertItemWithDate(INSERT_ENTRY, Entry, "@Entry", Id, "@SessionId", DoctorId, "@DoctorId", Note, "@Note", Date, "@NoteDate");
        }

        /// <summary>
        /// Insert Patient Pathology
        /// </summary>
        public static void InsertPatientPathology(string PathologyId, string SessionId, string Findings, string PathologyDate)
        {
            // Four pairs in signature order: pathology id, session, findings and date.
            PmsConnection.InsertItemWithDate(INSERT_PATIENT_PATHOLOGY, PathologyId, "@PathologyId", SessionId, "@SessionId", Findings, "@Findings", PathologyDate, "@PathologyDate");
        }

        /// <summary>
        /// Insert Patient Radiology
        /// </summary>
        /// <param name="SessionId"></param>
        /// <param name="RadiologyId"></param>
        /// <param name="BodySite"></param>
        /// <param name="Indication"></param>
        /// <param name="Findings"></param>
        /// <param name="RadiologyDate"></param>
        public static void InsertPatientRadiology(string SessionId, string RadiologyId, string BodySite, string Indication, string Findings, string RadiologyDate)
        {
            // The date pair is sent third, ahead of body site, indication and findings, which
            // differs from the signature order.
            PmsConnection.InsertItemWithDate(INSERT_PATIENT_RADIOLOGY, SessionId, "@SessionId", RadiologyId, "@RadiologyId", RadiologyDate, "@RadiologyDate", BodySite, "@BodySite", Indication, "@Indication", Findings, "@Findings");
        }

        /// <summary>
        /// update endoscopy info
        /// </summary>
        public static void UpdateEndoscopy(string EndoscopyDate, string DoneBy, string Indication, string Complication, string Result, string EndoscopyId)
        {
            // EndoscopyId is sent first even though it is the last argument of the signature.
            PmsConnection.InsertItemWithDate(UPDATE_ENDOSCOPY, EndoscopyId, "@EndoscopyId", DoneBy, "@DoneBy", EndoscopyDate, "@EndoscopyDate", Indication, "@Indication", Complication, "@Complication", Result, "@Result");
        }

        /// <summary>
        /// insert patient endoscopy
        /// </summary>
        /// <param name="Session"></param>
        /// <param name="EndoscopyDate"></param>
        public static void InsertPatientEndoscopy(string Session, string EndoscopyDate, string EndoscopyId, string DoneBy, string Indication, string Complication, string Result)
        {
            // Session is sent first and EndoscopyId second; the remaining values follow the
            // signature order.
            PmsConnection.InsertItemWithDate(INSERT_PATIENT_ENDOSCOPY, Session, "@Session", EndoscopyId, "@EndoscopyId", EndoscopyDate, "EndoscopyDate", DoneBy, "@DoneBy", Indication, "@Indication", Complication, "@Complication", Result, "@Result");
        }

        /// <summary>
        /// Insert Symptom Category
        /// </summary>
        /// <param name="Category"></param>
        public static void InsertSymptomCategory(string Category)
        {
            // The category text is the only value sent.
            PmsConnection.Insert(INSERT_SYMPTOM_CATEGORY, Category, "@Category");
        }

        /// <summary>
        /// Insert Patient Medication
        /// </summary>
        public static void InsertPatientMedication(string SessionId, string MedicationId, string Dose, string Frequency, string RouteOfAdministration, string MedicationDate, string MedicationStopDate, string DateStatus, string DoctorId)
        {
            // Nine pairs through Insert rather than the date helper. The start date, stop date and
            // DateStatus all go as the strings the caller supplied.
            PmsConnection.Insert(INSERT_PATIENT_MEDICATION, SessionId, "@SessionId", MedicationId, "@MedicationId", Dose, "@Dose", Frequency, "@Frequency", RouteOfAdministration, "@RouteOfAdministration", MedicationDate, "@MedicationDate", MedicationStopDate, "@MedicationStopDate", DateStatus, "@DateStatus", DoctorId, "@DoctorId");
        }

        /// <summary>
        /// Insert Patient Microbiology
        /// </summary>
        /// <param name="Session"></param>
        /// <param name="Microbiology"></param>
        /// <param name="Result"></param>
        /// <param name="MicrobiologyDate"></param>
        public static void InsertPatientMicrobiology(string Session, string Microbiology, string Result, string MicrobiologyDate, string BodySite)
        {
            // InsertMicroItemWithDate is called only by the two microbiology methods in this
            // class.
            PmsConnection.InsertMicroItemWithDate(INSERT_PATIENT_MICROBIOLOGY, Session, "@Session", Microbiology, "@Microbiology", Result, "@Result", MicrobiologyDate, "@MicrobiologyDate", BodySite, "@BodySite");
        }

        #endregion "Insert"

        #region "Update"

        public static void UpdatePatientMedication(string PatientMedicationId, string Frequency, string DateStatus, string MedicationDate, string MedicationStopDate)
        {
            // The medication record id goes first, followed by frequency, DateStatus and both
            // dates, through InsertTwoDates.
            PmsConnection.InsertTwoDates(UPDATE_PATIENT_MEDI, PatientMedicationId, "@PatientMedicationId", Frequency, "@Frequency", DateStatus, "@DateStatus", MedicationDate, "@MedicationDate", MedicationStopDate, "@MedicationStopDate");
        }

        public static void UpdatePatientMicrobiology(string Session, string PatientMicrobiologyId, string Result, string MicrobiologyDate, string BodySite)
        {
            // Shares InsertMicroItemWithDate with InsertPatientMicrobiology; here the record id is
            // sent under @Id in the second pair.
            PmsConnection.InsertMicroItemWithDate(UPDATE_PATIENT_MICROBIOLOGY, Session, "@Session", PatientMicrobiologyId, "@Id", Result, "@Result", MicrobiologyDate, "@MicrobiologyDate", BodySite, "@BodySite");
        }

        public static void UpdatePatientPathology(string PathologyDate, string Findings, string Id)
        {
            // Id is sent first even though it is the last argument of the signature.
            PmsConnection.InsertItemWithDate(UPDATE_PATIENT_PATHOLOGY, Id, "@Id", Findings, "@Findings", PathologyDate, "@PathologyDate");
        }

        public static void UpdatePatientSurgery(string PatientSurgeryId, string SurgeryDate, string DoneBy, string OperativeNotes, string Complecation)
        {
            // The first pair sends an empty string under @test, ahead of the surgery record id and
            // its fields.
            PmsConnection.InsertItemWithDate(UPDATE_PATIENT_SURGERY, string.Empty, "@test", PatientSurgeryId, "@PatientSurgeryId", SurgeryDate, "@SurgeryDate", DoneBy, "@DoneBy", OperativeNotes, "@OperativeNotes", Complecation, "@Complecation");
        }

        public static void UpdatePatientInterventional(string PatientInterventionalId, string InterventionalDate, string DoneBy, string OperativeNotes, string Complecation)
        {
            // Same layout as UpdatePatientSurgery, including the leading empty @test pair.
            PmsConnection.InsertItemWithDate(UPDATE_PATIENT_INTERVENTIONAL, string.Empty, "@test", PatientInterventionalId, "@PatientInterventionalId", InterventionalDate, "@InterventionalDate", DoneBy, "@DoneBy", OperativeNotes, "@OperativeNotes", Complecation, "@Complecation");
        }        

        /// <summary>
        /// Insert Symptom
        /// </summary>
        public static void InsertSymptom(string categoryId, string symptom)
        {
            // The category id and the symptom text are the two values sent.
            PmsConnection.Insert(INSERT_SYMPTOM, categoryId, "@categoryId", symptom, "@symptom");
        }


        /// <summary>
        /// insert patient sympton
        /// </summary>
        /// <param name="session"></param>
        /// <param name="sympId"></param>
        /// <param name="symptomDate"></param>
        public static void InsertPatientSymptom(string session, string sympId, string symptomDate)
        {
            // The three values go under @Session, @SymId and @Date, in that order.
            PmsConnection.InsertItemWithDate(INSERT_PATIENT_SYMPTOM, session, "@Session", sympId, "@SymId", symptomDate, "@Date");
        }


        #endregion "Update"

        #region "FIND"

        /// <summary>
        /// Find Doctors
        /// </summary>
        /// <param name="Entry">FirstName or LastName: which name of the doctor to search</param>
        /// <param name="Name">The start of that name</param>
        /// <param name="Specialization">This is Id of Specialization</param>
        public static DataTable FindDoctor(string Entry, string Name, string Specialization)
        {
            // All three values are passed unchanged, and the procedure applies them as filters.
            return PmsConnection.GetData(FIND_DOCTOR, Entry, "@Entry", Name, "@Name", Specialization, "@Specialization");
        }

        #endregion FIND "FIND"

        #region "Get"

        /// <summary>
        /// Get Patient Profile
        /// </summary>
        public static DataTable GetPatientById(string id)
        {
            // IsValidMRN also calls this method and treats any returned row as proof that the MRN
            // is known.
            return PmsConnection.GetData(GET_PATIENT_BY_ID, id, "@Id");
        }

        public static DataTable GetItems(string item)
        {
            // The item text is sent under @Module.
            return PmsConnection.GetData(GET_ITEM, item, "@Module");
        }

        /// <summary>
        /// Insert Patient Test Info and Return the new PatientTestId
        /// </summary>
        /// <param name="SessionId">Current SessionId</param>
        /// <param name="PatientTestDate">Date and Time at which Patient Tested</param>
        /// <param name="TestId">TestId</param>
        public static string InsertPatientTestInfo(string SessionId, string PatientTestDate, string TestId)
        {
            // Returns the id string from InsertAndReturnsId rather than a count, so the caller can
            // refer to the record it just created.
            return PmsConnection.InsertAndReturnsId(INSERT_PATIENT_TEST, SessionId, "@SessionId", PatientTestDate, "@PatientTestDate", TestId, "@TestId");
        }

        /// <summary>
        /// Insert Patient Sign Info and Return the new PatientSignId
        /// </summary>
        /// <param name="SessionId">Current SessionId</param>
        /// <param name="PatientSignDate">Date and Time at which Patient Signed</param>
        /// <param name="SignId">SignId</param>
        public static string InsertPatientSignInfo(string SessionId, string PatientSignDate, string SignId)
        {
            // Same pattern as InsertPatientTestInfo, but for signs.
            return PmsConnection.InsertAndReturnsId(INSERT_PATIENT_SIGN, SessionId, "@SessionId", PatientSignDate, "@PatientSignDate", SignId, "@SignId");
        }

        /// <summary>
        /// Backup And Restore
        /// </summary>
        /// <param name="Module">Backup or Restore</param>
        /// <param name="DataPath">Backup file path</param>
        /// <param name="LogFileName">Log File Name</param>
        public static int BackupAndRestore(string Module, string DataPath, string LogFileName)
        {
            // Module selects backup or restore, and the int comes straight back from
            // BackupRestore.
            return PmsConnection.BackupRestore(BACKUP_AND_RESTORE, Module, "@Module", DataPath, "@DataPath", LogFileName, "@LogFileName");
        }

        /// <summary>
        /// Generate MRN
        /// </summary>
        public static DataTable GenerateMRN()
        {
            // The generated value comes back inside a DataTable rather than as a plain string.
            return PmsConnection.GetData(GENERATE_MRN);
        }

        public static DataTable GetAllLocation()
        {
            return PmsConnection.GetData(GET_ALL_LOCATION);
        }

        /// <summary>
        /// Delete Entry By Id
        /// </summary>
        public static void DeleteEntryById(string entry, string IdOne, string IdTwo)
        {
            // RemoveData passes a session id as IdOne and a row id as IdTwo, while
            // RemoveModuleEntry passes an empty IdOne and the item id.
            PmsConnection.Delete(DELETE_ENTRY_BY_ID, entry, "@Module", IdOne, "@IdOne", IdTwo, "@IdTwo");
        }

        public static DataTable GetSpecializationById(string id)
        {
            return PmsConnection.GetData(GET_SPECIALIZATION_BY_ID, id, "@id");
        }

        public static DataTable GetSessionByMrn(string mrn)
        {
            // The MRN is the only value sent to the procedure.
            return PmsConnection.GetData(GET_SESSION_BY_MRN, mrn, "Id");
        }

        #endregion "Get"

        #region "Doctor Load and Other info's"

        public static DataTable GetDoctors()
        {
            return PmsConnection.GetData(GET_DOCTORS);
        }

        public static DataTable GetAllPatient()
        {
            return PmsConnection.GetData(GET_ALL_PATIENT);
        }

        public static DataTable GetAllCountries()
        {
            return PmsConnection.GetData(GET_ALL_COUNTRY);
        }

        public static DataTable GetAllDoctorsNames()
        {
            return PmsConnection.GetData(GET_ALL_DOCTORS_NAME);
        }

        public static DataTable GetSpecializations()
        {
            return PmsConnection.GetData(GET_SPECIALIZATION);
        }

        public static DataTable GetDoctorById(string id)
        {
            return PmsConnection.GetData(GET_DOCTOR_BY_ID, id, "@id");
        }

        public static DataTable CheckPassword(string id, string userName)
        {
            // Only the id and the user name are sent; any decision based on the returned rows is
            // left to the caller.
            return PmsConnection.GetData(CHECK_PASSWORD, id, "@id", userName, "@userName");
        }

        #endregion "Doctor Load and Other info's"

        #region "Check Data and Password Updation"

        /// <summary>
        /// The rows of one module key for one id; for a master item, any row means it is still in use.
        /// </summary>
        public static DataTable LoadByItem(string module, string firstId)
        {
            // RemoveModuleEntry calls this before deleting, and a non-empty table blocks the
            // delete.
            return PmsConnection.GetData(LOAD_ITEM_BY_ID, module, "@Module", firstId, "@FirstId");
        }

        /// <summary>
        /// True when no such item is there yet
        /// </summary>
        public static bool IsNew(string item, string name, string nameTwo)
        {
            // Any returned row, whatever it contains, makes the result false, so an empty table is
            // the only way to get true.
            DataTable dt = PmsConnection.GetData(IS_ALREADY_AVAIL, item, "@Item", name, "@name", nameTwo, "@nameTwo");
            if (dt.Rows.Count > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// True when no such item is there yet on that date
        /// </summary>
        public static bool IsNew(string item, string name, string nameTwo, string dateSymptom)
        {
            // Same rule as the three-argument IsNew with @dateSymptom added, so a match must agree
            // on the date as well.
            DataTable dt = PmsConnection.GetData(IS_ALREADY_AVAILABLE_WITHDATE, item, "@item", name, "@name", nameTwo, "@nameTwo", dateSymptom, "@dateSymptom");
            if (dt.Rows.Count > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Update Password
        /// </summary>
        public static void UpdatePassword(string id, string password)
        {
            // The password is handed to Insert exactly as it is given.
            PmsConnection.Insert(UPDATE_PASSWORD, id, "@Id", password, "@Password");
        }

        #endregion "Check Data and Password Updation"

        #region "Insert or Update (Doctor and Patient)"

        /// <summary>
        /// Insert Doctor
        /// </summary>
        public static void InsertDoctor(string firstName, string lastName, string institution, string specializationId, string mobile, string telephone, string email, string userName, string password, string status)
        {
            // Ten pairs in signature order, from @FirstName to @Status.
            PmsConnection.Insert(INSERT_DOCTOR, firstName, "@FirstName", lastName, "@LastName", institution, "@Institution", specializationId, "@SpecializationId", mobile, "@Mobile", telephone, "@Telephone", email, "@Email", userName, "@UserName", password, "@Password", status, "@Status");
        }

        /// <summary>
        /// Update Doctor
        /// </summary>
        public static void UpdateDoctorById(string firstName, string lastName, string institution, string specializationId, string mobile, string telephone, string email, string userName, string password, string status, string id)
        {
            // The same ten pairs as InsertDoctor, plus @Id sent last to select the doctor being
            // changed.
            PmsConnection.Insert(UPDATE_DOCTOR_ID, firstName, "@FirstName", lastName, "@LastName", institution, "@Institution", specializationId, "@SpecializationId", mobile, "@Mobile", telephone, "@Telephone", email, "@Email", userName, "@UserName", password, "@Password", status, "@Status", id, "@Id");
        }

        /// <summary>
        /// Update Patient Sign
        /// </summary>
        public static void UpdatePatientSign(string Type, string PatientSignId, string Value, string PatientSignDate, string ParameterId)
        {
            // ParameterId is sent third, before Value and the date, which differs from the
            // signature order.
            PmsConnection.InsertItemWithDate(UPDATE_PATIENT_SIGN, Type, "@Type", PatientSignId, "@PatientSignId", ParameterId, "ParameterId", Value, "@Value", PatientSignDate, "@PatientSignDate");
        }

        /// <summary>
        /// Insert Patient Profile
        /// </summary>
        public static int InsertPatientProfile(string mrn, string FirstName, string LastName, string DOB, string NationalId, string OccupationId, string MartialStatus, string Children, string Mobile, string Telephone, string Email, string Country, string Address, string Gender, string BloodGroup, string Height, string Weight, string Ename, string Erelationship, string Emobile, string Etelephone, string Observation, string Eemail, string Location, string DoctorId, string Ward, string Status, string City, string DateOfAdd)
        {
            // Sends twenty-nine values in signature order through InsertPatient and returns that
            // helper's int to the caller.
            return PmsConnection.InsertPatient(INSERT_PATIENT_PROFILE, mrn, "@mrn", FirstName, "@FirstName", LastName, "@LastName", DOB, "@DOB", NationalId, "@NationalId", OccupationId, "@OccupationId", MartialStatus, "@MartialStatus", Children, "@Children", Mobile, "@Mobile", Telephone, "@Telephone", Email, "@Email", Country, "@Country", Address, "@Address", Gender, "@Gender", BloodGroup, "@BloodGroup", Height, "@Height", Weight, "@Weight", Ename, "@Ename", Erelationship, "@Erelationship", Emobile, "@Emobile", Etelephone, "@Etelephone", Observation, "@Observation", Eemail, "@Eemail", Location, "@Location", DoctorId, "@DoctorId", Ward, "@Ward", Status, "@Status", City, "@City", DateOfAdd, "@DateOfAdd");
        }

        /// <summary>
        /// Update Patient Profile
        ///<param name="mrn">id</param> 
        /// </summary>
        public static int UpdatePatientProfile(string mrn, string FirstName, string LastName, string DOB, string NationalId, string OccupationId, string MartialStatus, string Children, string Mobile, string Telephone, string Email, string Country, string Address, string Gender, string BloodGroup, string Height, string Weight, string Ename, string Erelationship, string Emobile, string Etelephone, string Observation, string Eemail, string Location, string DoctorId, string Ward, string Status, string City, string DateOfAdd)
        {
            // Identical values and parameter names to InsertPatientProfile; only the procedure
            // differs, with mrn selecting the patient.
            return PmsConnection.InsertPatient(UPDATE_PATIENT_PROFILE, mrn, "@mrn", FirstName, "@FirstName", LastName, "@LastName", DOB, "@DOB", NationalId, "@NationalId", OccupationId, "@OccupationId", MartialStatus, "@MartialStatus", Children, "@Children", Mobile, "@Mobile", Telephone, "@Telephone", Email, "@Email", Country, "@Country", Address, "@Address", Gender, "@Gender", BloodGroup, "@BloodGroup", Height, "@Height", Weight, "@Weight", Ename, "@Ename", Erelationship, "@Erelationship", Emobile, "@Emobile", Etelephone, "@Etelephone", Observation, "@Observation", Eemail, "@Eemail", Location, "@Location", DoctorId, "@DoctorId", Ward, "@Ward", Status, "@Status", City, "@City", DateOfAdd, "@DateOfAdd");
        }

        #endregion "Insert or Update (Doctor and Patient)"

        #region "Insert and update session"

        /// <summary>
        /// Insert Session
        /// </summary>
        public static int InsertSession(string mrn, string SessionDate, string DateOfDiagnosis, string DiagnosisIdOne, string DiagnosisIdTwo)
        {
            // Returns Insert's int result, whereas most wrappers in this class discard it.
            return PmsConnection.Insert(INSERT_SESSION, mrn, "@mrn", SessionDate, "@SessionDate", DateOfDiagnosis, "@DateOfDiagnosis", DiagnosisIdOne, "@DiagnosisIdOne", DiagnosisIdTwo, "@DiagnosisIdTwo");
        }

        /// <summary>
        /// Update Session
        /// </summary>
        public static int UpdateSession(string id, string mrn, string SessionDate, string DateOfDiagnosis, string DiagnosisIdOne, string DiagnosisIdTwo)
        {
            // Same fields as InsertSession, with the session id placed first under @Id.
            return PmsConnection.Insert(UPDATE_SESSION, id, "@Id", mrn, "@mrn", SessionDate, "@SessionDate", DateOfDiagnosis, "@DateOfDiagnosis", DiagnosisIdOne, "@DiagnosisIdOne", DiagnosisIdTwo, "@DiagnosisIdTwo");
        }

        /// <summary>
        /// Because the class is static, this one list is shared by every caller in the process. It
        /// starts out empty.
        /// </summary>
        private static List<string> note = new List<string>();

        public static List<string> Note
        {
            get { return note; }
            // The setter swaps in a new list, so code still holding the old reference no longer
            // sees later changes.
            set { note = value; }
        }

        #endregion "Insert and update session"

        public static int CalculateAge(DateTime BirthDate)//Dynamic calculate age from DOB
        {
            int years;
            // Takes the year difference, then subtracts one if this year's birthday has not
            // arrived yet. For a birthday on day 20 of month 5 checked thirty years later, day 19
            // of month 5 gives 29 and day 20 gives 30. A birthday of 29 February is counted from 1
            // March in non-leap years, because 28 is less than 29.
            years = DateTime.Today.Year - BirthDate.Year;
            if (DateTime.Today.Month < BirthDate.Month || (DateTime.Today.Month == BirthDate.Month && DateTime.Today.Day < BirthDate.Day))
                years--;
            return years;
        }

        #region "Common functions"

        public static void ClearTextBoxes(Control control)//clear the data in every Page
        {
            // Walks only the direct children of control and relies on the recursion below to reach
            // deeper levels.
            foreach (Control ctrl in control.Controls)
            {
                  // Each type test is a separate if, so a control that matches more than one type
                  // is reset by each matching branch.
                  if (ctrl is TextBox)
                    ((TextBox)ctrl).Clear();
                // The numeric box is emptied through its NumericText property rather than through
                // Clear.
                if (ctrl is PmsControls.PMSNumericTextBox)
                {
                    PmsControls.PMSNumericTextBox numericTextBox = ctrl as PmsControls.PMSNumericTextBox;
                    numericTextBox.NumericText = string.Empty;
                }

                if (ctrl is ComboBox)
                    ((ComboBox)ctrl).SelectedValue = 0;

                if (ctrl is DateTimePicker)
                    ((DateTimePicker)ctrl).Text = DateTime.Today.ToString();

                // Recurses into containers such as panels and group boxes, so nested input
                // controls are cleared as well.
                if (ctrl.HasChildren)
                    ClearTextBoxes(ctrl);
            }
        }

        /// <summary>
        /// Collects the column 1 ids of rows whose clmnRemove box is ticked, asks once for
        /// confirmation, then deletes each id under the given module and session.
        /// </summary>
        public static void RemoveData(DataGridView datagrid, string module, string sessionId) {
            List<string> listIds = new List<string>();
            if (datagrid.Rows != null && datagrid.Rows.Count > 0) {
                foreach (DataGridViewRow dgvr in datagrid.Rows) {
                    // The cast assumes a check box column named clmnRemove; the cell value is cast
                    // to bool only after the null test.
                    DataGridViewCheckBoxCell dgvcb = (DataGridViewCheckBoxCell)dgvr.Cells["clmnRemove"];
                    if ((dgvcb.Value != null) && (bool)dgvcb.Value) {
                        // Rows with no value in column 1 or column 3 are skipped even if they are
                        // ticked.
                        if ((dgvr.Cells[1].Value != null) && (dgvr.Cells[3].Value != null)) {
                            listIds.Add(dgvr.Cells[1].Value.ToString());
                        }
                    }
                }
            }
            // The prompt appears only when at least one id was collected; answering No deletes
            // nothing.
            if (((listIds != null) && (listIds.Count > 0)) && (MessageBox.Show("Do you need to delete ?", PMSMessage.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)) {
                foreach (string id in listIds) {
                    // A null sessionId skips every delete, and empty ids are skipped individually.
                    if ((id != null) && (id != string.Empty) && (sessionId != null)) {
                        DeleteEntryById(module, sessionId, id);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the ticked master items of one module and refuses any that LoadByItem still
        /// finds in use.
        /// </summary>
        public static void RemoveModuleEntry(DataGridView datagrid, string module)
        {
            if (datagrid.Rows != null && datagrid.Rows.Count > 0)
            {
                Dictionary<string, string> dicToDelete = new Dictionary<string, string>();
                foreach (DataGridViewRow dgvr in datagrid.Rows)
                {
                    // In this grid the check box column is named Column1.
                    DataGridViewCheckBoxCell dgvcb = (DataGridViewCheckBoxCell)dgvr.Cells["Column1"];
                    if (dgvcb.Value != null && (bool)dgvcb.Value)
                    {
                        if (dgvr.Cells[1].Value != null)
                        {
                            // The key is the id from column 1 and the value is the display text
                            // from column 2, which is used in the refusal message. Dictionary.Add
                            // throws if two ticked rows share an id.
                            dicToDelete.Add(dgvr.Cells[1].Value.ToString(), dgvr.Cells[2].Value.ToString());
                        }
                    }
                }
                // A single confirmation covers the whole batch.
                if (MessageBox.Show("Are you sure you want to delete ?", PMSMessage.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    foreach (KeyValuePair<string, string> kvpToDelete in dicToDelete)
                    {
                        // Any row from LoadByItem means the item is still referenced, so it is
                        // reported and kept. For example, if ids 3 and 7 are ticked and only 7 is
                        // referenced, 3 is deleted and 7's display text is shown in a message.
                        DataTable dt = LoadByItem(module, kvpToDelete.Key);
                        if (dt.Rows.Count > 0)
                        {
                            MessageBox.Show("'" + kvpToDelete.Value + "' cannot be deleted ");
                        }
                        else {
                            // IdOne is empty here, unlike in RemoveData, which passes a session
                            // id.
                            DeleteEntryById(module, string.Empty, kvpToDelete.Key);
                        }
                    }
                }
            }
        }
     
		public static bool isEmail(string inputEmail)
        {
            string strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
                  @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))" +
                  @"([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
            // The Regex is built anew on each call, and a null inputEmail makes IsMatch throw
            // ArgumentNullException.
            Regex re = new Regex(strRegex);
            if (re.IsMatch(inputEmail))
                return (true);
            else
                return (false);
        }
        /// <summary>
        /// ComboBox AutoComplete
        /// </summary>
        /// <param name="cb">ComboBox</param>
        /// <param name="e">KeyPress Event Argument</param>
        private static void AutoComplete(ComboBox cb, KeyPressEventArgs e)
        {
            // Passes false, so a key that matches no list entry is still typed into the box.
            AutoComplete(cb, e, false);
        }


        /// <summary>
        /// ComboBox AutoComplete
        /// </summary>
        /// <param name="cb">ComboBox</param>
        /// <param name="e">KeyPress Event Argument</param>
        /// <param name="blnLimitToList">Whether to refuse a key that matches no entry of the list</param>
        public static void AutoComplete(ComboBox cb, KeyPressEventArgs e, bool blnLimitToList)
        {
            string strFindStr = "";
            // For Backspace, the search text is what would remain after the deletion; for any
            // other key, it is what the box would hold after typing that key.
            if (e.KeyChar == (char)Keys.Back)
            {
                // With the caret at position 0 or 1 the box is emptied and the key is left
                // unhandled.
                if (cb.SelectionStart <= 1)
                {
                    cb.Text = "";
                    return;
                }

                // Without a selection, the last character is dropped. With one, the text up to one
                // character before the selection start is kept, which removes the suggested tail
                // and one typed character. For example, Cardiology with iology selected (start 4)
                // becomes Car.
                if (cb.SelectionLength == 0)
                    strFindStr = cb.Text.Substring(0, cb.Text.Length - 1);
                else
                    strFindStr = cb.Text.Substring(0, cb.SelectionStart - 1);
            }
            else
            {
                // Without a selection the key is appended; with one, the key replaces the selected
                // tail. Typing d into Car gives Card either way.
                if (cb.SelectionLength == 0)
                    strFindStr = cb.Text + e.KeyChar;
                else
                    strFindStr = cb.Text.Substring(0, cb.SelectionStart) + e.KeyChar;
            }

            // Search the string in the ComboBox list.
            int intIdx = cb.FindString(strFindStr);
            // FindString returns the first item in list order whose text starts with the search
            // string, ignoring case, or -1. When nothing matches, Handled takes the value of
            // blnLimitToList, so true swallows the key and false lets it through.
            if (intIdx != -1)
            {
                // Clearing the selected text before selecting the item leaves the box showing the
                // item's full text.
                cb.SelectedText = "";
                cb.SelectedIndex = intIdx;
                // Selects everything past what was typed, so the next key overwrites the
                // suggestion. With Card typed and Cardiology found, the selection covers iology.
                cb.SelectionStart = strFindStr.Length;
                cb.SelectionLength = cb.Text.Length;
                // Marks the key as handled so the control does not insert it again, because the
                // text already contains it.
                e.Handled = true;
            }
            else
                e.Handled = blnLimitToList;
        }

        #endregion "Common functions"
    }

}
