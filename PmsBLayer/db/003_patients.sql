-- PMS schema on MariaDB: patients (the profile keyed by MRN), occupations, countries and
-- locations.
SET sql_mode = '';
DELIMITER //

CREATE TABLE IF NOT EXISTS Occupation (
    OccupationId INT AUTO_INCREMENT PRIMARY KEY,
    Occupation VARCHAR(200) NOT NULL
) //

CREATE TABLE IF NOT EXISTS Country (
    CountryId INT AUTO_INCREMENT PRIMARY KEY,
    Country VARCHAR(100) NOT NULL
) //

CREATE TABLE IF NOT EXISTS Location (
    LocationId INT AUTO_INCREMENT PRIMARY KEY,
    Location VARCHAR(100) NOT NULL
) //

-- Country, Location, OccupationId and DoctorId hold the ids of their lists.
CREATE TABLE IF NOT EXISTS Patient (
    MRN VARCHAR(40) PRIMARY KEY,
    FirstName VARCHAR(100) NOT NULL,
    LastName VARCHAR(100) NOT NULL,
    DOB DATETIME,
    NationalId VARCHAR(50),
    OccupationId INT,
    MartialStatus VARCHAR(20),
    Children VARCHAR(10),
    Mobile VARCHAR(50),
    Telephone VARCHAR(50),
    Email VARCHAR(200),
    Country INT,
    Address VARCHAR(500),
    Gender VARCHAR(10),
    BloodGroup VARCHAR(5),
    Height VARCHAR(10),
    Weight VARCHAR(10),
    Ename VARCHAR(200),
    Erelationship VARCHAR(100),
    Emobile VARCHAR(50),
    Etelephone VARCHAR(50),
    Observation VARCHAR(2000),
    Eemail VARCHAR(200),
    Location INT,
    DoctorId INT,
    Ward VARCHAR(50),
    Status VARCHAR(20),
    City VARCHAR(100),
    DateOfAdd DATETIME
) //

-- The next MRN: one more than the highest number in use.
CREATE OR REPLACE PROCEDURE GenMRN()
BEGIN
    SELECT CAST(IFNULL(MAX(CAST(MRN AS UNSIGNED)), 1000) + 1 AS CHAR) AS MRN FROM Patient;
END //

CREATE OR REPLACE PROCEDURE InsertPatientProfile(IN mrn VARCHAR(40), IN FirstName VARCHAR(100),
    IN LastName VARCHAR(100), IN DOB VARCHAR(100), IN NationalId VARCHAR(50), IN OccupationId VARCHAR(20),
    IN MartialStatus VARCHAR(20), IN Children VARCHAR(10), IN Mobile VARCHAR(50), IN Telephone VARCHAR(50),
    IN Email VARCHAR(200), IN Country VARCHAR(20), IN Address VARCHAR(500), IN Gender VARCHAR(10),
    IN BloodGroup VARCHAR(5), IN Height VARCHAR(10), IN Weight VARCHAR(10), IN Ename VARCHAR(200),
    IN Erelationship VARCHAR(100), IN Emobile VARCHAR(50), IN Etelephone VARCHAR(50),
    IN Observation VARCHAR(2000), IN Eemail VARCHAR(200), IN Location VARCHAR(20), IN DoctorId VARCHAR(20),
    IN Ward VARCHAR(50), IN Status VARCHAR(20), IN City VARCHAR(100), IN DateOfAdd VARCHAR(100))
BEGIN
    INSERT INTO Patient (MRN, FirstName, LastName, DOB, NationalId, OccupationId, MartialStatus, Children,
        Mobile, Telephone, Email, Country, Address, Gender, BloodGroup, Height, Weight, Ename, Erelationship,
        Emobile, Etelephone, Observation, Eemail, Location, DoctorId, Ward, Status, City, DateOfAdd)
    VALUES (mrn, FirstName, LastName, PmsDate(DOB), NationalId, NULLIF(OccupationId, ''), MartialStatus, Children,
        Mobile, Telephone, Email, NULLIF(Country, ''), Address, Gender, BloodGroup, Height, Weight, Ename, Erelationship,
        Emobile, Etelephone, Observation, Eemail, NULLIF(Location, ''), NULLIF(DoctorId, ''), Ward, Status, City,
        PmsDate(DateOfAdd));
END //

CREATE OR REPLACE PROCEDURE UpdatePatientProfile(IN mrn VARCHAR(40), IN FirstName VARCHAR(100),
    IN LastName VARCHAR(100), IN DOB VARCHAR(100), IN NationalId VARCHAR(50), IN OccupationId VARCHAR(20),
    IN MartialStatus VARCHAR(20), IN Children VARCHAR(10), IN Mobile VARCHAR(50), IN Telephone VARCHAR(50),
    IN Email VARCHAR(200), IN Country VARCHAR(20), IN Address VARCHAR(500), IN Gender VARCHAR(10),
    IN BloodGroup VARCHAR(5), IN Height VARCHAR(10), IN Weight VARCHAR(10), IN Ename VARCHAR(200),
    IN Erelationship VARCHAR(100), IN Emobile VARCHAR(50), IN Etelephone VARCHAR(50),
    IN Observation VARCHAR(2000), IN Eemail VARCHAR(200), IN Location VARCHAR(20), IN DoctorId VARCHAR(20),
    IN Ward VARCHAR(50), IN Status VARCHAR(20), IN City VARCHAR(100), IN DateOfAdd VARCHAR(100))
