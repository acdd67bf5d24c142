-- PMS schema on MariaDB: the Settings lists: the master lists, symptoms, data types and
-- their values, tests and signs with their parameters.
SET sql_mode = '';
DELIMITER //

-- Master lists: table <Module> with columns <Module>Id and <Module> (Occupation is in
-- 003_patients.sql, Specialization in 002_doctors.sql with Id, Specialization).
CREATE TABLE IF NOT EXISTS Diagnosis (DiagnosisId INT AUTO_INCREMENT PRIMARY KEY, Diagnosis VARCHAR(500) NOT NULL) //
CREATE TABLE IF NOT EXISTS Microbiology (MicrobiologyId INT AUTO_INCREMENT PRIMARY KEY, Microbiology VARCHAR(500) NOT NULL) //
CREATE TABLE IF NOT EXISTS Medication (MedicationId INT AUTO_INCREMENT PRIMARY KEY, Medication VARCHAR(500) NOT NULL) //
CREATE TABLE IF NOT EXISTS Surgery (SurgeryId INT AUTO_INCREMENT PRIMARY KEY, Surgery VARCHAR(500) NOT NULL) //
CREATE TABLE IF NOT EXISTS Endoscopy (EndoscopyId INT AUTO_INCREMENT PRIMARY KEY, Endoscopy VARCHAR(500) NOT NULL) //
CREATE TABLE IF NOT EXISTS Pathology (PathologyId INT AUTO_INCREMENT PRIMARY KEY, Pathology VARCHAR(500) NOT NULL) //
CREATE TABLE IF NOT EXISTS Radiology (RadiologyId INT AUTO_INCREMENT PRIMARY KEY, Radiology VARCHAR(500) NOT NULL) //
CREATE TABLE IF NOT EXISTS InterventionalProcedure (InterventionalProcedureId INT AUTO_INCREMENT PRIMARY KEY, InterventionalProcedure VARCHAR(500) NOT NULL) //

CREATE TABLE IF NOT EXISTS SymptomCategory (SymptomCategoryId INT AUTO_INCREMENT PRIMARY KEY, SymptomCategory VARCHAR(200) NOT NULL) //
CREATE TABLE IF NOT EXISTS Symptom (
    SymptomId INT AUTO_INCREMENT PRIMARY KEY,
    SymptomCategoryId INT NOT NULL,
    Symptom VARCHAR(200) NOT NULL
) //

-- A data type is a kind of input (String, Text, Numeric, Integer) or a list of its values.
CREATE TABLE IF NOT EXISTS DataType (DataTypeId INT AUTO_INCREMENT PRIMARY KEY, DataType VARCHAR(100) NOT NULL) //
CREATE TABLE IF NOT EXISTS DataTypeValue (
    DataTypeValueId INT AUTO_INCREMENT PRIMARY KEY,
    DataTypeId INT NOT NULL,
    `Values` VARCHAR(200) NOT NULL
) //

CREATE TABLE IF NOT EXISTS Test (TestId INT AUTO_INCREMENT PRIMARY KEY, Test VARCHAR(200) NOT NULL) //
CREATE TABLE IF NOT EXISTS TestParameter (
    TestParameterId INT AUTO_INCREMENT PRIMARY KEY,
    TestId INT NOT NULL,
    TestParameters VARCHAR(200) NOT NULL,
    DataTypeId INT NOT NULL
) //
CREATE TABLE IF NOT EXISTS Sign (SignId INT AUTO_INCREMENT PRIMARY KEY, Sign VARCHAR(200) NOT NULL) //
CREATE TABLE IF NOT EXISTS SignParameter (
    SignParameterId INT AUTO_INCREMENT PRIMARY KEY,
    SignId INT NOT NULL,
    SignParameters VARCHAR(200) NOT NULL,
    DataTypeId INT NOT NULL
) //

-- True for the master lists that follow the <Module>Id, <Module> convention.
CREATE OR REPLACE FUNCTION MasterList(Module VARCHAR(100)) RETURNS BOOLEAN DETERMINISTIC
RETURN Module IN ('Diagnosis', 'Microbiology', 'Medication', 'Surgery', 'Endoscopy', 'Pathology',
    'Radiology', 'InterventionalProcedure', 'Occupation') //

