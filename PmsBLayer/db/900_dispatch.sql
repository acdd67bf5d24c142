-- PMS schema on MariaDB: the procedures that dispatch on a module key. Each key a caller
-- passes has its own IF branch, in the section of the part of the program that uses it.
SET sql_mode = '';
DELIMITER //

-- One master list or item set per module key: its rows.
CREATE OR REPLACE PROCEDURE GetItem(IN Module VARCHAR(100))
BEGIN
    -- base
    IF Module = 'GetVersion' THEN
        SELECT Version FROM Version ORDER BY Id DESC LIMIT 1;
    END IF;
    -- patients
    -- The in-patients, one row each, with readable columns (List > Export Excel).
    IF Module = 'AllInPatient' THEN
        SELECT p.MRN, p.FirstName AS `First Name`, p.LastName AS `Last Name`, p.Gender,
               DATE_FORMAT(p.DOB, '%d/%m/%Y') AS `Date of Birth`, p.NationalId AS `National Id`,
               o.Occupation, p.MartialStatus AS `Marital Status`, p.Children, p.BloodGroup AS `Blood Group`,
               p.Height, p.Weight, p.Mobile, p.Telephone, p.Email, p.Address, p.City, c.Country,
               l.Location, CONCAT(d.FirstName, ' ', d.LastName) AS Doctor, p.Ward, p.Status,
               DATE_FORMAT(p.DateOfAdd, '%d/%m/%Y') AS `Date of Add`, p.Ename AS `Emergency Contact`,
               p.Erelationship AS Relationship, p.Emobile AS `Emergency Mobile`,
               p.Etelephone AS `Emergency Telephone`, p.Eemail AS `Emergency Email`, p.Observation
        FROM Patient p LEFT JOIN Occupation o ON o.OccupationId = p.OccupationId
            LEFT JOIN Country c ON c.CountryId = p.Country LEFT JOIN Location l ON l.LocationId = p.Location
            LEFT JOIN Doctor d ON d.Id = p.DoctorId
        WHERE p.Status = 'In Patient'
        ORDER BY p.MRN;
    END IF;
    IF Module = 'Occupation' THEN
        SELECT OccupationId, Occupation FROM Occupation ORDER BY Occupation;
    END IF;
    -- settings
    -- a master list: <Module>Id, <Module> (Occupation's is in the patients section)
    IF MasterList(Module) AND Module <> 'Occupation' THEN
        CALL MasterItem('Get', Module, '', '');
    END IF;
    IF Module = 'Specialization' THEN
        SELECT Id AS SpecializationId, Specialization FROM Specialization ORDER BY Specialization;
    END IF;
    IF Module = 'Test' THEN
        SELECT TestId, Test FROM Test ORDER BY Test;
    END IF;
    IF Module = 'Sign' THEN
        SELECT SignId, Sign FROM Sign ORDER BY Sign;
    END IF;
    -- the ids as text: ParameterDatatypes selects a data type by the text of its id
    IF Module = 'AllDataType' THEN
        SELECT CAST(DataTypeId AS CHAR) AS DataTypeId, DataType FROM DataType ORDER BY DataType;
    END IF;
    IF Module = 'SymptomCategory' THEN
        SELECT SymptomCategoryId, SymptomCategory FROM SymptomCategory ORDER BY SymptomCategory;
    END IF;
    -- sessions
    -- every symptom with its category (the symptom list of a patient's tab)
    IF Module = 'Symptom' THEN
        SELECT s.SymptomId, CONCAT(s.Symptom, ' (', c.SymptomCategory, ')') AS Symptom
        FROM Symptom s JOIN SymptomCategory c ON c.SymptomCategoryId = s.SymptomCategoryId ORDER BY 2;
    END IF;
END //

-- The rows of one module key for one id; for a master item, its uses (a row means still in use).
CREATE OR REPLACE PROCEDURE LoadItemByID(IN Module VARCHAR(100), IN FirstId VARCHAR(100))
BEGIN
    -- settings
    -- a master item in use (a row keeps it); its uses by patients' records follow in the
    -- sections below.
    IF Module = 'Occupation' THEN
        SELECT OccupationId FROM Patient WHERE OccupationId = FirstId LIMIT 1;
    END IF;
    IF Module = 'Specialization' THEN
        SELECT Id FROM Doctor WHERE SpecializationId = FirstId LIMIT 1;
    END IF;
    -- the symptoms of a category (so a category with symptoms is kept)
    IF Module = 'SymptomCategory' THEN
        SELECT SymptomId, Symptom FROM Symptom WHERE SymptomCategoryId = FirstId ORDER BY Symptom;
    END IF;
    -- the parameters of a test (sign): id, name, data type
    IF Module = 'TestParameter' THEN
        SELECT p.TestParameterId, p.TestParameters AS Parameter, d.DataType AS `Data type`
        FROM TestParameter p LEFT JOIN DataType d ON d.DataTypeId = p.DataTypeId
        WHERE p.TestId = FirstId ORDER BY p.TestParameterId;
    END IF;
    IF Module = 'SignParameter' THEN
        SELECT p.SignParameterId, p.SignParameters AS Parameter, d.DataType AS `Data type`
        FROM SignParameter p LEFT JOIN DataType d ON d.DataTypeId = p.DataTypeId
        WHERE p.SignId = FirstId ORDER BY p.SignParameterId;
    END IF;
    -- one parameter: id, test (sign) id, name, data type id
    IF Module = 'TestParameterUsingParameterId' THEN
        SELECT TestParameterId, TestId, TestParameters, DataTypeId FROM TestParameter WHERE TestParameterId = FirstId;
    END IF;
    IF Module = 'SignParameterUsingParameterId' THEN
        SELECT SignParameterId, SignId, SignParameters, DataTypeId FROM SignParameter WHERE SignParameterId = FirstId;
    END IF;
    -- the values of a parameter's data type
    IF Module = 'TestParameterDataTypeValue' THEN
        SELECT v.`Values` FROM TestParameter p JOIN DataTypeValue v ON v.DataTypeId = p.DataTypeId
        WHERE p.TestParameterId = FirstId ORDER BY v.DataTypeValueId;
    END IF;
    IF Module = 'SignParameterDataTypeValue' THEN
        SELECT v.`Values` FROM SignParameter p JOIN DataTypeValue v ON v.DataTypeId = p.DataTypeId
        WHERE p.SignParameterId = FirstId ORDER BY v.DataTypeValueId;
    END IF;
    -- SignTestView: 'NoDataType' when the test (sign) has parameters, each with its data type
    IF Module = 'CheckTestDataTypeTest' THEN
        SELECT 'NoDataType' AS DataTypeId FROM TestParameter WHERE TestId = FirstId LIMIT 1;
    END IF;
    IF Module = 'CheckTestDataTypeSign' THEN
        SELECT 'NoDataType' AS DataTypeId FROM SignParameter WHERE SignId = FirstId LIMIT 1;
    END IF;
    IF Module = 'TestParameterWithDataType' THEN
        SELECT TestParameterId, TestParameters, DataTypeId FROM TestParameter WHERE TestId = FirstId ORDER BY TestParameterId;
    END IF;
    IF Module = 'SignParameterWithDataType' THEN
        SELECT SignParameterId, SignParameters, DataTypeId FROM SignParameter WHERE SignId = FirstId ORDER BY SignParameterId;
    END IF;
    IF Module = 'FindDataType' THEN
        SELECT DataTypeId, DataType FROM DataType WHERE DataTypeId = FirstId;
    END IF;
    IF Module = 'DataTypeValue' THEN
        SELECT DataTypeValueId, DataTypeId, `Values` FROM DataTypeValue WHERE DataTypeId = FirstId ORDER BY DataTypeValueId;
    END IF;
    -- sessions
    -- a session's entries of one kind: the row id, the item, the date, then the kind's fields
    IF Module = 'PatientSymptom' THEN
        SELECT x.PatientSymptomId AS Id, m.Symptom, x.SymptomDate AS `Date`, c.SymptomCategory AS Category
        FROM PatientSymptom x LEFT JOIN Symptom m ON m.SymptomId = x.SymptomId
            LEFT JOIN SymptomCategory c ON c.SymptomCategoryId = m.SymptomCategoryId
        WHERE x.SessionId = FirstId ORDER BY x.SymptomDate DESC, x.PatientSymptomId DESC;
    END IF;
    IF Module = 'PatientMicrobiology' THEN
        SELECT x.PatientMicrobiologyId AS Id, m.Microbiology, x.MicrobiologyDate AS `Date`, x.BodySite AS `Body site`, x.Result
        FROM PatientMicrobiology x LEFT JOIN Microbiology m ON m.MicrobiologyId = x.MicrobiologyId
        WHERE x.SessionId = FirstId ORDER BY x.MicrobiologyDate DESC, x.PatientMicrobiologyId DESC;
    END IF;
    IF Module = 'PatientPathology' THEN
        SELECT x.PatientPathologyId AS Id, m.Pathology, x.PathologyDate AS `Date`, x.Findings
        FROM PatientPathology x LEFT JOIN Pathology m ON m.PathologyId = x.PathologyId
        WHERE x.SessionId = FirstId ORDER BY x.PathologyDate DESC, x.PatientPathologyId DESC;
    END IF;
    IF Module = 'PatientRadiology' THEN
        SELECT x.PatientRadiologyId AS Id, m.Radiology, x.RadiologyDate AS `Date`, x.BodySite AS `Body site`, x.Indication, x.Findings
        FROM PatientRadiology x LEFT JOIN Radiology m ON m.RadiologyId = x.RadiologyId
        WHERE x.SessionId = FirstId ORDER BY x.RadiologyDate DESC, x.PatientRadiologyId DESC;
    END IF;
    IF Module = 'PatientSurgery' THEN
        SELECT x.PatientSurgeryId AS Id, m.Surgery, x.SurgeryDate AS `Date`, x.DoneBy AS `Done by`, x.Complication,
               x.OperativeNotes AS `Operative notes`
        FROM PatientSurgery x LEFT JOIN Surgery m ON m.SurgeryId = x.SurgeryId
        WHERE x.SessionId = FirstId ORDER BY x.SurgeryDate DESC, x.PatientSurgeryId DESC;
    END IF;
    IF Module = 'PatientInterventional' THEN
        SELECT x.PatientInterventionalId AS Id, m.InterventionalProcedure AS `Interventional procedure`, x.InterventionalDate AS `Date`,
               x.DoneBy AS `Done by`, x.Complication, x.OperativeNotes AS `Operative notes`
        FROM PatientInterventional x LEFT JOIN InterventionalProcedure m ON m.InterventionalProcedureId = x.InterventionalId
        WHERE x.SessionId = FirstId ORDER BY x.InterventionalDate DESC, x.PatientInterventionalId DESC;
    END IF;
    IF Module = 'PatientEndoscopy' THEN
        SELECT x.PatientEndoscopyId AS Id, m.Endoscopy, x.EndoscopyDate AS `Date`, x.DoneBy AS `Done by`, x.Indication,
               x.Complication, x.Result
        FROM PatientEndoscopy x LEFT JOIN Endoscopy m ON m.EndoscopyId = x.EndoscopyId
        WHERE x.SessionId = FirstId ORDER BY x.EndoscopyDate DESC, x.PatientEndoscopyId DESC;
    END IF;
    -- one microbiology (pathology) entry, as MicrobiologyEdit binds it
    IF Module = 'LoadPatientMicrobiologyId' THEN
        SELECT m.Microbiology, x.MicrobiologyDate, x.Result, x.BodySite
        FROM PatientMicrobiology x LEFT JOIN Microbiology m ON m.MicrobiologyId = x.MicrobiologyId
        WHERE x.PatientMicrobiologyId = FirstId;
    END IF;
    IF Module = 'LoadPatientPathologyId' THEN
        SELECT m.Pathology, x.PathologyDate, x.Findings
        FROM PatientPathology x LEFT JOIN Pathology m ON m.PathologyId = x.PathologyId
        WHERE x.PatientPathologyId = FirstId;
    END IF;
    -- the session ids of an MRN, newest first
    IF Module = 'GetSessionIdByMRN' THEN
        SELECT Id FROM Session WHERE MRN = FirstId ORDER BY SessionDate DESC, Id DESC;
    END IF;
    -- a master item that sessions or their entries use (a row keeps it)
    IF Module = 'Diagnosis' THEN
        SELECT Id FROM Session WHERE DiagnosisIdOne = FirstId OR DiagnosisIdTwo = FirstId LIMIT 1;
    END IF;
    IF Module = 'Microbiology' THEN
        SELECT PatientMicrobiologyId FROM PatientMicrobiology WHERE MicrobiologyId = FirstId LIMIT 1;
    END IF;
    IF Module = 'Pathology' THEN
        SELECT PatientPathologyId FROM PatientPathology WHERE PathologyId = FirstId LIMIT 1;
    END IF;
    IF Module = 'Radiology' THEN
        SELECT PatientRadiologyId FROM PatientRadiology WHERE RadiologyId = FirstId LIMIT 1;
    END IF;
    IF Module = 'Surgery' THEN
        SELECT PatientSurgeryId FROM PatientSurgery WHERE SurgeryId = FirstId LIMIT 1;
    END IF;
    IF Module = 'Endoscopy' THEN
        SELECT PatientEndoscopyId FROM PatientEndoscopy WHERE EndoscopyId = FirstId LIMIT 1;
    END IF;
    IF Module = 'InterventionalProcedure' THEN
        SELECT PatientInterventionalId FROM PatientInterventional WHERE InterventionalId = FirstId LIMIT 1;
    END IF;
    IF Module = 'Symptom' THEN
        SELECT PatientSymptomId FROM PatientSymptom WHERE SymptomId = FirstId LIMIT 1;
    END IF;
    -- tests, signs, medication, notes
    -- a session's signs: id, sign id, date (as the sign's edit date picker reads it), sign and values
    IF Module = 'LoadSignValues' THEN
        SELECT ps.PatientSignId, ps.SignId, DATE_FORMAT(ps.PatientSignDate, '%W, %d %M %Y') AS Date,
               CONCAT(s.Sign, ': ', IFNULL(GROUP_CONCAT(CONCAT(p.SignParameters, ' = ', v.Value)
                   ORDER BY p.SignParameterId SEPARATOR ', '), '')) AS Sign
        FROM PatientSign ps JOIN Sign s ON s.SignId = ps.SignId
        LEFT JOIN PatientSignParameter v ON v.PatientSignId = ps.PatientSignId AND v.Value <> ''
        LEFT JOIN SignParameter p ON p.SignParameterId = v.SignParameterId
        WHERE ps.SessionId = FirstId GROUP BY ps.PatientSignId ORDER BY ps.PatientSignDate DESC, ps.PatientSignId DESC;
    END IF;
    -- the values of a patient's sign: parameter id, value
    IF Module = 'LoadParameterValues' THEN
        SELECT SignParameterId, Value FROM PatientSignParameter WHERE PatientSignId = FirstId;
    END IF;
    -- a session's medication (View: 0 id, 1 status, 5 and 8 hidden ids)
    IF Module = 'PatientMedication' THEN
        SELECT m.PatientMedicationId, m.DateStatus AS Status, d.Medication, m.Dose, m.Frequency, m.MedicationId,
               m.RouteOfAdministration AS Route, CONCAT(doc.FirstName, ' ', doc.LastName) AS Doctor, m.DoctorId,
               DATE_FORMAT(m.MedicationDate, '%d/%m/%Y') AS `Start date`,
               DATE_FORMAT(m.MedicationStopDate, '%d/%m/%Y') AS `Stop date`
        FROM PatientMedication m LEFT JOIN Medication d ON d.MedicationId = m.MedicationId
        LEFT JOIN Doctor doc ON doc.Id = m.DoctorId
        WHERE m.SessionId = FirstId ORDER BY m.MedicationDate DESC, m.PatientMedicationId DESC;
    END IF;
    -- one patient medication (Medication in Edit mode)
    IF Module = 'PatientMedicationId' THEN
        SELECT PatientMedicationId, MedicationId, Dose, Frequency, RouteOfAdministration, MedicationDate,
               MedicationStopDate, DateStatus
        FROM PatientMedication WHERE PatientMedicationId = FirstId;
    END IF;
    -- a session's notes or plans: id, date, doctor, text
    IF Module = 'NoteSessionId' THEN
        SELECT n.NoteId, DATE_FORMAT(n.NoteDate, '%d/%m/%Y') AS Date, CONCAT(d.FirstName, ' ', d.LastName) AS Doctor, n.Note
        FROM SessionNote n LEFT JOIN Doctor d ON d.Id = n.DoctorId
        WHERE n.Entry = 'Note' AND n.SessionId = FirstId ORDER BY n.NoteDate DESC, n.NoteId DESC;
    END IF;
    IF Module = 'PlanSessionId' THEN
        SELECT n.NoteId, DATE_FORMAT(n.NoteDate, '%d/%m/%Y') AS Date, CONCAT(d.FirstName, ' ', d.LastName) AS Doctor, n.Note AS Plan
        FROM SessionNote n LEFT JOIN Doctor d ON d.Id = n.DoctorId
        WHERE n.Entry = 'Plan' AND n.SessionId = FirstId ORDER BY n.NoteDate DESC, n.NoteId DESC;
    END IF;
    -- one note or plan (Note in Edit mode)
    IF Module = 'NoteId' THEN
        SELECT NoteId, Entry, NoteDate, Note FROM SessionNote WHERE NoteId = FirstId;
    END IF;
    -- a medication, test or sign of the master lists in use by patients' records
    IF Module = 'Medication' THEN
        SELECT PatientMedicationId FROM PatientMedication WHERE MedicationId = FirstId LIMIT 1;
    END IF;
    IF Module = 'TestMaster' THEN
        SELECT PatientTestId FROM PatientTest WHERE TestId = FirstId LIMIT 1;
    END IF;
    IF Module = 'SignMaster' THEN
        SELECT PatientSignId FROM PatientSign WHERE SignId = FirstId LIMIT 1;
    END IF;
    -- reports and backup
    -- the medical data report: the patient header and each section of a session (the profile by MRN)
    IF Module = 'PatientInfo' THEN
        SELECT p.MRN, CONCAT(p.FirstName, ' ', p.LastName) AS Name, p.Gender,
               TIMESTAMPDIFF(YEAR, p.DOB, CURDATE()) AS Age, DATE_FORMAT(s.SessionDate, '%d/%m/%Y') AS SessionDate,
               d1.Diagnosis AS DiagnosisOne, d2.Diagnosis AS DiagnosisTwo
        FROM Session s JOIN Patient p ON p.MRN = s.MRN LEFT JOIN Diagnosis d1 ON d1.DiagnosisId = s.DiagnosisIdOne
            LEFT JOIN Diagnosis d2 ON d2.DiagnosisId = s.DiagnosisIdTwo
        WHERE s.Id = FirstId;
    END IF;
    IF Module = 'ProfileReport' THEN
        SELECT p.MRN, CONCAT(p.FirstName, ' ', p.LastName) AS Name, DATE_FORMAT(p.DOB, '%d/%m/%Y') AS DOB, p.Gender,
               p.BloodGroup, p.Mobile, p.Address, p.City
        FROM Patient p WHERE p.MRN = FirstId;
    END IF;
    IF Module = 'MicrobiologyReport' THEN
        SELECT m.Microbiology, DATE_FORMAT(e.MicrobiologyDate, '%d/%m/%Y') AS MicrobiologyDate, e.BodySite, e.Result
        FROM PatientMicrobiology e JOIN Microbiology m ON m.MicrobiologyId = e.MicrobiologyId
        WHERE e.SessionId = FirstId ORDER BY e.MicrobiologyDate;
    END IF;
    IF Module = 'PathologyReport' THEN
        SELECT m.Pathology, DATE_FORMAT(e.PathologyDate, '%d/%m/%Y') AS PathologyDate, e.Findings
        FROM PatientPathology e JOIN Pathology m ON m.PathologyId = e.PathologyId
        WHERE e.SessionId = FirstId ORDER BY e.PathologyDate;
    END IF;
    IF Module = 'SymptomReport' THEN
        SELECT m.Symptom, DATE_FORMAT(e.SymptomDate, '%d/%m/%Y') AS SymptomDate
        FROM PatientSymptom e JOIN Symptom m ON m.SymptomId = e.SymptomId
        WHERE e.SessionId = FirstId ORDER BY e.SymptomDate;
    END IF;
    IF Module = 'EndoscopyReport' THEN
        SELECT m.Endoscopy, DATE_FORMAT(e.EndoscopyDate, '%d/%m/%Y') AS EndoscopyDate, e.DoneBy, e.Indication,
               e.Complication, e.Result
        FROM PatientEndoscopy e JOIN Endoscopy m ON m.EndoscopyId = e.EndoscopyId
        WHERE e.SessionId = FirstId ORDER BY e.EndoscopyDate;
    END IF;
    IF Module = 'SurgeryReport' THEN
        SELECT m.Surgery, DATE_FORMAT(e.SurgeryDate, '%d/%m/%Y') AS SurgeryDate, e.DoneBy, e.OperativeNotes, e.Complication
        FROM PatientSurgery e JOIN Surgery m ON m.SurgeryId = e.SurgeryId
        WHERE e.SessionId = FirstId ORDER BY e.SurgeryDate;
    END IF;
    IF Module = 'RadiologyReport' THEN
        SELECT m.Radiology, DATE_FORMAT(e.RadiologyDate, '%d/%m/%Y') AS RadiologyDate, e.BodySite, e.Indication, e.Findings
        FROM PatientRadiology e JOIN Radiology m ON m.RadiologyId = e.RadiologyId
        WHERE e.SessionId = FirstId ORDER BY e.RadiologyDate;
    END IF;
    IF Module = 'InterventionalReport' THEN
        SELECT m.InterventionalProcedure AS Interventional, DATE_FORMAT(e.InterventionalDate, '%d/%m/%Y') AS InterventionalDate,
               e.DoneBy, e.OperativeNotes, e.Complication
        FROM PatientInterventional e JOIN InterventionalProcedure m ON m.InterventionalProcedureId = e.InterventionalId
        WHERE e.SessionId = FirstId ORDER BY e.InterventionalDate;
    END IF;
    IF Module = 'MedicationReport' THEN
        SELECT m.Medication, e.Dose, e.Frequency, e.RouteOfAdministration, DATE_FORMAT(e.MedicationDate, '%d/%m/%Y') AS MedicationDate,
               DATE_FORMAT(e.MedicationStopDate, '%d/%m/%Y') AS MedicationStopDate, e.DateStatus
        FROM PatientMedication e JOIN Medication m ON m.MedicationId = e.MedicationId
        WHERE e.SessionId = FirstId ORDER BY e.MedicationDate;
    END IF;
END //

-- The rows of one module key for two ids.
CREATE OR REPLACE PROCEDURE LoadItem(IN Module VARCHAR(100), IN First VARCHAR(100), IN Second VARCHAR(100))
BEGIN
    -- tests, signs, medication, notes
    -- the values of test parameter First in session Second, one row per recorded test of it:
    -- value row id, value, date, patient test id (View's test details)
    IF Module = 'LoadParamValue' THEN
        SELECT v.PatientTestParameterId, v.Value, t.PatientTestDate AS TestDate, t.PatientTestId
        FROM PatientTest t JOIN TestParameter p ON p.TestId = t.TestId AND p.TestParameterId = First
        LEFT JOIN PatientTestParameter v ON v.PatientTestId = t.PatientTestId AND v.TestParameterId = p.TestParameterId
        WHERE t.SessionId = Second ORDER BY t.PatientTestDate, t.PatientTestId;
    END IF;
END //

-- A row when the item named is already there.
CREATE OR REPLACE PROCEDURE IsAlreadyAvailable(IN Item VARCHAR(100), IN name VARCHAR(500), IN nameTwo VARCHAR(500))
BEGIN
    -- settings
    IF MasterList(Item) THEN
        CALL MasterItem('Find', Item, '', name);
    END IF;
    IF Item = 'Specialization' THEN
        SELECT Id FROM Specialization WHERE Specialization = name;
    END IF;
    IF Item = 'Test' THEN
        SELECT TestId FROM Test WHERE Test = name;
    END IF;
    IF Item = 'Sign' THEN
        SELECT SignId FROM Sign WHERE Sign = name;
    END IF;
    -- a parameter of that name in the test (sign) nameTwo
    IF Item = 'TestParameter' THEN
        SELECT TestParameterId FROM TestParameter WHERE TestParameters = name AND TestId = nameTwo;
    END IF;
    IF Item = 'SignParameter' THEN
        SELECT SignParameterId FROM SignParameter WHERE SignParameters = name AND SignId = nameTwo;
    END IF;
    IF Item = 'DataType' THEN
        SELECT DataTypeId FROM DataType WHERE DataType = name;
    END IF;
    IF Item = 'SymptomCategory' THEN
        SELECT SymptomCategoryId FROM SymptomCategory WHERE SymptomCategory = name;
    END IF;
    IF Item = 'Symptom' THEN
        SELECT SymptomId FROM Symptom WHERE Symptom = name AND SymptomCategoryId = nameTwo;
    END IF;
    -- tests, signs, medication, notes
    -- a test (sign) parameter that patients' records hold values of
    IF Item = 'CheckPatientParameterId' THEN
        SELECT PatientTestParameterId FROM PatientTestParameter WHERE TestParameterId = name LIMIT 1;
    END IF;
    IF Item = 'CheckPatientSignParameterId' THEN
        SELECT PatientSignParameterId FROM PatientSignParameter WHERE SignParameterId = name LIMIT 1;
    END IF;
END //

-- A row when the item is already there on that date.
CREATE OR REPLACE PROCEDURE IsAlreadyAvailableWithDate(IN item VARCHAR(100), IN name VARCHAR(500), IN nameTwo VARCHAR(500), IN dateSymptom VARCHAR(100))
BEGIN
    -- sessions
    -- the symptom name already recorded in the session nameTwo on that date
    IF item = 'PatientSymptom' THEN
        SELECT PatientSymptomId FROM PatientSymptom
        WHERE SymptomId = name AND SessionId = nameTwo AND SymptomDate = DATE(PmsDate(dateSymptom));
    END IF;
    -- tests, signs, medication, notes
    -- the sign (test) name already recorded in session nameTwo on that date
    IF item = 'PatientSign' THEN
        SELECT PatientSignId FROM PatientSign
        WHERE SignId = name AND SessionId = nameTwo AND PatientSignDate = RecordDate(dateSymptom);
    END IF;
    IF item = 'PatientTest' THEN
        SELECT PatientTestId FROM PatientTest
        WHERE TestId = name AND SessionId = nameTwo AND PatientTestDate = RecordDate(dateSymptom);
    END IF;
END //

-- Adds an item to the master list that Module names.
CREATE OR REPLACE PROCEDURE InsertItems(IN Module VARCHAR(100), IN Item VARCHAR(500))
BEGIN
    -- base
    IF Module = 'Version' THEN
        INSERT INTO Version (Version) VALUES (Item);
    END IF;
    -- settings
    IF MasterList(Module) THEN
        CALL MasterItem('Insert', Module, '', Item);
    END IF;
    IF Module = 'Specialization' THEN
        INSERT INTO Specialization (Specialization) VALUES (Item);
    END IF;
    IF Module = 'Test' THEN
        INSERT INTO Test (Test) VALUES (Item);
    END IF;
    IF Module = 'Sign' THEN
        INSERT INTO Sign (Sign) VALUES (Item);
    END IF;
    IF Module = 'DataType' THEN
        INSERT INTO DataType (DataType) VALUES (Item);
    END IF;
END //

-- Adds a test, sign, parameter or value, as Module names.
CREATE OR REPLACE PROCEDURE InsertSignAndTest(IN Module VARCHAR(100), IN First VARCHAR(500), IN Second VARCHAR(500), IN Third VARCHAR(500))
BEGIN
    -- settings
    -- a parameter (Second) with its data type (Third) of the test (sign) First
    IF Module = 'TestParameter' THEN
        INSERT INTO TestParameter (TestId, TestParameters, DataTypeId) VALUES (First, Second, Third);
    END IF;
    IF Module = 'SignParameter' THEN
        INSERT INTO SignParameter (SignId, SignParameters, DataTypeId) VALUES (First, Second, Third);
    END IF;
    -- tests, signs, medication, notes
    -- the value (Third) of parameter Second of the patient's test (sign) First
    IF Module = 'PatientTestParameter' THEN
        INSERT INTO PatientTestParameter (PatientTestId, TestParameterId, Value) VALUES (First, Second, Third);
    END IF;
    IF Module = 'PatientSignParameter' THEN
        INSERT INTO PatientSignParameter (PatientSignId, SignParameterId, Value) VALUES (First, Second, Third);
    END IF;
END //

-- Deletes row IdTwo of the module (IdOne is the session id, or empty for master items).
CREATE OR REPLACE PROCEDURE DeleteEntryById(IN Module VARCHAR(100), IN IdOne VARCHAR(100), IN IdTwo VARCHAR(100))
BEGIN
    -- settings
    IF MasterList(Module) THEN
        CALL MasterItem('Delete', Module, IdTwo, '');
    END IF;
    IF Module = 'Specialization' THEN
        DELETE FROM Specialization WHERE Id = IdTwo;
    END IF;
    -- a test (sign) of Settings with its parameters ('Sign' is a patient's sign)
    IF Module = 'TestMaster' THEN
        DELETE FROM TestParameter WHERE TestId = IdTwo;
        DELETE FROM Test WHERE TestId = IdTwo;
    END IF;
    IF Module = 'SignMaster' THEN
        DELETE FROM SignParameter WHERE SignId = IdTwo;
        DELETE FROM Sign WHERE SignId = IdTwo;
    END IF;
    IF Module = 'SymptomCategory' THEN
        DELETE FROM SymptomCategory WHERE SymptomCategoryId = IdTwo;
    END IF;
    IF Module = 'Symptom' THEN
        DELETE FROM Symptom WHERE SymptomId = IdTwo;
    END IF;
    -- sessions
    -- an entry IdTwo of the session IdOne; each table is named after its key
    IF Module IN ('PatientSymptom', 'PatientMicrobiology', 'PatientPathology', 'PatientRadiology', 'PatientSurgery',
        'PatientInterventional', 'PatientEndoscopy') THEN
        SET @sql = CONCAT('DELETE FROM ', Module, ' WHERE ', Module, 'Id = ? AND SessionId = ?');
        PREPARE stmt FROM @sql;
        EXECUTE stmt USING IdTwo, IdOne;
        DEALLOCATE PREPARE stmt;
    END IF;
    -- tests, signs, medication, notes
    -- a patient's sign with its values
    IF Module = 'Sign' THEN
        DELETE FROM PatientSignParameter WHERE PatientSignId = IdTwo;
        DELETE FROM PatientSign WHERE PatientSignId = IdTwo;
    END IF;
END //

-- Finds doctors, as Entry names.
CREATE OR REPLACE PROCEDURE FindDoctor(IN Entry VARCHAR(100), IN Name VARCHAR(200), IN Specialization VARCHAR(100))
BEGIN
    -- doctors
    -- Entry is FirstName or LastName: the doctors whose name of that kind starts with Name, of one
    -- specialization or (empty) of all.
    IF Entry = 'FirstName' OR Entry = 'LastName' THEN
        SELECT d.Id, d.FirstName AS `First Name`, d.LastName AS `Last Name`, d.Institution,
               s.Specialization, d.Mobile, d.Telephone, d.Email
        FROM Doctor d LEFT JOIN Specialization s ON s.Id = d.SpecializationId
        WHERE (IF(Entry = 'FirstName', d.FirstName, d.LastName) LIKE CONCAT(Name, '%'))
          AND (Specialization = '' OR d.SpecializationId = Specialization)
        ORDER BY d.FirstName, d.LastName;
    END IF;
END //

DELIMITER ;
