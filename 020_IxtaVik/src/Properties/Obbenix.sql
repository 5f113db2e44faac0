-- The schema that TzSQLManager runs on a new Obbenix database (CREATE_OBBENIX_DB). It holds what
-- TzSQLManager itself relies on: [dbo].[dbinfo], by which LIST_INSTALLED_DATABASES tells Obbenix
-- databases from others, and [dbo].[Language], which it fills from TzTypesSettings.Zip right after.
CREATE TABLE [dbo].[dbinfo] (
    [dbInfoID] int IDENTITY(1,1) NOT NULL CONSTRAINT [PK_dbinfo] PRIMARY KEY
)
CREATE TABLE [dbo].[Language] (
    [languageID] int NOT NULL CONSTRAINT [PK_Language] PRIMARY KEY,
    [clientFID] int NOT NULL CONSTRAINT [DF_Language_clientFID] DEFAULT (-1),
    [code] nvarchar(3) NOT NULL,
    [name] nvarchar(35) NOT NULL
)
