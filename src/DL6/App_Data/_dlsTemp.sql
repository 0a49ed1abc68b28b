-- The template database that UserDB copies to dlssdb.mdb on first use. The build makes
-- App_Data/_dlsTemp.mdb from this file with sqlite3. Dates are text "yyyy-MM-dd HH:mm:ss".
-- Text compares without regard to case, as in Jet.
-- Write-ahead logging lets one connection write while another reads, as Jet does.
PRAGMA journal_mode=WAL;
CREATE TABLE CompanyTable (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  CompanyName TEXT COLLATE NOCASE,
  ServerUserId INTEGER
);
CREATE TABLE JobTable (
  JobID INTEGER PRIMARY KEY AUTOINCREMENT,
  CompanyId INTEGER,
  ProjectName TEXT COLLATE NOCASE,
  DateInstalled DATETIME,
  DateRemoved DATETIME,
  BuildingTypeID SMALLINT DEFAULT 0,
  BuildingSizeID SMALLINT DEFAULT 0,
  NumberOfShifts SMALLINT DEFAULT 1,
  ServerUserId INTEGER,
  ServerJobID INTEGER DEFAULT 0,
  DateSent DATETIME,
  DateModified DATETIME DEFAULT (datetime('now', 'localtime'))
);
CREATE TABLE DataLoggerTable (
  DataLoggerID INTEGER PRIMARY KEY AUTOINCREMENT,
  JobID INTEGER,
  SerialNumber TEXT COLLATE NOCASE,
  RoomLocation TEXT COLLATE NOCASE,
  AreaTypeID SMALLINT DEFAULT 0,
  Delay SMALLINT DEFAULT 0,
  ExistingWattage INTEGER DEFAULT 0,
  RetrofitWattage INTEGER DEFAULT 0,
  AddShift BOOLEAN DEFAULT 0,
  GroupID SMALLINT DEFAULT 0,
  InstallDate DATETIME,
  RemovalDate DATETIME,
  ShiftDays INTEGER DEFAULT 0,
  ShiftHours INTEGER DEFAULT 0,
  ShiftMin INTEGER DEFAULT 0,
  LoggerDateTime DATETIME,
  SystemDateTime DATETIME,
  StartOfUsedData DATETIME,
  EndOfUsedData DATETIME,
  Exclude BOOLEAN DEFAULT 0,
  ServerLogID INTEGER DEFAULT 0
);
CREATE TABLE MemoryDataTable (
  MemoryId INTEGER PRIMARY KEY AUTOINCREMENT,
  DataLoggerID INTEGER,
  DateAndTime DATETIME,
  Light BOOLEAN,
  Occupancy BOOLEAN
);
CREATE INDEX MemoryDataLogger ON MemoryDataTable (DataLoggerID);
CREATE TABLE GroupTable (
  GroupID INTEGER PRIMARY KEY AUTOINCREMENT,
  JobID INTEGER,
  GroupName TEXT COLLATE NOCASE,
  Location TEXT COLLATE NOCASE,
  AreaTypeID SMALLINT DEFAULT 0,
  Delay SMALLINT DEFAULT 0,
  ExistingWattage INTEGER DEFAULT 0,
  RetrofitWattage INTEGER DEFAULT 0,
  InstallDate DATETIME,
  RemovalDate DATETIME,
  ServerId INTEGER DEFAULT 0
);
CREATE TABLE AreaTypeTable (
  AreaTypeID INTEGER PRIMARY KEY AUTOINCREMENT,
  AreaType TEXT COLLATE NOCASE,
  AreaCode TEXT COLLATE NOCASE,
  Fixed BOOLEAN DEFAULT 0
);
CREATE TABLE BuildingTypeTable (
  BuildingTypeID INTEGER PRIMARY KEY AUTOINCREMENT,
  BuildingType TEXT COLLATE NOCASE,
  Code TEXT COLLATE NOCASE,
  Fixed BOOLEAN DEFAULT 0
);
CREATE TABLE BuildingSizeTable (
  BuildingSizeID INTEGER PRIMARY KEY AUTOINCREMENT,
  BuildingSize TEXT COLLATE NOCASE
);
CREATE TABLE Utility (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  CompanyName TEXT COLLATE NOCASE,
  Standard BOOLEAN DEFAULT 0
);
CREATE TABLE UtilitySchemeTable (
  SchemeID INTEGER PRIMARY KEY AUTOINCREMENT,
  UtilityId INTEGER,
  ScheduleName TEXT COLLATE NOCASE,
  StandardRate BOOLEAN DEFAULT 0
);
CREATE TABLE RateTypeTable (
  RateTypeID INTEGER PRIMARY KEY AUTOINCREMENT,
  RateType TEXT COLLATE NOCASE
);
CREATE TABLE UtilityRatesTable (
  RateID INTEGER PRIMARY KEY AUTOINCREMENT,
  SchemeID INTEGER,
  RateTypeID SMALLINT,
  ConsumptionRate REAL DEFAULT 0,
  DemandRate REAL DEFAULT 0,
  Sunday TEXT, Monday TEXT, Tuesday TEXT, Wednesday TEXT, Thursday TEXT, Friday TEXT, Saturday TEXT
);
CREATE TABLE JobRatesTable (
  RateID INTEGER PRIMARY KEY AUTOINCREMENT,
  JobID INTEGER,
  SchemeID INTEGER,
  RateTypeID SMALLINT,
  ConsumptionRate REAL DEFAULT 0,
  DemandRate REAL DEFAULT 0,
  Sunday TEXT, Monday TEXT, Tuesday TEXT, Wednesday TEXT, Thursday TEXT, Friday TEXT, Saturday TEXT
);

INSERT INTO BuildingSizeTable (BuildingSize) VALUES ('Under 10,000 sq ft'), ('10,000 - 50,000 sq ft'), ('50,000 - 100,000 sq ft'), ('Over 100,000 sq ft');
INSERT INTO BuildingTypeTable (BuildingType, Code, Fixed) VALUES ('Office', 'OF', 1), ('Retail', 'RT', 1), ('School', 'SC', 1), ('Warehouse', 'WH', 1), ('Hospital', 'HS', 1);
INSERT INTO AreaTypeTable (AreaType, AreaCode, Fixed) VALUES ('Private Office', 'PO', 1), ('Open Office', 'OO', 1), ('Conference Room', 'CR', 1), ('Restroom', 'RR', 1), ('Corridor', 'CO', 1), ('Storage', 'ST', 1), ('Classroom', 'CL', 1);
INSERT INTO RateTypeTable (RateType) VALUES ('On Peak'), ('Mid Peak'), ('Off Peak');
INSERT INTO Utility (CompanyName, Standard) VALUES ('Standard Electric', 1);
INSERT INTO UtilitySchemeTable (UtilityId, ScheduleName, StandardRate) VALUES (1, 'General Service', 1);
INSERT INTO UtilityRatesTable (SchemeID, RateTypeID, ConsumptionRate, DemandRate, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday)
  VALUES (1, 1, 0.15, 12.5, '(none)', '12:00', '12:00', '12:00', '12:00', '12:00', '(none)'),
         (1, 3, 0.08, 0, '00:00', '00:00', '00:00', '00:00', '00:00', '00:00', '00:00');
