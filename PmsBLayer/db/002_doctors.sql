-- PMS schema on MariaDB: doctors, their specializations, sign-in and passwords.
SET sql_mode = '';
DELIMITER //

CREATE TABLE IF NOT EXISTS Specialization (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    Specialization VARCHAR(200) NOT NULL
) //

CREATE TABLE IF NOT EXISTS Doctor (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    FirstName VARCHAR(100) NOT NULL,
    LastName VARCHAR(100) NOT NULL,
    Institution VARCHAR(200),
    SpecializationId INT,
    Mobile VARCHAR(50),
    Telephone VARCHAR(50),
    Email VARCHAR(200),
    UserName VARCHAR(100) NOT NULL UNIQUE,
    Password VARCHAR(100) NOT NULL,
    Status VARCHAR(20) NOT NULL
) //

CREATE OR REPLACE PROCEDURE GetAllDoctor()
BEGIN
    SELECT Id, FirstName, LastName, Status FROM Doctor ORDER BY FirstName, LastName;
END //

CREATE OR REPLACE PROCEDURE GetAllDoctorsName()
BEGIN
    SELECT Id, CONCAT(FirstName, ' ', LastName) AS Name FROM Doctor ORDER BY FirstName, LastName;
END //

CREATE OR REPLACE PROCEDURE GetSpecialization()
BEGIN
    SELECT Id, Specialization FROM Specialization ORDER BY Specialization;
END //

CREATE OR REPLACE PROCEDURE GetSpecializationById(IN id VARCHAR(20))
BEGIN
    SELECT s.Id, s.Specialization FROM Specialization s WHERE s.Id = id;
END //

CREATE OR REPLACE PROCEDURE GetDoctorById(IN id VARCHAR(20))
BEGIN
    SELECT d.Id, d.FirstName, d.LastName, d.Institution, d.SpecializationId, d.Mobile, d.Telephone,
           d.Email, d.UserName, d.Password, d.Status
    FROM Doctor d WHERE d.Id = id;
END //

-- The doctor whose user name and password ("id") these are; no row when they do not match.
CREATE OR REPLACE PROCEDURE CheckPassword(IN id VARCHAR(100), IN userName VARCHAR(100))
BEGIN
    SELECT d.Id, d.FirstName, d.LastName, d.Status FROM Doctor d
    WHERE d.UserName = userName AND BINARY d.Password = BINARY id;
END //

CREATE OR REPLACE PROCEDURE UpdatePassword(IN Id VARCHAR(20), IN Password VARCHAR(100))
BEGIN
    UPDATE Doctor d SET d.Password = Password WHERE d.Id = Id;
END //

CREATE OR REPLACE PROCEDURE InsertDoctor(IN FirstName VARCHAR(100), IN LastName VARCHAR(100),
    IN Institution VARCHAR(200), IN SpecializationId VARCHAR(20), IN Mobile VARCHAR(50),
    IN Telephone VARCHAR(50), IN Email VARCHAR(200), IN UserName VARCHAR(100),
    IN Password VARCHAR(100), IN Status VARCHAR(20))
BEGIN
    INSERT INTO Doctor (FirstName, LastName, Institution, SpecializationId, Mobile, Telephone, Email, UserName, Password, Status)
    VALUES (FirstName, LastName, Institution, NULLIF(SpecializationId, ''), Mobile, Telephone, Email, UserName, Password, Status);
END //

CREATE OR REPLACE PROCEDURE UpdateDoctor(IN FirstName VARCHAR(100), IN LastName VARCHAR(100),
    IN Institution VARCHAR(200), IN SpecializationId VARCHAR(20), IN Mobile VARCHAR(50),
    IN Telephone VARCHAR(50), IN Email VARCHAR(200), IN UserName VARCHAR(100),
    IN Password VARCHAR(100), IN Status VARCHAR(20), IN Id VARCHAR(20))
BEGIN
    UPDATE Doctor d SET d.FirstName = FirstName, d.LastName = LastName, d.Institution = Institution,
        d.SpecializationId = NULLIF(SpecializationId, ''), d.Mobile = Mobile, d.Telephone = Telephone,
        d.Email = Email, d.UserName = UserName, d.Password = Password, d.Status = Status
    WHERE d.Id = Id;
END //

DELIMITER ;
INSERT INTO Specialization (Specialization)
SELECT s FROM (SELECT 'General Medicine' AS s UNION ALL SELECT 'Gastroenterology' UNION ALL SELECT 'Hepatology'
    UNION ALL SELECT 'Surgery' UNION ALL SELECT 'Radiology' UNION ALL SELECT 'Pathology') v
WHERE NOT EXISTS (SELECT 1 FROM Specialization);
