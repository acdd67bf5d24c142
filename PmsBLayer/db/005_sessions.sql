-- PMS schema on MariaDB: a patient's sessions and their clinical entries (symptoms,
-- microbiology, pathology, radiology, surgery, interventional procedures, endoscopy), and the
-- data filter. Each entry table is named after the module key the patient's tab passes, with the
-- id <table>Id and its session's SessionId (DeleteEntryById relies on both).
SET sql_mode = '';
DELIMITER //

CREATE TABLE IF NOT EXISTS Session (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    MRN VARCHAR(40) NOT NULL,
    SessionDate DATE,
    DateOfDiagnosis DATE,
    DiagnosisIdOne INT,
    DiagnosisIdTwo INT
) //
CREATE TABLE IF NOT EXISTS PatientSymptom (
    PatientSymptomId INT AUTO_INCREMENT PRIMARY KEY,
    SessionId INT NOT NULL,
    SymptomId INT NOT NULL,
    SymptomDate DATE
) //
CREATE TABLE IF NOT EXISTS PatientMicrobiology (
    PatientMicrobiologyId INT AUTO_INCREMENT PRIMARY KEY,
    SessionId INT NOT NULL,
    MicrobiologyId INT NOT NULL,
    MicrobiologyDate DATE,
    BodySite VARCHAR(4000),
    Result VARCHAR(4000)
) //
CREATE TABLE IF NOT EXISTS PatientPathology (
    PatientPathologyId INT AUTO_INCREMENT PRIMARY KEY,
    SessionId INT NOT NULL,
    PathologyId INT NOT NULL,
    PathologyDate DATE,
    Findings VARCHAR(4000)
) //
CREATE TABLE IF NOT EXISTS PatientRadiology (
    PatientRadiologyId INT AUTO_INCREMENT PRIMARY KEY,
    SessionId INT NOT NULL,
    RadiologyId INT NOT NULL,
    RadiologyDate DATE,
    BodySite VARCHAR(4000),
    Indication VARCHAR(4000),
    Findings VARCHAR(4000)
) //
CREATE TABLE IF NOT EXISTS PatientSurgery (
    PatientSurgeryId INT AUTO_INCREMENT PRIMARY KEY,
    SessionId INT NOT NULL,
    SurgeryId INT NOT NULL,
    SurgeryDate DATE,
    DoneBy VARCHAR(200),
    Complication VARCHAR(4000),
    OperativeNotes VARCHAR(4000)
) //
-- InterventionalId is an InterventionalProcedureId.
CREATE TABLE IF NOT EXISTS PatientInterventional (
    PatientInterventionalId INT AUTO_INCREMENT PRIMARY KEY,
    SessionId INT NOT NULL,
    InterventionalId INT NOT NULL,
    InterventionalDate DATE,
    DoneBy VARCHAR(200),
    Complication VARCHAR(4000),
    OperativeNotes VARCHAR(4000)
) //
CREATE TABLE IF NOT EXISTS PatientEndoscopy (
    PatientEndoscopyId INT AUTO_INCREMENT PRIMARY KEY,
    SessionId INT NOT NULL,
    EndoscopyId INT NOT NULL,
    EndoscopyDate DATE,
    DoneBy VARCHAR(200),
    Indication VARCHAR(4000),
    Complication VARCHAR(4000),
    Result VARCHAR(4000)
) //

-- Sessions
CREATE OR REPLACE PROCEDURE InsertSession(IN mrn VARCHAR(40), IN SessionDate VARCHAR(100), IN DateOfDiagnosis VARCHAR(100),
    IN DiagnosisIdOne VARCHAR(20), IN DiagnosisIdTwo VARCHAR(20))
BEGIN
    INSERT INTO Session (MRN, SessionDate, DateOfDiagnosis, DiagnosisIdOne, DiagnosisIdTwo)
    VALUES (mrn, DATE(PmsDate(SessionDate)), DATE(PmsDate(DateOfDiagnosis)), NULLIF(DiagnosisIdOne, ''), NULLIF(DiagnosisIdTwo, ''));