-- Get, Find (by name), Insert or Delete (by id) on one master list. Module is a key MasterList
-- accepts, never typed text; the values go as parameters.
CREATE OR REPLACE PROCEDURE MasterItem(IN Action VARCHAR(20), IN Module VARCHAR(100), IN Id VARCHAR(100), IN Item VARCHAR(500))
BEGIN
    IF MasterList(Module) THEN
        IF Action = 'Get' THEN
            SET @sql = CONCAT('SELECT ', Module, 'Id, ', Module, ' FROM ', Module, ' ORDER BY ', Module);
            PREPARE stmt FROM @sql;
            EXECUTE stmt;
        ELSE
            SET @sql = CASE Action
                WHEN 'Find' THEN CONCAT('SELECT ', Module, 'Id FROM ', Module, ' WHERE ', Module, ' = ?')
                WHEN 'Insert' THEN CONCAT('INSERT INTO ', Module, ' (', Module, ') VALUES (?)')
                ELSE CONCAT('DELETE FROM ', Module, ' WHERE ', Module, 'Id = ?') END;
            PREPARE stmt FROM @sql;
            EXECUTE stmt USING IF(Action = 'Delete', Id, Item);
        END IF;
        DEALLOCATE PREPARE stmt;
    END IF;
END //

CREATE OR REPLACE PROCEDURE InsertSymptomCategory(IN Category VARCHAR(200))
BEGIN
    INSERT INTO SymptomCategory (SymptomCategory) VALUES (Category);
END //

CREATE OR REPLACE PROCEDURE InsertSymptom(IN categoryId VARCHAR(20), IN symptom VARCHAR(200))
BEGIN
    INSERT INTO Symptom (SymptomCategoryId, Symptom) VALUES (categoryId, symptom);
END //

CREATE OR REPLACE PROCEDURE InsertDataTypeValue(IN DataTypeId VARCHAR(20), IN DataTypeValue VARCHAR(200))
BEGIN
    INSERT INTO DataTypeValue (DataTypeId, `Values`) VALUES (DataTypeId, DataTypeValue);
END //

CREATE OR REPLACE PROCEDURE UpdateTestParameter(IN DataTypeId VARCHAR(20), IN TestParameters VARCHAR(200), IN TestParameterId VARCHAR(20))
BEGIN
    UPDATE TestParameter p SET p.DataTypeId = DataTypeId, p.TestParameters = TestParameters
    WHERE p.TestParameterId = TestParameterId;
END //

CREATE OR REPLACE PROCEDURE UpdateSignParameter(IN DataTypeId VARCHAR(20), IN SignParameters VARCHAR(200), IN SignParameterId VARCHAR(20))
BEGIN
    UPDATE SignParameter p SET p.DataTypeId = DataTypeId, p.SignParameters = SignParameters
    WHERE p.SignParameterId = SignParameterId;
END //

-- Every test and sign parameter with its data type and that type's values (Choose datatype).
CREATE OR REPLACE PROCEDURE GetParamValues()
BEGIN
    SELECT 'Test' AS Module, p.TestParameterId AS ParameterId, t.Test AS `Test / Sign`,
           p.TestParameters AS Parameter, d.DataType AS `Data type`,
           GROUP_CONCAT(v.`Values` ORDER BY v.DataTypeValueId SEPARATOR ', ') AS `Values`
    FROM TestParameter p JOIN Test t ON t.TestId = p.TestId
    LEFT JOIN DataType d ON d.DataTypeId = p.DataTypeId
    LEFT JOIN DataTypeValue v ON v.DataTypeId = p.DataTypeId
    GROUP BY p.TestParameterId
    UNION ALL
    SELECT 'Sign', p.SignParameterId, s.Sign, p.SignParameters, d.DataType,
           GROUP_CONCAT(v.`Values` ORDER BY v.DataTypeValueId SEPARATOR ', ')
    FROM SignParameter p JOIN Sign s ON s.SignId = p.SignId
    LEFT JOIN DataType d ON d.DataTypeId = p.DataTypeId
    LEFT JOIN DataTypeValue v ON v.DataTypeId = p.DataTypeId
    GROUP BY p.SignParameterId
    ORDER BY 1, 3, 4;
END //

DELIMITER ;
-- The kinds of input SignTestView lays out.
INSERT INTO DataType (DataType)
SELECT k FROM (SELECT 'String' AS k UNION ALL SELECT 'Text' UNION ALL SELECT 'Numeric' UNION ALL SELECT 'Integer') v
WHERE NOT EXISTS (SELECT 1 FROM DataType d WHERE d.DataType = v.k);
