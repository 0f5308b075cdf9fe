-- SQLite schema of the ProjectManagement database; the model in ProjectManagement.ssdl maps these tables.
CREATE TABLE Initiative (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Name NVARCHAR(255),
    Budget DECIMAL(19,4) NOT NULL DEFAULT 0,
    StartDate DATETIME,
    EndDate DATETIME
);

CREATE TABLE WeeklyStatus (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    WeekOf DATETIME NOT NULL,
    Cost DECIMAL(19,4) NOT NULL DEFAULT 0,
    InitiativeId INTEGER REFERENCES Initiative (Id),
    ActiveDefectCount INTEGER,
    ResolvedDefectCount INTEGER,
    ClosedDefectCount INTEGER,
    OtherDefectCount INTEGER
);

CREATE TABLE Deliverable (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Name NVARCHAR(255),
    IsCompleted BIT NOT NULL DEFAULT 0,
    WeeklyStatusId INTEGER REFERENCES WeeklyStatus (Id)
);