END //

CREATE OR REPLACE PROCEDURE UpdateSession(IN Id VARCHAR(20), IN mrn VARCHAR(40), IN SessionDate VARCHAR(100),
    IN DateOfDiagnosis VARCHAR(100), IN DiagnosisIdOne VARCHAR(20), IN DiagnosisIdTwo VARCHAR(20))
BEGIN
    UPDATE Session s SET s.SessionDate = DATE(PmsDate(SessionDate)), s.DateOfDiagnosis = DATE(PmsDate(DateOfDiagnosis)),
        s.DiagnosisIdOne = NULLIF(DiagnosisIdOne, ''), s.DiagnosisIdTwo = NULLIF(DiagnosisIdTwo, '')
    WHERE s.Id = Id AND s.MRN = mrn;
END //

-- The patient's sessions, newest first; the ids of the diagnoses last (the tab hides them).
CREATE OR REPLACE PROCEDURE GetSessionByMrn(IN Id VARCHAR(40))
BEGIN
    SELECT s.Id, s.SessionDate AS `Session date`, s.DateOfDiagnosis AS `Date of diagnosis`, d1.Diagnosis,
           d2.Diagnosis AS `Diagnosis two`, s.DiagnosisIdOne, s.DiagnosisIdTwo
    FROM Session s LEFT JOIN Diagnosis d1 ON d1.DiagnosisId = s.DiagnosisIdOne
        LEFT JOIN Diagnosis d2 ON d2.DiagnosisId = s.DiagnosisIdTwo
    WHERE s.MRN = Id ORDER BY s.SessionDate DESC, s.Id DESC;
END //

-- Clinical entries
CREATE OR REPLACE PROCEDURE InsertPatientSymptom(IN Session VARCHAR(20), IN SymId VARCHAR(20), IN `Date` VARCHAR(100))
BEGIN
    INSERT INTO PatientSymptom (SessionId, SymptomId, SymptomDate) VALUES (Session, SymId, DATE(PmsDate(`Date`)));
END //

CREATE OR REPLACE PROCEDURE InsertPatientMicrobiology(IN Session VARCHAR(20), IN Microbiology VARCHAR(20), IN Result VARCHAR(4000),
    IN MicrobiologyDate VARCHAR(100), IN BodySite VARCHAR(4000))
BEGIN
    INSERT INTO PatientMicrobiology (SessionId, MicrobiologyId, MicrobiologyDate, BodySite, Result)
    VALUES (Session, Microbiology, DATE(PmsDate(MicrobiologyDate)), BodySite, Result);
END //

-- Id is a PatientMicrobiologyId (MicrobiologyEdit sends an empty Session).
CREATE OR REPLACE PROCEDURE UpdatePatientMicrobiology(IN Session VARCHAR(20), IN Id VARCHAR(20), IN Result VARCHAR(4000),
    IN MicrobiologyDate VARCHAR(100), IN BodySite VARCHAR(4000))
BEGIN
    UPDATE PatientMicrobiology m SET m.Result = Result, m.MicrobiologyDate = DATE(PmsDate(MicrobiologyDate)), m.BodySite = BodySite
    WHERE m.PatientMicrobiologyId = Id;
END //

CREATE OR REPLACE PROCEDURE InsertPatientPathology(IN PathologyId VARCHAR(20), IN SessionId VARCHAR(20), IN Findings VARCHAR(4000),
    IN PathologyDate VARCHAR(100))
BEGIN
    INSERT INTO PatientPathology (SessionId, PathologyId, PathologyDate, Findings)
    VALUES (SessionId, PathologyId, DATE(PmsDate(PathologyDate)), Findings);
END //

CREATE OR REPLACE PROCEDURE UpdatePatientPathology(IN Id VARCHAR(20), IN Findings VARCHAR(4000), IN PathologyDate VARCHAR(100))
BEGIN
    UPDATE PatientPathology p SET p.Findings = Findings, p.PathologyDate = DATE(PmsDate(PathologyDate))
    WHERE p.PatientPathologyId = Id;
