-- CalbeLor configuration database on PostgreSQL: the tables the site extensions (029), surveys (030) and
-- user preferences (031) read and write. Names are unquoted, so PostgreSQL folds them to lower case and the
-- code's mixed-case names find them. OpLock is the row's version stamp (SQL Server's rowversion): the
-- database sets a new one on every insert and update.

CREATE SEQUENCE OpLockSeq;

CREATE FUNCTION SetOpLock() RETURNS trigger AS $$
BEGIN
    NEW.OpLock := int8send(nextval('OpLockSeq'));
    RETURN NEW;
END
$$ LANGUAGE plpgsql;

CREATE TABLE tblUser (
    UserID          serial PRIMARY KEY,
    UserLoginName   varchar(256) NOT NULL UNIQUE,
    UserName        varchar(256) NULL,
    NextCheckSurvey timestamp NULL,
    OpLock          bytea NOT NULL
);
CREATE TRIGGER tblUser_OpLock BEFORE INSERT OR UPDATE ON tblUser FOR EACH ROW EXECUTE FUNCTION SetOpLock();

CREATE TABLE tblSessionInfo (
    SessionID    varchar(64) PRIMARY KEY,
    UserID       int NOT NULL REFERENCES tblUser (UserID),
    SessionStart timestamp NOT NULL DEFAULT LOCALTIMESTAMP
);

CREATE TABLE tblUserSurvey (
    UserSurveyID serial PRIMARY KEY,
    TenantID     int NULL,
    UserID       int NOT NULL REFERENCES tblUser (UserID),
    SurveyUri    varchar(2048) NOT NULL
);

CREATE TABLE tblDiscoverabilityMessage (
    DiscoverabilityMessageID serial PRIMARY KEY,
    UndiscoveredFeatureID    int NOT NULL,
    UserID                   int NOT NULL REFERENCES tblUser (UserID),
    LastSeenDate             timestamp NULL
);

-- UserID -1 holds the default preferences for every user, so it has no user row.
CREATE TABLE UserPreferences (
    UserPreferencesID serial PRIMARY KEY,
    UserID            int NOT NULL,
    PreferencesKey    varchar(256) NOT NULL,
    Preferences       text NULL,
    Version           varchar(64) NULL,
    UNIQUE (UserID, PreferencesKey)
);

CREATE TABLE tblComponent (
    ComponentID                    serial PRIMARY KEY,
    ComponentAssemblyName          varchar(256) NOT NULL,
    ComponentTitle                 varchar(256) NULL,
    ComponentInstalledVersionMajor int NOT NULL DEFAULT 0,
    ComponentInstalledVersionMinor int NOT NULL DEFAULT 0,
    ComponentInstalledVersionBuild int NOT NULL DEFAULT 0,
    ComponentLastUpdate            timestamp NULL,
    OpLock                         bytea NOT NULL
);
CREATE TRIGGER tblComponent_OpLock BEFORE INSERT OR UPDATE ON tblComponent FOR EACH ROW EXECUTE FUNCTION SetOpLock();
