-- PMS schema on MariaDB: the procedures that dispatch on a module key. Each key a caller
-- passes has its own IF branch, in the section of the part that uses it.
SET sql_mode = '';
DELIMITER //

-- One master list or item set per module key: its rows.
CREATE OR REPLACE PROCEDURE GetItem(IN Module VARCHAR(100))
BEGIN
    -- base
    IF Module = 'GetVersion' THEN
        SELECT Version FROM Version ORDER BY Id DESC LIMIT 1;
    END IF;
    -- doctors (issue 3)
    -- patients (issue 4)
    -- settings (issue 5)
    -- sessions (issue 6)
    -- tests, signs, medication, notes (issue 7)
    -- calculators (issue 8)
    -- reports and backup
END //

-- The rows of one module key for one id; for a master item, its uses (a row means still in use).
CREATE OR REPLACE PROCEDURE LoadItemByID(IN Module VARCHAR(100), IN FirstId VARCHAR(100))
BEGIN
    -- base
    -- doctors (issue 3)
    -- patients (issue 4)
    -- settings (issue 5)
    -- sessions (issue 6)
    -- tests, signs, medication, notes (issue 7)
    -- calculators (issue 8)
    -- reports and backup
END //

-- The rows of one module key for two ids.
CREATE OR REPLACE PROCEDURE LoadItem(IN Module VARCHAR(100), IN First VARCHAR(100), IN Second VARCHAR(100))
BEGIN
    -- base
    -- doctors (issue 3)
    -- patients (issue 4)
    -- settings (issue 5)
    -- sessions (issue 6)
    -- tests, signs, medication, notes (issue 7)
    -- calculators (issue 8)
    -- reports and backup
END //

-- A row when the item named is already there.
CREATE OR REPLACE PROCEDURE IsAlreadyAvailable(IN Item VARCHAR(100), IN name VARCHAR(500), IN nameTwo VARCHAR(500))
BEGIN
    -- base
    -- doctors (issue 3)
    -- patients (issue 4)
    -- settings (issue 5)
    -- sessions (issue 6)
    -- tests, signs, medication, notes (issue 7)
    -- calculators (issue 8)
    -- reports and backup
END //

-- A row when the item is already there on that date.
CREATE OR REPLACE PROCEDURE IsAlreadyAvailableWithDate(IN item VARCHAR(100), IN name VARCHAR(500), IN nameTwo VARCHAR(500), IN dateSymptom VARCHAR(100))
BEGIN
    -- base
    -- doctors (issue 3)
    -- patients (issue 4)
    -- settings (issue 5)
    -- sessions (issue 6)
    -- tests, signs, medication, notes (issue 7)
    -- calculators (issue 8)
    -- reports and backup
END //

-- Adds an item to the master list that Module names.
CREATE OR REPLACE PROCEDURE InsertItems(IN Module VARCHAR(100), IN Item VARCHAR(500))
BEGIN
    -- base
    IF Module = 'Version' THEN
        INSERT INTO Version (Version) VALUES (Item);
    END IF;
    -- doctors (issue 3)
    -- patients (issue 4)
    -- settings (issue 5)
    -- sessions (issue 6)
    -- tests, signs, medication, notes (issue 7)
    -- calculators (issue 8)
    -- reports and backup
END //

-- Adds a test, sign, parameter or value, as Module names.
CREATE OR REPLACE PROCEDURE InsertSignAndTest(IN Module VARCHAR(100), IN First VARCHAR(500), IN Second VARCHAR(500), IN Third VARCHAR(500))
BEGIN
    -- base
    -- doctors (issue 3)
    -- patients (issue 4)
    -- settings (issue 5)
    -- sessions (issue 6)
    -- tests, signs, medication, notes (issue 7)
    -- calculators (issue 8)
    -- reports and backup
END //

-- Deletes row IdTwo of the module (IdOne is the session id, or empty for master items).
CREATE OR REPLACE PROCEDURE DeleteEntryById(IN Module VARCHAR(100), IN IdOne VARCHAR(100), IN IdTwo VARCHAR(100))
BEGIN
    -- base
    -- doctors (issue 3)
    -- patients (issue 4)
    -- settings (issue 5)
    -- sessions (issue 6)
    -- tests, signs, medication, notes (issue 7)
    -- calculators (issue 8)
    -- reports and backup
END //

-- Finds doctors, as Entry names.
CREATE OR REPLACE PROCEDURE FindDoctor(IN Entry VARCHAR(100), IN Name VARCHAR(200), IN Specialization VARCHAR(100))
BEGIN
    -- base
    -- doctors (issue 3)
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
    -- patients (issue 4)
    -- settings (issue 5)
    -- sessions (issue 6)
    -- tests, signs, medication, notes (issue 7)
    -- calculators (issue 8)
    -- reports and backup
END //

DELIMITER ;