END //

CREATE OR REPLACE PROCEDURE InsertPatientRadiology(IN SessionId VARCHAR(20), IN RadiologyId VARCHAR(20), IN RadiologyDate VARCHAR(100),
    IN BodySite VARCHAR(4000), IN Indication VARCHAR(4000), IN Findings VARCHAR(4000))
BEGIN
    INSERT INTO PatientRadiology (SessionId, RadiologyId, RadiologyDate, BodySite, Indication, Findings)
    VALUES (SessionId, RadiologyId, DATE(PmsDate(RadiologyDate)), BodySite, Indication, Findings);
END //

CREATE OR REPLACE PROCEDURE UpdateRadiology(IN Id VARCHAR(20), IN BodySite VARCHAR(4000), IN Indication VARCHAR(4000),
    IN Findings VARCHAR(4000), IN RadiologyDate VARCHAR(100))
BEGIN
    UPDATE PatientRadiology r SET r.BodySite = BodySite, r.Indication = Indication, r.Findings = Findings,
        r.RadiologyDate = DATE(PmsDate(RadiologyDate))
    WHERE r.PatientRadiologyId = Id;
END //

CREATE OR REPLACE PROCEDURE InsertPatientSurgery(IN SessionId VARCHAR(20), IN SurgeryId VARCHAR(20), IN SurgeryDate VARCHAR(100),
    IN DoneBy VARCHAR(200), IN OperativeNotes VARCHAR(4000), IN Complecation VARCHAR(4000))
BEGIN
    INSERT INTO PatientSurgery (SessionId, SurgeryId, SurgeryDate, DoneBy, Complication, OperativeNotes)
    VALUES (SessionId, SurgeryId, DATE(PmsDate(SurgeryDate)), DoneBy, Complecation, OperativeNotes);
END //

CREATE OR REPLACE PROCEDURE UpdatePatientSurgery(IN PatientSurgeryId VARCHAR(20), IN SurgeryDate VARCHAR(100), IN DoneBy VARCHAR(200),
    IN OperativeNotes VARCHAR(4000), IN Complecation VARCHAR(4000))
BEGIN
    UPDATE PatientSurgery s SET s.SurgeryDate = DATE(PmsDate(SurgeryDate)), s.DoneBy = DoneBy,
        s.OperativeNotes = OperativeNotes, s.Complication = Complecation
    WHERE s.PatientSurgeryId = PatientSurgeryId;
END //

CREATE OR REPLACE PROCEDURE InsertPatientInterventional(IN SessionId VARCHAR(20), IN InterventionalId VARCHAR(20),
    IN InterventionalDate VARCHAR(100), IN DoneBy VARCHAR(200), IN OperativeNotes VARCHAR(4000), IN Complecation VARCHAR(4000))
BEGIN
    INSERT INTO PatientInterventional (SessionId, InterventionalId, InterventionalDate, DoneBy, Complication, OperativeNotes)
    VALUES (SessionId, InterventionalId, DATE(PmsDate(InterventionalDate)), DoneBy, Complecation, OperativeNotes);
END //

CREATE OR REPLACE PROCEDURE UpdatePatientInterventional(IN PatientInterventionalId VARCHAR(20), IN InterventionalDate VARCHAR(100),
    IN DoneBy VARCHAR(200), IN OperativeNotes VARCHAR(4000), IN Complecation VARCHAR(4000))
BEGIN
    UPDATE PatientInterventional i SET i.InterventionalDate = DATE(PmsDate(InterventionalDate)), i.DoneBy = DoneBy,
        i.OperativeNotes = OperativeNotes, i.Complication = Complecation
    WHERE i.PatientInterventionalId = PatientInterventionalId;
END //

CREATE OR REPLACE PROCEDURE InsertPatientEndoscopy(IN Session VARCHAR(20), IN EndoscopyId VARCHAR(20), IN EndoscopyDate VARCHAR(100),
    IN DoneBy VARCHAR(200), IN Indication VARCHAR(4000), IN Complication VARCHAR(4000), IN Result VARCHAR(4000))
