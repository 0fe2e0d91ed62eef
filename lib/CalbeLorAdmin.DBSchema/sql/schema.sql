-- CalbeLor configuration database on PostgreSQL: the tables the site extensions (029), surveys (030) and
-- user preferences (031) read and write. Names are unquoted, so PostgreSQL folds them to lower case and the
-- code's mixed-case names find them. OpLock is the row's version stamp (SQL Server's rowversion): the
-- database sets a new one on every insert and update.
-- SQL Server's default collation compares text without case, and the code looks names, addresses and keys up as
-- if it did (a survey's Url lower-cased, a role or an identity as the caller writes it): the columns it looks up
-- by take CaseInsensitive, which compares them so (accents still count, as there).

CREATE COLLATION IF NOT EXISTS CaseInsensitive (provider = icu, locale = 'und-u-ks-level2', deterministic = false);

CREATE SEQUENCE OpLockSeq;

CREATE FUNCTION SetOpLock() RETURNS trigger AS $$
BEGIN
    NEW.OpLock := int8send(nextval('OpLockSeq'));
    RETURN NEW;
END
$$ LANGUAGE plpgsql;

CREATE TABLE tblUser (
    UserID          serial PRIMARY KEY,
    UserLoginName   varchar(256) COLLATE CaseInsensitive NOT NULL UNIQUE,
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
    SurveyUri    varchar(2048) COLLATE CaseInsensitive NOT NULL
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

-- The add-on installer (023) and its wizard (024): installed add-ons with their manifest and package, the
-- features and targets they define, the conflicts accepted at install, information-management data sources and
-- models, the navigation menu built from the add-ons' menus, and the companies.
CREATE TABLE tblAddOn (
    AddOnID                     serial PRIMARY KEY,
    AddOnTitle                  varchar(256) NULL,
    AddOnGuid                   varchar(64) NOT NULL UNIQUE,
    AddOnDateOfPackaging        timestamp NULL,
    AddOnAuthor                 varchar(256) NULL,
    AddOnVersion                varchar(64) NULL,
    AddOnDescription            text NULL,
    AddOnManifest               bytea NULL,
    AddOnSDBX                   bytea NULL,
    AddOnIsCyraliaCoreComponent smallint NOT NULL DEFAULT 0,
    AddOnInstalledBy            int NULL,
    OpLock                      bytea NOT NULL
);
CREATE TRIGGER tblAddOn_OpLock BEFORE INSERT OR UPDATE ON tblAddOn FOR EACH ROW EXECUTE FUNCTION SetOpLock();

-- FeatureFeatureSourceID: 1 core, 3 add-on. A feature an add-on brought goes with it.
CREATE TABLE tblFeature (
    FeatureID               serial PRIMARY KEY,
    FeatureGUID             varchar(64) NOT NULL UNIQUE,
    FeatureName             varchar(256) NULL,
    FeatureFeatureSourceID  int NOT NULL,
    FeatureFeatureGroupPath varchar(1024) NULL,
    FeatureAddOnID          int NULL REFERENCES tblAddOn (AddOnID) ON DELETE CASCADE,
    OpLock                  bytea NOT NULL
);
CREATE TRIGGER tblFeature_OpLock BEFORE INSERT OR UPDATE ON tblFeature FOR EACH ROW EXECUTE FUNCTION SetOpLock();

CREATE TABLE tblFeatureTarget (
    FeatureTargetID                serial PRIMARY KEY,
    FeatureTargetFeatureID         int NOT NULL REFERENCES tblFeature (FeatureID) ON DELETE CASCADE,
    FeatureTargetFeatureTargetType int NOT NULL,
    FeatureTargetGUID              varchar(64) NOT NULL UNIQUE,
    FeatureTargetName              varchar(256) NULL,
    FeatureTargetAction            varchar(2048) NULL,
    FeatureTargetLauncher          varchar(256) NULL,
    FeatureTargetWebURL            varchar(2048) NULL,
    FeatureTargetDescription       text NULL,
    FeatureTargetSearchTag         varchar(1024) NULL,
    OpLock                         bytea NOT NULL
);
CREATE TRIGGER tblFeatureTarget_OpLock BEFORE INSERT OR UPDATE ON tblFeatureTarget FOR EACH ROW EXECUTE FUNCTION SetOpLock();

-- ConflictKind is the conflict DataSet's name, ConflictXml the DataSet as XML.
CREATE TABLE tblAddOnConflict (
    AddOnID      int NOT NULL REFERENCES tblAddOn (AddOnID) ON DELETE CASCADE,
    ConflictKind varchar(64) NOT NULL,
    ConflictXml  text NOT NULL
);

CREATE TABLE tblConnectionInfo (
    ConnectionInfoID         serial PRIMARY KEY,
    ConnectionInfoType       varchar(64) NULL,
    ConnectionInfoParameters text NULL
);

CREATE TABLE tblDataSource (
    DataSourceID                         serial PRIMARY KEY,
    DataSourceName                       varchar(256) COLLATE CaseInsensitive NOT NULL UNIQUE,
    DataSourceDefaultConnectionInfoID    int NULL REFERENCES tblConnectionInfo (ConnectionInfoID),
    DataSourceUseCompanyConnectionString smallint NOT NULL DEFAULT 0,
    OpLock                               bytea NOT NULL
);
CREATE TRIGGER tblDataSource_OpLock BEFORE INSERT OR UPDATE ON tblDataSource FOR EACH ROW EXECUTE FUNCTION SetOpLock();

CREATE TABLE tblModel (
    ModelID                 serial PRIMARY KEY,
    ModelName               varchar(256) COLLATE CaseInsensitive NOT NULL UNIQUE,
    ModelDescription        text NULL,
    ModelVersionNo          int NOT NULL DEFAULT 1,
    ModelDataSourceID       int NOT NULL DEFAULT 0,
    ModelAssemblyDefinition text NULL,
    ParentModelID           int NOT NULL DEFAULT 0,
    OpLock                  bytea NOT NULL
);
CREATE TRIGGER tblModel_OpLock BEFORE INSERT OR UPDATE ON tblModel FOR EACH ROW EXECUTE FUNCTION SetOpLock();

CREATE TABLE tblNavigationItem (
    NavigationItemID       varchar(64) PRIMARY KEY,
    ParentNavigationItemID varchar(64) NULL,
    Title                  varchar(256) NULL,
    Icon                   varchar(256) NULL,
    ItemType               int NOT NULL,
    PositionIndex          int NOT NULL DEFAULT 0,
    TargetFeatureGUID      varchar(64) NULL,
    WebTitle               varchar(256) NULL,
    WebIcon                varchar(256) NULL,
    WebURL                 varchar(2048) NULL,
    Edited                 smallint NOT NULL DEFAULT 0
);

CREATE TABLE tblOriginalNavigationItem (
    NavigationItemID       varchar(64) PRIMARY KEY,
    ParentNavigationItemID varchar(64) NULL,
    Title                  varchar(256) NULL,
    Icon                   varchar(256) NULL,
    ItemType               int NOT NULL,
    PositionIndex          int NOT NULL DEFAULT 0,
    TargetFeatureGUID      varchar(64) NULL,
    WebTitle               varchar(256) NULL,
    WebIcon                varchar(256) NULL,
    WebURL                 varchar(2048) NULL,
    Edited                 smallint NOT NULL DEFAULT 0
);

CREATE TABLE tblCompany (
    CompanyID           serial PRIMARY KEY,
    CompanyName         varchar(256) NOT NULL,
    CompanyDBServerName varchar(256) NULL,
    CompanyDBName       varchar(256) NULL,
    OpLock              bytea NOT NULL
);
CREATE TRIGGER tblCompany_OpLock BEFORE INSERT OR UPDATE ON tblCompany FOR EACH ROW EXECUTE FUNCTION SetOpLock();

-- 022: the admin client service (SystemAdminClient). Written so that it can run beside other parts' statements
-- for the same tables (IF NOT EXISTS). Users' roles and companies, the roles each feature is assigned to, feature
-- groups, favourites, the site parameters, logging levels, e-mail and remote-authorisation settings, the report
-- spool, exclusive locks held by sessions, payment configurations and the mobile clients' documents.
ALTER TABLE tblUser ADD COLUMN IF NOT EXISTS UserCanEditWorkspaces int NOT NULL DEFAULT 0;
ALTER TABLE tblUser ADD COLUMN IF NOT EXISTS UserAllCompaniesAccess smallint NOT NULL DEFAULT 0;
ALTER TABLE tblUser ADD COLUMN IF NOT EXISTS UserIsMarketingEnabled int NOT NULL DEFAULT 0;
-- The company a session is connected to; NULL until it connects.
ALTER TABLE tblSessionInfo ADD COLUMN IF NOT EXISTS CompanyID int NULL;

CREATE TABLE IF NOT EXISTS tblRole (
    RoleID   serial PRIMARY KEY,
    RoleName varchar(256) COLLATE CaseInsensitive NOT NULL UNIQUE,
    OpLock   bytea NOT NULL
);
CREATE OR REPLACE TRIGGER tblRole_OpLock BEFORE INSERT OR UPDATE ON tblRole FOR EACH ROW EXECUTE FUNCTION SetOpLock();

CREATE TABLE IF NOT EXISTS refUserRole (
    UserID int NOT NULL REFERENCES tblUser (UserID) ON DELETE CASCADE,
    RoleID int NOT NULL REFERENCES tblRole (RoleID) ON DELETE CASCADE,
    PRIMARY KEY (UserID, RoleID)
);

CREATE TABLE IF NOT EXISTS refRoleFeature (
    RoleID    int NOT NULL REFERENCES tblRole (RoleID) ON DELETE CASCADE,
    FeatureID int NOT NULL REFERENCES tblFeature (FeatureID) ON DELETE CASCADE,
    PRIMARY KEY (RoleID, FeatureID)
);

-- Users without UserAllCompaniesAccess reach only the companies listed here.
CREATE TABLE IF NOT EXISTS refUserCompany (
    UserID    int NOT NULL REFERENCES tblUser (UserID) ON DELETE CASCADE,
    CompanyID int NOT NULL REFERENCES tblCompany (CompanyID) ON DELETE CASCADE,
    PRIMARY KEY (UserID, CompanyID)
);

CREATE TABLE IF NOT EXISTS tblFeatureGroup (
    FeatureGroupID            serial PRIMARY KEY,
    FeatureGroupName          varchar(256) NOT NULL,
    FeatureGroupParentGroupID int NULL REFERENCES tblFeatureGroup (FeatureGroupID) ON DELETE CASCADE
);

CREATE TABLE IF NOT EXISTS refFeatureGroupFeature (
    FeatureGroupID int NOT NULL REFERENCES tblFeatureGroup (FeatureGroupID) ON DELETE CASCADE,
    FeatureID      int NOT NULL REFERENCES tblFeature (FeatureID) ON DELETE CASCADE,
    PRIMARY KEY (FeatureGroupID, FeatureID)
);

-- A user's favourites: folders (IsFolder 1) and links to a target's action (FavouriteType is the TargetType).
CREATE TABLE IF NOT EXISTS tblFavourite (
    FavouriteID       bigserial PRIMARY KEY,
    ParentFavouriteID bigint NULL REFERENCES tblFavourite (FavouriteID) ON DELETE CASCADE,
    UserID            int NOT NULL REFERENCES tblUser (UserID) ON DELETE CASCADE,
    Title             varchar(256) NULL,
    Action            varchar(2048) NULL,
    FavouriteType     int NOT NULL DEFAULT 0,
    IsFolder          smallint NOT NULL DEFAULT 0,
    IndexPosition     int NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS tblParameters (
    ParameterName  varchar(256) COLLATE CaseInsensitive PRIMARY KEY,
    ParameterValue text NULL
);

-- The logging levels switched on for the site's clients.
CREATE TABLE IF NOT EXISTS tblLogging (
    LoggingLevel int PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS tblEmailServerConfiguration (
    ServerName   varchar(256) NULL,
    Port         int NULL,
    UseSSL       smallint NULL,
    UserLogin    varchar(256) NULL,
    UserPassword varchar(256) NULL,
    FromAddress  varchar(256) NULL,
    ReplyAddress varchar(256) NULL
);

CREATE TABLE IF NOT EXISTS tblRemoteAuthorisationConfiguration (
    WebSite     varchar(2048) NULL,
    IncludeLink smallint NULL
);

CREATE TABLE IF NOT EXISTS tblSpoolMetadata (
    ReportNumber serial PRIMARY KEY,
    UserID       int NOT NULL,
    CompanyID    int NOT NULL,
    Title        varchar(256) NULL,
    FileName     varchar(1024) NULL,
    DateCreated  timestamp NOT NULL DEFAULT LOCALTIMESTAMP,
    Printed      smallint NOT NULL DEFAULT 0
);

-- One session at a time holds a lock of each type; it goes with the session.
CREATE TABLE IF NOT EXISTS tblLock (
    LockType  varchar(64) COLLATE CaseInsensitive PRIMARY KEY,
    SessionID varchar(64) NOT NULL REFERENCES tblSessionInfo (SessionID) ON DELETE CASCADE,
    LockDate  timestamp NOT NULL DEFAULT LOCALTIMESTAMP
);

CREATE TABLE IF NOT EXISTS tblPaymentConfiguration (
    PaymentConfigurationID       serial PRIMARY KEY,
    PaymentConfigurationName     varchar(256) NULL,
    PaymentVendorName            varchar(256) NULL,
    PaymentProviderName          varchar(256) NULL,
    PaymentUseRepeatTransactions smallint NOT NULL DEFAULT 0
);

-- The payment configuration each company uses.
CREATE TABLE IF NOT EXISTS refPaymentConfigurationCompany (
    PaymentConfigurationID int NOT NULL REFERENCES tblPaymentConfiguration (PaymentConfigurationID) ON DELETE CASCADE,
    CompanyID              int NOT NULL PRIMARY KEY REFERENCES tblCompany (CompanyID) ON DELETE CASCADE
);

-- Where a payment configuration takes each type of transaction.
CREATE TABLE IF NOT EXISTS tblPaymentURL (
    PaymentConfigurationID int NOT NULL REFERENCES tblPaymentConfiguration (PaymentConfigurationID) ON DELETE CASCADE,
    TransactionType        int NOT NULL,
    PaymentURL             varchar(2048) NOT NULL,
    PRIMARY KEY (PaymentConfigurationID, TransactionType)
);

-- The documents the mobile clients download; one row.
CREATE TABLE IF NOT EXISTS tblMobileSchemaAndManifest (
    SchemaDocument   text NULL,
    ManifestDocument text NULL,
    MappingsDocument text NULL
);

-- 028 (the admin console, through CalbeLorAdmin.Kernel.SrvcAcc): the site's parameters (tblParameters above: restricted mode,
-- enforce login, usage tracking, ...), and the configuration database's versions: the one it was created at and the
-- one the shipped schema last brought it to. An update runs this file again with its CREATEs made IF NOT EXISTS.
CREATE TABLE IF NOT EXISTS tblConfigDBVersion (
    InitialVersion varchar(32) NOT NULL,
    ActiveVersion  varchar(32) NOT NULL
);
INSERT INTO tblConfigDBVersion (InitialVersion, ActiveVersion) SELECT '17.0.5.0', '17.0.5.0' WHERE NOT EXISTS (SELECT 1 FROM tblConfigDBVersion);
UPDATE tblConfigDBVersion SET ActiveVersion = '17.0.5.0';

-- 026 (the admin console's roles and features, alerts and settings, through CalbeLorAdmin.Kernel.SrvcAcc): the alerts
-- with who each tells (users and roles by notification type, 1 = e-mail, and e-mail addresses), the Office 365
-- integrations, and the clients' logging level, which starts at log4net's Info (40000). The API registration, the
-- alert monitor's intervals and the other settings are site parameters (tblParameters).
CREATE TABLE IF NOT EXISTS tblAlertConfiguration (
    AlertConfigurationID               serial PRIMARY KEY,
    AlertConfigurationName             varchar(200) NOT NULL,
    AlertConfigurationAlertType        varchar(16) NOT NULL,
    AlertConfigurationMessage          text NULL,
    AlertConfigurationIsEnabled        int NOT NULL DEFAULT 0,
    AlertConfigurationPollingTimeInSec int NOT NULL DEFAULT 0,
    AlertConfigurationRunOnlyOnce      int NOT NULL DEFAULT 0,
    OpLock                             bytea NOT NULL
);
CREATE OR REPLACE TRIGGER tblAlertConfiguration_OpLock BEFORE INSERT OR UPDATE ON tblAlertConfiguration FOR EACH ROW EXECUTE FUNCTION SetOpLock();

CREATE TABLE IF NOT EXISTS tblAlertConfigurationEmail (
    AlertConfigurationEmailID serial PRIMARY KEY,
    AlertConfigurationID      int NOT NULL REFERENCES tblAlertConfiguration (AlertConfigurationID) ON DELETE CASCADE,
    AlertConfigurationEmail   varchar(256) NOT NULL
);

CREATE TABLE IF NOT EXISTS refAlertConfigurationUser (
    AlertConfigurationID                   int NOT NULL REFERENCES tblAlertConfiguration (AlertConfigurationID) ON DELETE CASCADE,
    UserID                                 int NOT NULL REFERENCES tblUser (UserID) ON DELETE CASCADE,
    AlertConfigurationUserNotificationType int NOT NULL,
    PRIMARY KEY (AlertConfigurationID, UserID, AlertConfigurationUserNotificationType)
);

CREATE TABLE IF NOT EXISTS refAlertConfigurationRole (
    AlertConfigurationID                   int NOT NULL REFERENCES tblAlertConfiguration (AlertConfigurationID) ON DELETE CASCADE,
    RoleID                                 int NOT NULL REFERENCES tblRole (RoleID) ON DELETE CASCADE,
    AlertConfigurationRoleNotificationType int NOT NULL,
    PRIMARY KEY (AlertConfigurationID, RoleID, AlertConfigurationRoleNotificationType)
);

CREATE TABLE IF NOT EXISTS tblOffice365Integration (
    Office365IntegrationID           serial PRIMARY KEY,
    Office365SharePointAddress       varchar(2048) NULL,
    Office365ApplicationID           varchar(256) NULL,
    Office365ApplicationSecret       varchar(256) NULL,
    Office365ApplicationContextToken text NULL,
    OpLock                           bytea NOT NULL
);
CREATE OR REPLACE TRIGGER tblOffice365Integration_OpLock BEFORE INSERT OR UPDATE ON tblOffice365Integration FOR EACH ROW EXECUTE FUNCTION SetOpLock();

INSERT INTO tblLogging (LoggingLevel) SELECT 40000 WHERE NOT EXISTS (SELECT 1 FROM tblLogging);

-- 025 (the admin console's users and companies nodes, through CalbeLorAdmin.Kernel.SrvcAcc): a user's account and
-- its flags, and the identity-provider account linked to the user; a company's parent, usage (flags of the
-- applications that use it, int.MaxValue: all), banner and the database created for it (ActualDatabaseName, NULL
-- until created).
ALTER TABLE tblUser ADD COLUMN IF NOT EXISTS Disabled int NOT NULL DEFAULT 0;
ALTER TABLE tblUser ADD COLUMN IF NOT EXISTS IsAdministrator int NOT NULL DEFAULT 0;
ALTER TABLE tblUser ADD COLUMN IF NOT EXISTS IsSystemAccount boolean NOT NULL DEFAULT false;
ALTER TABLE tblUser ADD COLUMN IF NOT EXISTS IsAPIUser int NOT NULL DEFAULT 0;
ALTER TABLE tblUser ADD COLUMN IF NOT EXISTS UserIsWebUser int NOT NULL DEFAULT 0;
ALTER TABLE tblUser ADD COLUMN IF NOT EXISTS UserCanEditRoles int NOT NULL DEFAULT 0;
ALTER TABLE tblUser ADD COLUMN IF NOT EXISTS ReceiveEmailNotifications int NOT NULL DEFAULT 0;
ALTER TABLE tblUser ADD COLUMN IF NOT EXISTS UserStatLastLogonTime timestamp NULL;
ALTER TABLE tblUser ADD COLUMN IF NOT EXISTS UserIdentity varchar(256) COLLATE CaseInsensitive NULL UNIQUE;
ALTER TABLE tblCompany ADD COLUMN IF NOT EXISTS CompanyParentCompanyID int NULL REFERENCES tblCompany (CompanyID) ON DELETE SET NULL;
ALTER TABLE tblCompany ADD COLUMN IF NOT EXISTS CompanySpoolUNC varchar(1024) NULL;
ALTER TABLE tblCompany ADD COLUMN IF NOT EXISTS CompanyAttachmentsUNC varchar(1024) NULL;
ALTER TABLE tblCompany ADD COLUMN IF NOT EXISTS CompanyUsage int NOT NULL DEFAULT 2147483647;
ALTER TABLE tblCompany ADD COLUMN IF NOT EXISTS CompanyBannerColourHexadecimal varchar(16) NULL;
ALTER TABLE tblCompany ADD COLUMN IF NOT EXISTS ShowCompanyNameInBanner boolean NOT NULL DEFAULT false;
ALTER TABLE tblCompany ADD COLUMN IF NOT EXISTS ActualDatabaseName varchar(256) NULL;
