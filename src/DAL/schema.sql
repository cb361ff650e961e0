CREATE TABLE IF NOT EXISTS Admins (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  UserName VARCHAR(100) NOT NULL,
  Password VARCHAR(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS ConferencePeople (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdConference DECIMAL(18, 0) NOT NULL,
  NationalCode VARCHAR(20) NOT NULL,
  FirstName VARCHAR(100) NOT NULL,
  LastName VARCHAR(100) NOT NULL,
  RegisterDate DATETIME NOT NULL
);

CREATE OR REPLACE PROCEDURE Conference_GetPeopleList(IN IdConference DECIMAL(18, 0))
  SELECT p.FirstName, p.LastName, p.NationalCode, p.IdConference
  FROM ConferencePeople p
  WHERE p.IdConference = IdConference;