BEGIN
    INSERT INTO PatientEndoscopy (SessionId, EndoscopyId, EndoscopyDate, DoneBy, Indication, Complication, Result)
    VALUES (Session, EndoscopyId, DATE(PmsDate(EndoscopyDate)), DoneBy, Indication, Complication, Result);
END //

-- EndoscopyId is a PatientEndoscopyId (UpdateEndoscopy).
CREATE OR REPLACE PROCEDURE UpdatePatientEndoscopy(IN EndoscopyId VARCHAR(20), IN DoneBy VARCHAR(200), IN EndoscopyDate VARCHAR(100),
    IN Indication VARCHAR(4000), IN Complication VARCHAR(4000), IN Result VARCHAR(4000))
BEGIN
    UPDATE PatientEndoscopy e SET e.EndoscopyDate = DATE(PmsDate(EndoscopyDate)), e.DoneBy = DoneBy, e.Indication = Indication,
        e.Complication = Complication, e.Result = Result
    WHERE e.PatientEndoscopyId = EndoscopyId;
END //

-- Data filter: an empty text matches every value, an empty date bound none.
CREATE OR REPLACE FUNCTION FilterText(Value VARCHAR(4000), Pattern VARCHAR(500)) RETURNS BOOLEAN DETERMINISTIC
RETURN IFNULL(Value, '') LIKE CONCAT('%', IFNULL(Pattern, ''), '%') //

CREATE OR REPLACE FUNCTION FilterDate(Value DATE, FromDate VARCHAR(100), ToDate VARCHAR(100)) RETURNS BOOLEAN DETERMINISTIC
RETURN (IFNULL(FromDate, '') = '' OR Value >= DATE(PmsDate(FromDate))) AND (IFNULL(ToDate, '') = '' OR Value <= DATE(PmsDate(ToDate))) //

-- Sessions by the patient's names, the two diagnoses, the patient's doctor and location.
CREATE OR REPLACE PROCEDURE FindSession(IN FirstName VARCHAR(100), IN LastName VARCHAR(100), IN Diagnosis VARCHAR(500),
    IN DiagnosisTwo VARCHAR(500), IN Doctor VARCHAR(200), IN Location VARCHAR(100))
BEGIN
    SELECT p.MRN, p.FirstName AS `First name`, p.LastName AS `Last name`, s.SessionDate AS `Session date`,
           d1.Diagnosis, d2.Diagnosis AS `Diagnosis two`, CONCAT(d.FirstName, ' ', d.LastName) AS Doctor, l.Location
    FROM Session s JOIN Patient p ON p.MRN = s.MRN
        LEFT JOIN Diagnosis d1 ON d1.DiagnosisId = s.DiagnosisIdOne LEFT JOIN Diagnosis d2 ON d2.DiagnosisId = s.DiagnosisIdTwo
        LEFT JOIN Doctor d ON d.Id = p.DoctorId LEFT JOIN Location l ON l.LocationId = p.Location
    WHERE FilterText(p.FirstName, FirstName) AND FilterText(p.LastName, LastName) AND FilterText(d1.Diagnosis, Diagnosis)
      AND FilterText(d2.Diagnosis, DiagnosisTwo) AND FilterText(CONCAT(d.FirstName, ' ', d.LastName), Doctor)
      AND FilterText(l.Location, Location)
    ORDER BY p.FirstName, p.LastName, s.SessionDate DESC;
END //

CREATE OR REPLACE PROCEDURE FilterSymptom(IN symptom VARCHAR(500), IN fromDate VARCHAR(100), IN toDate VARCHAR(100))
BEGIN
    SELECT p.MRN, p.FirstName AS `First name`, p.LastName AS `Last name`, m.Symptom, x.SymptomDate AS `Date`
    FROM PatientSymptom x JOIN Session s ON s.Id = x.SessionId JOIN Patient p ON p.MRN = s.MRN
        LEFT JOIN Symptom m ON m.SymptomId = x.SymptomId
    WHERE FilterText(m.Symptom, symptom) AND FilterDate(x.SymptomDate, fromDate, toDate)
    ORDER BY x.SymptomDate DESC;
