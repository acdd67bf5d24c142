-- PMS schema on MariaDB: the date conversion and the database version. The files load
-- in name order; 900_dispatch.sql holds the procedures that dispatch on a module key.
-- Each file can be loaded again over an existing database: tables and rows are only added
-- when missing, and procedures are replaced.
SET sql_mode = '';
DELIMITER //

-- Every parameter is VARCHAR. A date comes as the forms send it: string.Format("{0:dd/MMMM/yyyy}")
-- ("13/December/2026"), a DateTimePicker's text ("Sunday, December 13, 2026", "Sunday, 13 December 2026"
-- under the invariant culture, or "12/13/2026"),
-- DateTime.ToString() ("12/13/2026 10:30:00 PM") or ISO ("2026-12-13").
CREATE OR REPLACE FUNCTION PmsDate(Value VARCHAR(100)) RETURNS DATETIME DETERMINISTIC
BEGIN
    DECLARE v VARCHAR(100) DEFAULT TRIM(Value);
    IF v IS NULL OR v = '' THEN RETURN NULL; END IF;
    IF v REGEXP '^[0-9]{1,2}/[A-Za-z]+/[0-9]{4}' THEN RETURN STR_TO_DATE(v, '%d/%M/%Y'); END IF;
    IF v REGEXP '^[A-Za-z]+, [A-Za-z]+ [0-9]{1,2}, [0-9]{4}$' THEN RETURN STR_TO_DATE(v, '%W, %M %e, %Y'); END IF;
    IF v REGEXP '^[A-Za-z]+, [0-9]{1,2} [A-Za-z]+ [0-9]{4}$' THEN RETURN STR_TO_DATE(v, '%W, %e %M %Y'); END IF;
    IF v REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4} [0-9]{1,2}:[0-9]{2}:[0-9]{2} [AP]M$' THEN RETURN STR_TO_DATE(v, '%c/%e/%Y %r'); END IF;
    IF v REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4}' THEN RETURN STR_TO_DATE(v, '%c/%e/%Y'); END IF;
    IF v REGEXP '^[0-9]{4}-[0-9]{2}-[0-9]{2}' THEN RETURN CAST(v AS DATETIME); END IF;
    RETURN NULL;
END //

CREATE TABLE IF NOT EXISTS Version (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    Version VARCHAR(20) NOT NULL
) //

DELIMITER ;
INSERT INTO Version (Version) SELECT '1' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Version);
