#!/usr/bin/env python3
# Writes the blank SQLite files shipped as Properties.Resources.db_* (unencrypted; the handlers open
# them without a password). Tables and columns are those the 009 DBCommandHandlesr SQL reads and writes.
# Run: python3 make-blank-dbs.py   (writes beside this script)
import os, sqlite3

BASE_INFO = "CREATE TABLE [baseInfo] ([Name] NVARCHAR COLLATE NOCASE, [Value] NVARCHAR COLLATE NOCASE, PRIMARY KEY ([Name]));"

SCHEMAS = {
    # Configs.TagDBFileName (TagCommandHandlers)
    "db_blank_Tag": BASE_INFO + """
CREATE TABLE [TagInfo] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [ParentId] NVARCHAR(50) COLLATE NOCASE,
  [Name] NVARCHAR COLLATE NOCASE, [Category] INTEGER NOT NULL, [Type] INTEGER NOT NULL, [Data] NVARCHAR, PRIMARY KEY ([Id]));
CREATE TABLE [Alias] ([TagId] NVARCHAR(50) NOT NULL COLLATE NOCASE, [ProvinceId] INTEGER NOT NULL, [Name] NVARCHAR COLLATE NOCASE);
CREATE INDEX [IX_Alias_TagId] ON [Alias] ([TagId]);
CREATE TABLE [TagValue] ([TagId] NVARCHAR(50) NOT NULL COLLATE NOCASE, [Content] NVARCHAR COLLATE NOCASE, PRIMARY KEY ([TagId]));
INSERT INTO [baseInfo] VALUES ('DataVersion', '0');
""",
    # Configs.FbfxDBFileName (FbfxCommandHandlers)
    "db_blank_Fbfx": BASE_INFO + """
CREATE TABLE [FbfxInfo] ([Id] NVARCHAR(50) NOT NULL, [ParentId] NVARCHAR(50), [Name] NVARCHAR, [Number] NVARCHAR,
  [FenBuName] NVARCHAR, [ProvinceId] INTEGER NOT NULL, [SortNo] INTEGER NOT NULL, PRIMARY KEY ([Id]));
CREATE INDEX [IX_FbfxInfo_ParentId] ON [FbfxInfo] ([ParentId]);
INSERT INTO [baseInfo] VALUES ('DataVersion', '0');
""",
    # new project (ProjectCommandHandlers): the tables DbUpgrade1Command creates, already at DbVersion 1, no root row
    "db_blank_Project": BASE_INFO + """
CREATE TABLE [info] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [ParentId] NVARCHAR(50) COLLATE NOCASE,
  [Name] NVARCHAR COLLATE NOCASE, [InfoType] INTEGER NOT NULL, [FbfxId] NVARCHAR(50) COLLATE NOCASE,
  [SortNo] INTEGER NOT NULL, [MbUri] NVARCHAR COLLATE NOCASE, [Deleted] BOOLEAN NOT NULL, [DeleteDateTime] DATETIME, PRIMARY KEY ([Id]));
CREATE INDEX [IX_info_Parent] ON [info] ([ParentId]);
CREATE TABLE [infoCellContent] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [CellContent] BLOB, PRIMARY KEY ([Id]));
CREATE TABLE [infoRelation] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [InfoId] NVARCHAR(50) NOT NULL COLLATE NOCASE,
  [RelationInfoId] NVARCHAR(50) NOT NULL COLLATE NOCASE, [DateDiffer] INTEGER, [SortNo] INTEGER NOT NULL, PRIMARY KEY ([Id]));
CREATE INDEX [ix_infoRelation_RelationInfoId] ON [infoRelation] ([RelationInfoId]);
CREATE INDEX [ix_infoRelation_InfoId] ON [infoRelation] ([InfoId]);
CREATE TABLE [subInfo] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [InfoId] NVARCHAR(50) NOT NULL COLLATE NOCASE,
  [SubInfoType] INTEGER NOT NULL, [Name] NVARCHAR COLLATE NOCASE, [FilePath] NVARCHAR COLLATE NOCASE,
  [SortNo] INTEGER NOT NULL, [Deleted] BOOLEAN NOT NULL, [DeleteDateTime] DATETIME, PRIMARY KEY ([Id]));
CREATE INDEX [IX_subInfo_InfoId] ON [subInfo] ([InfoId]);
CREATE TABLE [subInfoCellContent] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [CellContent] BLOB, PRIMARY KEY ([Id]));
CREATE TABLE [tagValue] ([TagId] NVARCHAR(50) NOT NULL COLLATE NOCASE, [Content] NVARCHAR COLLATE NOCASE, PRIMARY KEY ([TagId]));
CREATE TABLE [fbfxPart] ([FbfxId] NVARCHAR(50) NOT NULL COLLATE NOCASE, [Content] NVARCHAR COLLATE NOCASE, PRIMARY KEY ([FbfxId]));
INSERT INTO [baseInfo] VALUES ('DbVersion', '1');
""",
    # <UserUnityDataFolder>\Data\userTable.nydb (UserTableCommandHandlers); the two undeletable roots
    # Configs.USER_TEMPLATE_TABLE_ID "1" (UserTemplateForm looks up "我的表格") and USER_TEMPALTE_BYD_ID "2", InfoType.Folder = 1
    "db_blank_UserTable": """
CREATE TABLE [Info] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [ParentId] NVARCHAR(50) COLLATE NOCASE,
  [Name] NVARCHAR COLLATE NOCASE, [InfoType] INTEGER NOT NULL, [FbfxId] NVARCHAR(50) COLLATE NOCASE, [SortNo] INTEGER NOT NULL, PRIMARY KEY ([Id]));
CREATE INDEX [IX_Info_ParentId] ON [Info] ([ParentId]);
CREATE TABLE [InfoCellContent] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [CellContent] BLOB, PRIMARY KEY ([Id]));
CREATE TABLE [Li] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [InfoId] NVARCHAR(50) NOT NULL COLLATE NOCASE,
  [Name] NVARCHAR(100) NOT NULL COLLATE NOCASE, [SortNo] INTEGER NOT NULL, PRIMARY KEY ([Id]));
CREATE INDEX [IX_Li_InfoId] ON [Li] ([InfoId]);
CREATE TABLE [LiCellContent] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [CellContent] BLOB, PRIMARY KEY ([Id]));
INSERT INTO [Info] VALUES ('1', NULL, '我的表格', 1, NULL, 1);
INSERT INTO [Info] VALUES ('2', NULL, '我的报验单', 1, NULL, 2);
INSERT INTO [InfoCellContent] VALUES ('1', NULL);
INSERT INTO [InfoCellContent] VALUES ('2', NULL);
""",
    # <UserUnityDataFolder>\Data\mbUserLi.nydb (TemplateUserLiesCommandHandlers): Li2.Tablename, LiCellContent.Tablename
    "db_blank_MbUserLi": """
CREATE TABLE [liv2] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [MbUri] NVARCHAR NOT NULL COLLATE NOCASE,
  [DrateBexLiId] INTEGER NULL, [Name] NVARCHAR(100) NOT NULL COLLATE NOCASE, [SortNo] INTEGER NOT NULL, PRIMARY KEY ([Id]));
CREATE INDEX [ix_liv2_MbUri] ON [liv2] ([MbUri] COLLATE NOCASE ASC);
CREATE INDEX [IX_liv2_DrateBexLiId] ON [liv2] ([DrateBexLiId]);
CREATE TABLE [LiCellContent] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [CellContent] BLOB, PRIMARY KEY ([Id]));
""",
    # <UserUnityDataFolder>\Data\userSetting.nydb (UserSettingsCommandHandlers; names from nameof())
    "db_blank_UserSetting": """
CREATE TABLE [TagValue] ([TagId] NVARCHAR(50) NOT NULL COLLATE NOCASE, [Content] NVARCHAR COLLATE NOCASE, PRIMARY KEY ([TagId]));
CREATE TABLE [Axis] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [Name] NVARCHAR COLLATE NOCASE, [Content] NVARCHAR COLLATE NOCASE,
  [CreateDateTime] DATETIME, [UpdateDateTime] DATETIME, PRIMARY KEY ([Id]));
CREATE TABLE [Part] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [Name] NVARCHAR COLLATE NOCASE, [Content] NVARCHAR COLLATE NOCASE,
  [CreateDateTime] DATETIME, [UpdateDateTime] DATETIME, PRIMARY KEY ([Id]));
CREATE TABLE [Setting] ([Key] NVARCHAR NOT NULL COLLATE NOCASE, [Value] NVARCHAR COLLATE NOCASE, PRIMARY KEY ([Key]));
CREATE TABLE [Relation] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [ProvinceId] INTEGER NOT NULL, [ProfessionId] INTEGER NOT NULL,
  [Name] NVARCHAR COLLATE NOCASE, [MbUri] NVARCHAR COLLATE NOCASE, [MbLiPath] NVARCHAR COLLATE NOCASE, [MbUserLiId] NVARCHAR(50) COLLATE NOCASE,
  [UserInfoId] NVARCHAR(50) COLLATE NOCASE, [UserInfoLiId] NVARCHAR(50) COLLATE NOCASE, [FolderName] NVARCHAR COLLATE NOCASE,
  [SortNo] INTEGER NOT NULL, PRIMARY KEY ([Id]));
CREATE INDEX [IX_Relation_MbUri] ON [Relation] ([MbUri]);
CREATE TABLE [RelationSubInfo] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [RelationId] NVARCHAR(50) NOT NULL COLLATE NOCASE,
  [MbUri] NVARCHAR COLLATE NOCASE, [MbLiPath] NVARCHAR COLLATE NOCASE, [MbUserLiId] NVARCHAR(50) COLLATE NOCASE,
  [UserInfoId] NVARCHAR(50) COLLATE NOCASE, [UserInfoLiId] NVARCHAR(50) COLLATE NOCASE, [FolderName] NVARCHAR COLLATE NOCASE,
  [DateDiffer] INTEGER, [SortNo] INTEGER NOT NULL, PRIMARY KEY ([Id]));
CREATE INDEX [IX_RelationSubInfo_RelationId] ON [RelationSubInfo] ([RelationId]);
""",
}
# no default data is shipped: the default files are the blanks (Program.cs then writes the blank)
COPIES = {"db_default_Tag": "db_blank_Tag", "db_default_Fbfx": "db_blank_Fbfx"}

here = os.path.dirname(os.path.abspath(__file__))
for name, sql in SCHEMAS.items():
    path = os.path.join(here, name + ".nydb")
    if os.path.exists(path):
        os.remove(path)
    conn = sqlite3.connect(path)
    conn.executescript(sql)
    conn.commit()
    conn.execute("VACUUM")
    conn.close()
for name, source in COPIES.items():
    with open(os.path.join(here, source + ".nydb"), "rb") as f, open(os.path.join(here, name + ".nydb"), "wb") as g:
        g.write(f.read())
# DratebexPackageCommandHandlers writes db_emptyDb and creates its tables itself: a 0-byte file is an empty SQLite DB
open(os.path.join(here, "db_emptyDb.nydb"), "wb").close()