END //

CREATE OR REPLACE PROCEDURE FilterMicrobiology(IN microbiology VARCHAR(500), IN bodySite VARCHAR(500), IN result VARCHAR(500),
    IN fromDate VARCHAR(100), IN toDate VARCHAR(100))
BEGIN
    SELECT p.MRN, p.FirstName AS `First name`, p.LastName AS `Last name`, m.Microbiology, x.MicrobiologyDate AS `Date`,
           x.BodySite AS `Body site`, x.Result
    FROM PatientMicrobiology x JOIN Session s ON s.Id = x.SessionId JOIN Patient p ON p.MRN = s.MRN
        LEFT JOIN Microbiology m ON m.MicrobiologyId = x.MicrobiologyId
    WHERE FilterText(m.Microbiology, microbiology) AND FilterText(x.BodySite, bodySite) AND FilterText(x.Result, result)
      AND FilterDate(x.MicrobiologyDate, fromDate, toDate)
    ORDER BY x.MicrobiologyDate DESC;
END //

CREATE OR REPLACE PROCEDURE FilterPathology(IN pathology VARCHAR(500), IN findings VARCHAR(500), IN fromDate VARCHAR(100),
    IN toDate VARCHAR(100))
BEGIN
    SELECT p.MRN, p.FirstName AS `First name`, p.LastName AS `Last name`, m.Pathology, x.PathologyDate AS `Date`, x.Findings
    FROM PatientPathology x JOIN Session s ON s.Id = x.SessionId JOIN Patient p ON p.MRN = s.MRN
        LEFT JOIN Pathology m ON m.PathologyId = x.PathologyId
    WHERE FilterText(m.Pathology, pathology) AND FilterText(x.Findings, findings) AND FilterDate(x.PathologyDate, fromDate, toDate)
    ORDER BY x.PathologyDate DESC;
END //

CREATE OR REPLACE PROCEDURE FilterRadiology(IN radiology VARCHAR(500), IN bodySite VARCHAR(500), IN indication VARCHAR(500),
    IN findings VARCHAR(500), IN fromDate VARCHAR(100), IN toDate VARCHAR(100))
BEGIN
    SELECT p.MRN, p.FirstName AS `First name`, p.LastName AS `Last name`, m.Radiology, x.RadiologyDate AS `Date`,
           x.BodySite AS `Body site`, x.Indication, x.Findings
    FROM PatientRadiology x JOIN Session s ON s.Id = x.SessionId JOIN Patient p ON p.MRN = s.MRN
        LEFT JOIN Radiology m ON m.RadiologyId = x.RadiologyId
    WHERE FilterText(m.Radiology, radiology) AND FilterText(x.BodySite, bodySite) AND FilterText(x.Indication, indication)
      AND FilterText(x.Findings, findings) AND FilterDate(x.RadiologyDate, fromDate, toDate)
    ORDER BY x.RadiologyDate DESC;
END //

CREATE OR REPLACE PROCEDURE FilterSurgery(IN surgery VARCHAR(500), IN doneby VARCHAR(200), IN complication VARCHAR(500),
    IN operativeNotes VARCHAR(500), IN fromDate VARCHAR(100), IN toDate VARCHAR(100))
BEGIN
    SELECT p.MRN, p.FirstName AS `First name`, p.LastName AS `Last name`, m.Surgery, x.SurgeryDate AS `Date`,
           x.DoneBy AS `Done by`, x.Complication, x.OperativeNotes AS `Operative notes`
    FROM PatientSurgery x JOIN Session s ON s.Id = x.SessionId JOIN Patient p ON p.MRN = s.MRN
        LEFT JOIN Surgery m ON m.SurgeryId = x.SurgeryId
    WHERE FilterText(m.Surgery, surgery) AND FilterText(x.DoneBy, doneby) AND FilterText(x.Complication, complication)
      AND FilterText(x.OperativeNotes, operativeNotes) AND FilterDate(x.SurgeryDate, fromDate, toDate)
    ORDER BY x.SurgeryDate DESC;
