-- PMS schema on MariaDB, part 1: the date conversion and the database version.
-- Each file can be loaded again over an existing database: tables and rows are only added
-- when missing, and procedures are replaced.
SET sql_mode = '';
DELIMITER //

-- Every parameter is VARCHAR. A date comes as the forms send it: string.Format("{0:dd/MMMM/yyyy}")
-- ("13/December/2026"), a DateTimePicker's text ("Sunday, December 13, 2026" or "12/13/2026"),
-- DateTime.ToString() ("12/13/2026 10:30:00 PM") or ISO ("2026-12-13").
CREATE OR REPLACE FUNCTION PmsDate(Value VARCHAR(100)) RETURNS DATETIME DETERMINISTIC
BEGIN
    DECLARE v VARCHAR(100) DEFAULT TRIM(Value);
    IF v IS NULL OR v = '' THEN RETURN NULL; END IF;
    IF v REGEXP '^[0-9]{1,2}/[A-Za-z]+/[0-9]{4}' THEN RETURN STR_TO_DATE(v, '%d/%M/%Y'); END IF;
    IF v REGEXP '^[A-Za-z]+, [A-Za-z]+ [0-9]{1,2}, [0-9]{4}$' THEN RETURN STR_TO_DATE(v, '%W, %M %e, %Y'); END IF;
    IF v REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4} [0-9]{1,2}:[0-9]{2}:[0-9]{2} [AP]M$' THEN RETURN STR_TO_DATE(v, '%c/%e/%Y %r'); END IF;
    IF v REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4}' THEN RETURN STR_TO_DATE(v, '%c/%e/%Y'); END IF;
    IF v REGEXP '^[0-9]{4}-[0-9]{2}-[0-9]{2}' THEN RETURN CAST(v AS DATETIME); END IF;
    RETURN NULL;
END //

CREATE TABLE IF NOT EXISTS Version (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    Version VARCHAR(20) NOT NULL
) //

-- One master list per module: the list's rows. Later files add their modules' branches.
CREATE OR REPLACE PROCEDURE GetItem(IN Module VARCHAR(100))
BEGIN
    IF Module = 'GetVersion' THEN
        SELECT Version FROM Version ORDER BY Id DESC LIMIT 1;
    END IF;
END //

-- Adds an item to the master list that Module names.
CREATE OR REPLACE PROCEDURE InsertItems(IN Module VARCHAR(100), IN Item VARCHAR(500))
BEGIN
    IF Module = 'Version' THEN
        INSERT INTO Version (Version) VALUES (Item);
    END IF;
END //

DELIMITER ;
INSERT INTO Version (Version) SELECT '1' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Version);