BEGIN
    UPDATE Patient p SET p.FirstName = FirstName, p.LastName = LastName, p.DOB = PmsDate(DOB),
        p.NationalId = NationalId, p.OccupationId = NULLIF(OccupationId, ''), p.MartialStatus = MartialStatus,
        p.Children = Children, p.Mobile = Mobile, p.Telephone = Telephone, p.Email = Email,
        p.Country = NULLIF(Country, ''), p.Address = Address, p.Gender = Gender, p.BloodGroup = BloodGroup,
        p.Height = Height, p.Weight = Weight, p.Ename = Ename, p.Erelationship = Erelationship,
        p.Emobile = Emobile, p.Etelephone = Etelephone, p.Observation = Observation, p.Eemail = Eemail,
        p.Location = NULLIF(Location, ''), p.DoctorId = NULLIF(DoctorId, ''), p.Ward = Ward, p.Status = Status,
        p.City = City, p.DateOfAdd = PmsDate(DateOfAdd)
    WHERE p.MRN = mrn;
END //

CREATE OR REPLACE PROCEDURE GetPatientById(IN Id VARCHAR(40))
BEGIN
    SELECT p.* FROM Patient p WHERE p.MRN = Id;
END //

CREATE OR REPLACE PROCEDURE GetAllPatient()
BEGIN
    SELECT p.MRN, p.FirstName AS `First Name`, p.LastName AS `Last Name`, p.Gender,
           DATE_FORMAT(p.DOB, '%d/%m/%Y') AS `Date of Birth`, p.Mobile, p.City,
           CONCAT(d.FirstName, ' ', d.LastName) AS Doctor, p.Ward, p.Status
    FROM Patient p LEFT JOIN Doctor d ON d.Id = p.DoctorId
    ORDER BY p.FirstName, p.LastName;
END //

-- The patients whose first or last name, or full name, starts with Name.
CREATE OR REPLACE PROCEDURE FindPatient(IN Name VARCHAR(200))
BEGIN
    SELECT p.MRN, p.FirstName AS `First Name`, p.LastName AS `Last Name`, p.Gender,
           DATE_FORMAT(p.DOB, '%d/%m/%Y') AS `Date of Birth`, p.Mobile, p.City
    FROM Patient p
    WHERE p.FirstName LIKE CONCAT(Name, '%') OR p.LastName LIKE CONCAT(Name, '%')
       OR CONCAT(p.FirstName, ' ', p.LastName) LIKE CONCAT(Name, '%')
    ORDER BY p.FirstName, p.LastName;
END //

CREATE OR REPLACE PROCEDURE GetAllCountry()
BEGIN
    SELECT CountryId, Country FROM Country ORDER BY Country;
END //

CREATE OR REPLACE PROCEDURE GetAllLocation()
BEGIN
    SELECT LocationId, Location FROM Location ORDER BY Location;
END //

DELIMITER ;
INSERT INTO Country (Country)
SELECT c FROM (SELECT 'Australia' AS c UNION ALL SELECT 'Bangladesh' UNION ALL SELECT 'Canada'
    UNION ALL SELECT 'Egypt' UNION ALL SELECT 'France' UNION ALL SELECT 'Germany' UNION ALL SELECT 'India'
    UNION ALL SELECT 'Kenya' UNION ALL SELECT 'Pakistan' UNION ALL SELECT 'Sri Lanka'
    UNION ALL SELECT 'United Arab Emirates' UNION ALL SELECT 'United Kingdom' UNION ALL SELECT 'United States') v
WHERE NOT EXISTS (SELECT 1 FROM Country);
INSERT INTO Location (Location)
SELECT l FROM (SELECT 'Outpatient Department' AS l UNION ALL SELECT 'Emergency Department'
    UNION ALL SELECT 'Inpatient Ward' UNION ALL SELECT 'Intensive Care Unit') v
WHERE NOT EXISTS (SELECT 1 FROM Location);
INSERT INTO Occupation (Occupation)
SELECT o FROM (SELECT 'Student' AS o UNION ALL SELECT 'Teacher' UNION ALL SELECT 'Farmer'
    UNION ALL SELECT 'Engineer' UNION ALL SELECT 'Retired' UNION ALL SELECT 'Unemployed') v
WHERE NOT EXISTS (SELECT 1 FROM Occupation);