END //

CREATE OR REPLACE PROCEDURE FilterIntervention(IN inter VARCHAR(500), IN doneby VARCHAR(200), IN complication VARCHAR(500),
    IN operativeNotes VARCHAR(500), IN fromDate VARCHAR(100), IN toDate VARCHAR(100))
BEGIN
    SELECT p.MRN, p.FirstName AS `First name`, p.LastName AS `Last name`, m.InterventionalProcedure AS `Interventional procedure`,
           x.InterventionalDate AS `Date`, x.DoneBy AS `Done by`, x.Complication, x.OperativeNotes AS `Operative notes`
    FROM PatientInterventional x JOIN Session s ON s.Id = x.SessionId JOIN Patient p ON p.MRN = s.MRN
        LEFT JOIN InterventionalProcedure m ON m.InterventionalProcedureId = x.InterventionalId
    WHERE FilterText(m.InterventionalProcedure, inter) AND FilterText(x.DoneBy, doneby) AND FilterText(x.Complication, complication)
      AND FilterText(x.OperativeNotes, operativeNotes) AND FilterDate(x.InterventionalDate, fromDate, toDate)
    ORDER BY x.InterventionalDate DESC;
END //

CREATE OR REPLACE PROCEDURE FilterEndoscopy(IN endoscopy VARCHAR(500), IN doneby VARCHAR(200), IN indication VARCHAR(500),
    IN complication VARCHAR(500), IN result VARCHAR(500), IN fromDate VARCHAR(100), IN toDate VARCHAR(100))
BEGIN
    SELECT p.MRN, p.FirstName AS `First name`, p.LastName AS `Last name`, m.Endoscopy, x.EndoscopyDate AS `Date`,
           x.DoneBy AS `Done by`, x.Indication, x.Complication, x.Result
    FROM PatientEndoscopy x JOIN Session s ON s.Id = x.SessionId JOIN Patient p ON p.MRN = s.MRN
        LEFT JOIN Endoscopy m ON m.EndoscopyId = x.EndoscopyId
    WHERE FilterText(m.Endoscopy, endoscopy) AND FilterText(x.DoneBy, doneby) AND FilterText(x.Indication, indication)
      AND FilterText(x.Complication, complication) AND FilterText(x.Result, result) AND FilterDate(x.EndoscopyDate, fromDate, toDate)
    ORDER BY x.EndoscopyDate DESC;
END //

-- Medication is a session's record of 006_records.sql (PatientMedication); doctor is who prescribed it.
CREATE OR REPLACE PROCEDURE FilterMedication(IN medication VARCHAR(500), IN doctor VARCHAR(200), IN fromDate VARCHAR(100),
    IN toDate VARCHAR(100))
BEGIN
    SELECT p.MRN, p.FirstName AS `First name`, p.LastName AS `Last name`, m.Medication, x.MedicationDate AS `Date`,
           x.MedicationStopDate AS `Stop date`, x.Dose, x.Frequency, x.RouteOfAdministration AS `Route`, x.DateStatus AS Status,
           CONCAT(d.FirstName, ' ', d.LastName) AS Doctor
    FROM PatientMedication x JOIN Session s ON s.Id = x.SessionId JOIN Patient p ON p.MRN = s.MRN
        LEFT JOIN Medication m ON m.MedicationId = x.MedicationId LEFT JOIN Doctor d ON d.Id = x.DoctorId
    WHERE FilterText(m.Medication, medication) AND FilterText(CONCAT(d.FirstName, ' ', d.LastName), doctor)
      AND FilterDate(x.MedicationDate, fromDate, toDate)
    ORDER BY x.MedicationDate DESC;
END //

DELIMITER ;
