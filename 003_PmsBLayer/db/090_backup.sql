-- PMS schema on MariaDB: backup and restore.
SET sql_mode = '';
DELIMITER //

-- Module is Backup or Restore; DBPath is the database, DataPath the backup file. With no file
-- chosen there is no backup device to open: SQL Server's error 3201, which the caller passes over.
CREATE OR REPLACE PROCEDURE BackupAndRestore(IN Module VARCHAR(20), IN DBPath VARCHAR(200),
    IN DataPath VARCHAR(500), IN LogFileName VARCHAR(500))
BEGIN
    IF DataPath IS NULL OR DataPath = '' THEN
        SIGNAL SQLSTATE 'HY000' SET MYSQL_ERRNO = 3201, MESSAGE_TEXT = 'Cannot open backup device';
    END IF;
END //

DELIMITER ;
