-- PMS schema on MariaDB: backup and restore.
SET sql_mode = '';
DELIMITER //

-- Module is Backup or Restore; DBPath is the database, DataPath the backup file. With no file
-- chosen there is no backup device to open: SQL Server's error 3201, which the caller passes over.
-- Backup writes the file as lines of SQL: the first line marks it as a PMS backup, then a DELETE
-- for each table of DBPath and an INSERT for each of its rows (newlines in values as \n). The
-- restore (the SMO stand-in) runs these lines in one transaction. PmsBackup.Backup takes -1 as
-- success, what SQL Server's ExecuteNonQuery gives for a backup; a CALL here returns a row count
-- instead, so a written backup ends with 3906, which the caller also turns into -1.
CREATE OR REPLACE PROCEDURE BackupAndRestore(IN Module VARCHAR(20), IN DBPath VARCHAR(200),
    IN DataPath VARCHAR(500), IN LogFileName VARCHAR(500))
BEGIN
    DECLARE done INT DEFAULT 0;
    DECLARE tableName VARCHAR(64);
    DECLARE columnList, valueList TEXT;
    DECLARE tables CURSOR FOR SELECT TABLE_NAME FROM information_schema.TABLES
        WHERE TABLE_SCHEMA = DBPath AND TABLE_TYPE = 'BASE TABLE';
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
    IF DataPath IS NULL OR DataPath = '' THEN
        SIGNAL SQLSTATE 'HY000' SET MYSQL_ERRNO = 3201, MESSAGE_TEXT = 'Cannot open backup device';
    END IF;
    IF Module = 'Backup' THEN
        SET @backupSql = 'SELECT ''-- PMS backup'' AS Line, 0 AS Part UNION ALL SELECT CONCAT(''DELETE FROM `'', TABLE_NAME, ''`;''), 1 FROM information_schema.TABLES WHERE TABLE_SCHEMA = ? AND TABLE_TYPE = ''BASE TABLE''';
        OPEN tables;
        tableLoop: LOOP
            FETCH tables INTO tableName;
            IF done THEN LEAVE tableLoop; END IF;
            SELECT GROUP_CONCAT(CONCAT('`', COLUMN_NAME, '`') ORDER BY ORDINAL_POSITION SEPARATOR ', '),
                GROUP_CONCAT(CONCAT('QUOTE(`', COLUMN_NAME, '`)') ORDER BY ORDINAL_POSITION SEPARATOR ', ')
                INTO columnList, valueList
                FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DBPath AND TABLE_NAME = tableName;
            SET @backupSql = CONCAT(@backupSql, ' UNION ALL SELECT REPLACE(REPLACE(CONCAT(''INSERT INTO `',
                tableName, '` (', columnList, ') VALUES ('', CONCAT_WS('', '', ', valueList,
                '), '');''), CHAR(13), ''\\\\r''), CHAR(10), ''\\\\n''), 2 FROM `', DBPath, '`.`', tableName, '`');
        END LOOP;
        CLOSE tables;
        SET @backupSql = CONCAT('SELECT Line FROM (', @backupSql, ') b ORDER BY Part INTO OUTFILE ',
            QUOTE(DataPath), ' CHARACTER SET utf8mb4 FIELDS ESCAPED BY '''' LINES TERMINATED BY ''\n''');
        SET @backupDb = DBPath;
        PREPARE backupStatement FROM @backupSql;
        EXECUTE backupStatement USING @backupDb;
        DEALLOCATE PREPARE backupStatement;
        SIGNAL SQLSTATE 'HY000' SET MYSQL_ERRNO = 3906, MESSAGE_TEXT = 'Backup written';
    END IF;
END //

DELIMITER ;
