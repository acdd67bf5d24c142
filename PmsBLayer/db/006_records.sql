-- PMS schema on MariaDB: a session's records: tests and signs with their parameter values,
-- medication, notes and plans.
SET sql_mode = '';
DELIMITER //

CREATE TABLE IF NOT EXISTS PatientTest (
    PatientTestId INT AUTO_INCREMENT PRIMARY KEY,
    SessionId INT NOT NULL,
    TestId INT NOT NULL,
    PatientTestDate DATE
) //
CREATE TABLE IF NOT EXISTS PatientTestParameter (
    PatientTestParameterId INT AUTO_INCREMENT PRIMARY KEY,
    PatientTestId INT NOT NULL,
    TestParameterId INT NOT NULL,
    Value VARCHAR(200)
) //
CREATE TABLE IF NOT EXISTS PatientSign (
    PatientSignId INT AUTO_INCREMENT PRIMARY KEY,
    SessionId INT NOT NULL,
    SignId INT NOT NULL,
    PatientSignDate DATE
) //
CREATE TABLE IF NOT EXISTS PatientSignParameter (
    PatientSignParameterId INT AUTO_INCREMENT PRIMARY KEY,
    PatientSignId INT NOT NULL,
    SignParameterId INT NOT NULL,
    Value VARCHAR(200)
) //
-- DateStatus is ACTIVE or STOPED; MedicationStopDate is NULL while none is given.
CREATE TABLE IF NOT EXISTS PatientMedication (
    PatientMedicationId INT AUTO_INCREMENT PRIMARY KEY,
    SessionId INT NOT NULL,
    MedicationId INT NOT NULL,
    Dose VARCHAR(100),
    Frequency VARCHAR(100),
    RouteOfAdministration VARCHAR(100),
    MedicationDate DATE,
    MedicationStopDate DATE,
    DateStatus VARCHAR(10),
    DoctorId INT
) //
-- A note or a plan of a session (Entry is Note or Plan).
CREATE TABLE IF NOT EXISTS SessionNote (
    NoteId INT AUTO_INCREMENT PRIMARY KEY,
    Entry VARCHAR(10) NOT NULL,
    SessionId INT NOT NULL,
    DoctorId INT,
    Note TEXT,
    NoteDate DATE
) //

-- The day of PmsDate (a record's date has no time).
CREATE OR REPLACE FUNCTION RecordDate(Value VARCHAR(100)) RETURNS DATE DETERMINISTIC
RETURN DATE(PmsDate(Value)) //

-- The new row's id is the first column of the first row (InsertAndReturnsId).
CREATE OR REPLACE PROCEDURE InsertPatientTest(IN SessionId VARCHAR(20), IN PatientTestDate VARCHAR(100), IN TestId VARCHAR(20))
BEGIN
    INSERT INTO PatientTest (SessionId, TestId, PatientTestDate) VALUES (SessionId, TestId, RecordDate(PatientTestDate));
    SELECT LAST_INSERT_ID() AS PatientTestId;
END //

CREATE OR REPLACE PROCEDURE InsertPatientSign(IN SessionId VARCHAR(20), IN PatientSignDate VARCHAR(100), IN SignId VARCHAR(20))
BEGIN
    INSERT INTO PatientSign (SessionId, SignId, PatientSignDate) VALUES (SessionId, SignId, RecordDate(PatientSignDate));
    SELECT LAST_INSERT_ID() AS PatientSignId;
END //

-- Type Sign: the date of the patient's sign; Type Parameter: the value of one of its parameters.
CREATE OR REPLACE PROCEDURE UpdatePatientSign(IN Type VARCHAR(20), IN PatientSignId VARCHAR(20), IN ParameterId VARCHAR(20),
    IN Value VARCHAR(200), IN PatientSignDate VARCHAR(100))
BEGIN
    IF Type = 'Sign' THEN
        UPDATE PatientSign s SET s.PatientSignDate = RecordDate(PatientSignDate) WHERE s.PatientSignId = PatientSignId;
    END IF;
    IF Type = 'Parameter' THEN
        UPDATE PatientSignParameter v SET v.Value = Value
        WHERE v.PatientSignId = PatientSignId AND v.SignParameterId = ParameterId;
    END IF;
END //

CREATE OR REPLACE PROCEDURE InsertPatientMedication(IN SessionId VARCHAR(20), IN MedicationId VARCHAR(20), IN Dose VARCHAR(100),
    IN Frequency VARCHAR(100), IN RouteOfAdministration VARCHAR(100), IN MedicationDate VARCHAR(100),
    IN MedicationStopDate VARCHAR(100), IN DateStatus VARCHAR(10), IN DoctorId VARCHAR(20))
BEGIN
    INSERT INTO PatientMedication (SessionId, MedicationId, Dose, Frequency, RouteOfAdministration, MedicationDate,
        MedicationStopDate, DateStatus, DoctorId)
    VALUES (SessionId, MedicationId, Dose, Frequency, RouteOfAdministration, RecordDate(MedicationDate),
        RecordDate(MedicationStopDate), DateStatus, DoctorId);
END //

CREATE OR REPLACE PROCEDURE updatepatientmedication(IN PatientMedicationId VARCHAR(20), IN Frequency VARCHAR(100),
    IN DateStatus VARCHAR(10), IN MedicationDate VARCHAR(100), IN MedicationStopDate VARCHAR(100))
BEGIN
    UPDATE PatientMedication m SET m.Frequency = Frequency, m.DateStatus = DateStatus,
        m.MedicationDate = RecordDate(MedicationDate), m.MedicationStopDate = RecordDate(MedicationStopDate)
    WHERE m.PatientMedicationId = PatientMedicationId;
END //

-- Entry Note or Plan adds one to the session SessionId; Edit_Note or Edit_Plan changes the row
-- whose id comes in SessionId (UpdateEntry).
CREATE OR REPLACE PROCEDURE InsertEntry(IN Entry VARCHAR(20), IN SessionId VARCHAR(20), IN DoctorId VARCHAR(20),
    IN Note TEXT, IN NoteDate VARCHAR(100))
BEGIN
    IF Entry = 'Note' OR Entry = 'Plan' THEN
        INSERT INTO SessionNote (Entry, SessionId, DoctorId, Note, NoteDate)
        VALUES (Entry, SessionId, DoctorId, Note, RecordDate(NoteDate));
    END IF;
    IF Entry = 'Edit_Note' OR Entry = 'Edit_Plan' THEN
        UPDATE SessionNote n SET n.DoctorId = DoctorId, n.Note = Note, n.NoteDate = RecordDate(NoteDate)
        WHERE n.NoteId = SessionId;
    END IF;
END //

DELIMITER ;
