-- The four tables that ISurveyU.Data reads and writes. Plain SQL that SQL Server and PostgreSQL
-- both accept; no foreign keys, since a sheet's row is deleted before its questions.
CREATE TABLE UserInfo (
    UserId varchar(50) NOT NULL PRIMARY KEY,
    Password varchar(50) NOT NULL,
    Email varchar(100),
    Blog varchar(200),
    QQMSN varchar(100),
    NumberOfSheetHasBefore int NOT NULL,
    IsAdmin bit NOT NULL
);

CREATE TABLE SheetInfo (
    SheetId varchar(60) NOT NULL PRIMARY KEY,
    OwnerId varchar(50) NOT NULL,
    Title varchar(200) NOT NULL,
    Description varchar(1000) NOT NULL,
    TotalVisited int NOT NULL,
    Tag1 varchar(50) NOT NULL,
    Tag2 varchar(50) NOT NULL,
    Tag3 varchar(50) NOT NULL
);

CREATE TABLE QuestionInfo (
    QuestionId varchar(70) NOT NULL PRIMARY KEY,
    SheetId varchar(60) NOT NULL,
    Title varchar(500) NOT NULL,
    Style int NOT NULL
);

CREATE TABLE ItemInfo (
    ItemId varchar(80) NOT NULL PRIMARY KEY,
    QuestionId varchar(70) NOT NULL,
    Title varchar(500) NOT NULL,
    TotalSelected int NOT NULL
);
