-- The point rows of the APACHE II and Child-Pugh calculators: one row per choice of each input
-- (Type is the member of PmsBLayer.Apache or PmsBLayer.ChildPugh), read by GetApacheScore.
SET sql_mode = '';
DELIMITER //

CREATE TABLE IF NOT EXISTS ApacheScore (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    Type VARCHAR(50) NOT NULL,
    Name VARCHAR(100) NOT NULL,
    Point INT NOT NULL,
    Ord INT NOT NULL
) //

CREATE OR REPLACE PROCEDURE GetApacheScore(Type VARCHAR(50))
BEGIN
    SELECT s.Name, s.Point FROM ApacheScore s WHERE s.Type = Type ORDER BY s.Ord;
END //

DELIMITER ;
INSERT INTO ApacheScore (Type, Name, Point, Ord)
SELECT r.Type, r.Name, r.Point, r.Ord FROM (
              SELECT 'Age' Type, '44 or less' Name, 0 Point, 1 Ord
    UNION ALL SELECT 'Age', '45 - 54', 2, 2
    UNION ALL SELECT 'Age', '55 - 64', 3, 3
    UNION ALL SELECT 'Age', '65 - 74', 5, 4
    UNION ALL SELECT 'Age', '75 or more', 6, 5
    UNION ALL SELECT 'Temperature', '36 - 38.4', 0, 1
    UNION ALL SELECT 'Temperature', '41 or more', 4, 2
    UNION ALL SELECT 'Temperature', '39 - 40.9', 3, 3
    UNION ALL SELECT 'Temperature', '38.5 - 38.9', 1, 4
    UNION ALL SELECT 'Temperature', '34 - 35.9', 1, 5
    UNION ALL SELECT 'Temperature', '32 - 33.9', 2, 6
    UNION ALL SELECT 'Temperature', '30 - 31.9', 3, 7
    UNION ALL SELECT 'Temperature', '29.9 or less', 4, 8
    UNION ALL SELECT 'Arterial', '70 - 109', 0, 1
    UNION ALL SELECT 'Arterial', '160 or more', 4, 2
    UNION ALL SELECT 'Arterial', '130 - 159', 3, 3
    UNION ALL SELECT 'Arterial', '110 - 129', 2, 4
    UNION ALL SELECT 'Arterial', '50 - 69', 2, 5
    UNION ALL SELECT 'Arterial', '49 or less', 4, 6
    UNION ALL SELECT 'Heart', '70 - 109', 0, 1
    UNION ALL SELECT 'Heart', '180 or more', 4, 2
    UNION ALL SELECT 'Heart', '140 - 179', 3, 3
    UNION ALL SELECT 'Heart', '110 - 139', 2, 4
    UNION ALL SELECT 'Heart', '55 - 69', 2, 5
    UNION ALL SELECT 'Heart', '40 - 54', 3, 6
    UNION ALL SELECT 'Heart', '39 or less', 4, 7
    UNION ALL SELECT 'Respiratory', '12 - 24', 0, 1
    UNION ALL SELECT 'Respiratory', '50 or more', 4, 2
    UNION ALL SELECT 'Respiratory', '35 - 49', 3, 3
    UNION ALL SELECT 'Respiratory', '25 - 34', 1, 4
    UNION ALL SELECT 'Respiratory', '10 - 11', 1, 5
    UNION ALL SELECT 'Respiratory', '6 - 9', 2, 6
    UNION ALL SELECT 'Respiratory', '5 or less', 4, 7
    UNION ALL SELECT 'Oxygenation', 'FiO2 < 0.5: PaO2 over 70', 0, 1
    UNION ALL SELECT 'Oxygenation', 'FiO2 < 0.5: PaO2 61 - 70', 1, 2
    UNION ALL SELECT 'Oxygenation', 'FiO2 < 0.5: PaO2 55 - 60', 3, 3
    UNION ALL SELECT 'Oxygenation', 'FiO2 < 0.5: PaO2 under 55', 4, 4
    UNION ALL SELECT 'Oxygenation', 'FiO2 >= 0.5: A-aDO2 under 200', 0, 5
    UNION ALL SELECT 'Oxygenation', 'FiO2 >= 0.5: A-aDO2 200 - 349', 2, 6
    UNION ALL SELECT 'Oxygenation', 'FiO2 >= 0.5: A-aDO2 350 - 499', 3, 7
    UNION ALL SELECT 'Oxygenation', 'FiO2 >= 0.5: A-aDO2 500 or more', 4, 8
    UNION ALL SELECT 'pH', '7.33 - 7.49', 0, 1
    UNION ALL SELECT 'pH', '7.7 or more', 4, 2
    UNION ALL SELECT 'pH', '7.6 - 7.69', 3, 3
    UNION ALL SELECT 'pH', '7.5 - 7.59', 1, 4
    UNION ALL SELECT 'pH', '7.25 - 7.32', 2, 5
    UNION ALL SELECT 'pH', '7.15 - 7.24', 3, 6
    UNION ALL SELECT 'pH', 'under 7.15', 4, 7
    UNION ALL SELECT 'Sodium', '130 - 149', 0, 1
    UNION ALL SELECT 'Sodium', '180 or more', 4, 2
    UNION ALL SELECT 'Sodium', '160 - 179', 3, 3
    UNION ALL SELECT 'Sodium', '155 - 159', 2, 4
    UNION ALL SELECT 'Sodium', '150 - 154', 1, 5
    UNION ALL SELECT 'Sodium', '120 - 129', 2, 6
    UNION ALL SELECT 'Sodium', '111 - 119', 3, 7
    UNION ALL SELECT 'Sodium', '110 or less', 4, 8
    UNION ALL SELECT 'Potassium', '3.5 - 5.4', 0, 1
    UNION ALL SELECT 'Potassium', '7 or more', 4, 2
    UNION ALL SELECT 'Potassium', '6 - 6.9', 3, 3
    UNION ALL SELECT 'Potassium', '5.5 - 5.9', 1, 4
    UNION ALL SELECT 'Potassium', '3 - 3.4', 1, 5
    UNION ALL SELECT 'Potassium', '2.5 - 2.9', 2, 6
    UNION ALL SELECT 'Potassium', 'under 2.5', 4, 7
    UNION ALL SELECT 'Creatinine', '0.6 - 1.4', 0, 1
    UNION ALL SELECT 'Creatinine', '3.5 or more', 4, 2
    UNION ALL SELECT 'Creatinine', '2 - 3.4', 3, 3
    UNION ALL SELECT 'Creatinine', '1.5 - 1.9', 2, 4
    UNION ALL SELECT 'Creatinine', 'under 0.6', 2, 5
    UNION ALL SELECT 'Creatinine', '3.5 or more, acute renal failure', 8, 6
    UNION ALL SELECT 'Creatinine', '2 - 3.4, acute renal failure', 6, 7
    UNION ALL SELECT 'Creatinine', '1.5 - 1.9, acute renal failure', 4, 8
    UNION ALL SELECT 'Hematocrit', '30 - 45.9', 0, 1
    UNION ALL SELECT 'Hematocrit', '60 or more', 4, 2
    UNION ALL SELECT 'Hematocrit', '50 - 59.9', 2, 3
    UNION ALL SELECT 'Hematocrit', '46 - 49.9', 1, 4
    UNION ALL SELECT 'Hematocrit', '20 - 29.9', 2, 5
    UNION ALL SELECT 'Hematocrit', 'under 20', 4, 6
    UNION ALL SELECT 'WBC', '3 - 14.9', 0, 1
    UNION ALL SELECT 'WBC', '40 or more', 4, 2
    UNION ALL SELECT 'WBC', '20 - 39.9', 2, 3
    UNION ALL SELECT 'WBC', '15 - 19.9', 1, 4
    UNION ALL SELECT 'WBC', '1 - 2.9', 2, 5
    UNION ALL SELECT 'WBC', 'under 1', 4, 6
    UNION ALL SELECT 'Bilirubin', 'under 2', 1, 1
    UNION ALL SELECT 'Bilirubin', '2 - 3', 2, 2
    UNION ALL SELECT 'Bilirubin', 'over 3', 3, 3
    UNION ALL SELECT 'Albumin', 'over 3.5', 1, 1
    UNION ALL SELECT 'Albumin', '2.8 - 3.5', 2, 2
    UNION ALL SELECT 'Albumin', 'under 2.8', 3, 3
    UNION ALL SELECT 'INR', 'under 1.7', 1, 1
    UNION ALL SELECT 'INR', '1.7 - 2.3', 2, 2
    UNION ALL SELECT 'INR', 'over 2.3', 3, 3
    UNION ALL SELECT 'Ascites', 'None', 1, 1
    UNION ALL SELECT 'Ascites', 'Slight', 2, 2
    UNION ALL SELECT 'Ascites', 'Moderate', 3, 3
    UNION ALL SELECT 'Encephalopathy', 'None', 1, 1
    UNION ALL SELECT 'Encephalopathy', 'Grade 1 - 2', 2, 2
    UNION ALL SELECT 'Encephalopathy', 'Grade 3 - 4', 3, 3
) r WHERE NOT EXISTS (SELECT 1 FROM ApacheScore a WHERE a.Type = r.Type AND a.Name = r.Name);
