/*
 * Stores and reads user settings data in an SQLite database: tag values, axes, parts, key/value
 * settings, and relations that tie a main URI to an ordered list of sub-entries. Each Handle
 * overload opens its own connection through CreateConn and runs parameterized SQL whose table and
 * column names come from nameof on entity types. Handlers write their results onto the command
 * object instead of returning them. Query handlers turn reader rows into objects through the
 * private Mapping methods. Write handlers insert rows with fresh GUID ids, or update by id or key
 * and insert when the update touched no row. The path is set per instance and the password is
 * static, so SetParameter has to run before any handler opens a connection.
 */
using NY.Common.Bus;
using NY.Common.DB;
using NY.Common.Delegates;
using NY.Common.Extensions;
using WELMEREL.Contract.Commands.UserSettings;
using WELMEREL.Contract.Commands.UserSettings.Queries;
using WELMEREL.Contract.Commands.UserSettings.Relations;
using WELMEREL.Contract.Commands.UserSettings.Settings;
using WELMEREL.Contract.Commands.UserSettings.SpecialQueries;
using WELMEREL.Contract.Commands.UserSettings.TagValues;
using WELMEREL.Contract.Entities.UserSettings;
using DalveMex.DBCommandHandlesr.Utils;
using System.Collections.Generic;
using System.Data.SQLite;

namespace DalveMex.DBCommandHandlesr
{
    /// <summary>
    /// One instance handles every command listed here, and the command bus routes each one to the
    /// matching Handle overload; renaming an entity property or type changes the SQL, because
    /// nameof supplies the identifiers.
    /// </summary>
    public class UserSettingsCommandHandlers :
        ICommandHandler<QueryTagValuesCommand>,
        ICommandHandler<QueryRelationsByProvinceProfessionCommand>,
        ICommandHandler<QueryRelationInfosByUriCommand>,
        ICommandHandler<GetRelationCommand>,
        ICommandHandler<QueryAxisesCommand>,
        ICommandHandler<QueryPartsCommand>,
        ICommandHandler<QuerySettingsCommand>,
        ICommandHandler<QueryAllRelationDataCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.Axises.CreateCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.Axises.UpdateCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.Axises.DeleteCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.Parts.CreateCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.Parts.UpdateCommand>,
        ICommandHandler<WELMEREL.Contract.Commands.UserSettings.Parts.DeleteCommand>,
        ICommandHandler<SaveSettingCommand>,
        ICommandHandler<SaveSettingsCommand>,
        ICommandHandler<AddOrSaveRelationCommand>,
        ICommandHandler<SetTagValueCommand>
    {
        /// <summary>
        /// The database file this instance opens; it is fixed by the constructor and read on every
        /// CreateConn call.
        /// </summary>
        private string _dbPath;
        /// <summary>
        /// Static, so one password is shared by every instance; it stays null until SetParameter is
        /// first called, and later calls change it for instances that already exist.
        /// </summary>
        private static string _dbPassword;

        public UserSettingsCommandHandlers(string dbPath)
        {
            _dbPath = dbPath;
        }

        /// <summary>
        /// Sets the shared password used by all later CreateConn calls on any instance; call it
        /// before dispatching commands.
        /// </summary>
        public static void SetParameter(string dbPassword)
        {
            _dbPassword = dbPassword;
        }

        /// <summary>
        /// Each call opens a new connection, and every handler disposes it through its own using
        /// block, so no connection is kept between commands.
        /// </summary>
        private SQLiteConnection CreateConn()
        {
            return DbUtils2.OpenConn(_dbPath, _dbPassword);
        }

        /// <summary>
        /// Reads only the TagId and Content columns; any other columns returned by SELECT * are
        /// ignored.
        /// </summary>
        private WELMEREL.Contract.Entities.UserSettings.TagValue MappingTagValue(System.Data.IDataReader reader)
        {
            return new TagValue()
            {
                TagId = DbUtils.GetReaderString(reader, "TagId"),
                Content = DbUtils.GetReaderString(reader, "Content"),
            };
        }

        /// <summary>
        /// Axis and Part rows have the same columns, so MappingPart below mirrors this method field
        /// for field.
        /// </summary>
        private WELMEREL.Contract.Entities.UserSettings.Axis MappingAxis(System.Data.IDataReader reader)
        {
            return new Axis()
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                Name = DbUtils.GetReaderString(reader, "Name"),
                Content = DbUtils.GetReaderString(reader, "Content"),
                CreateDateTime = DbUtils.GetReaderDateTime(reader, "CreateDateTime"),
                UpdateDateTime = DbUtils.GetReaderDateTime(reader, "UpdateDateTime"),
            };
        }

        private WELMEREL.Contract.Entities.UserSettings.Part MappingPart(System.Data.IDataReader reader)
        {
            return new Part()
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                Name = DbUtils.GetReaderString(reader, "Name"),
                Content = DbUtils.GetReaderString(reader, "Content"),
                CreateDateTime = DbUtils.GetReaderDateTime(reader, "CreateDateTime"),
                UpdateDateTime = DbUtils.GetReaderDateTime(reader, "UpdateDateTime"),
            };
        }

        /// <summary>
        /// Builds the private nested Setting class, not a contract entity; QuerySettings turns it
        /// into a dictionary right away.
        /// </summary>
        private Setting MappingSetting(System.Data.IDataReader reader)
        {
            return new Setting()
            {
                Key = DbUtils.GetReaderString(reader, "Key"),
                Value = DbUtils.GetReaderString(reader, "Value"),
            };
        }

        /// <summary>
        /// Unlike the mappers above, this one uses reader extension methods; ProvinceId,
        /// ProfessionId and SortNo are read as integers and the rest as strings.
        /// </summary>
        private WELMEREL.Contract.Entities.UserSettings.Relation MappingRelation(System.Data.IDataReader reader)
        {
            return new WELMEREL.Contract.Entities.UserSettings.Relation()
            {
                Id = reader.GetString("Id"),
                ProvinceId = reader.GetInt2("ProvinceId"),
                ProfessionId = reader.GetInt2("ProfessionId"),
                Name = reader.GetString("Name"),
                MbUri = reader.GetString("MbUri"),
                MbLiPath = reader.GetString("MbLiPath"),
                MbUserLiId = reader.GetString("MbUserLiId"),
                UserInfoId = reader.GetString("UserInfoId"),
                UserInfoLiId = reader.GetString("UserInfoLiId"),
                FolderName = reader.GetString("FolderName"),
                SortNo = reader.GetInt2("SortNo")
            };
        }

        /// <summary>
        /// DateDiffer is the only nullable field here, so a sub-entry can have no date offset, and
        /// the save handler passes item.DateDiffer through unchanged.
        /// </summary>
        private WELMEREL.Contract.Entities.UserSettings.RelationSubInfo MappingRelationSubInfo(System.Data.IDataReader reader)
        {
            return new WELMEREL.Contract.Entities.UserSettings.RelationSubInfo()
            {
                Id = reader.GetString("Id"),
                RelationId = reader.GetString("RelationId"),
                MbUri = reader.GetString("MbUri"),
                MbLiPath = reader.GetString("MbLiPath"),
                MbUserLiId = reader.GetString("MbUserLiId"),
                UserInfoId = reader.GetString("UserInfoId"),
                UserInfoLiId = reader.GetString("UserInfoLiId"),
                FolderName = reader.GetString("FolderName"),
                DateDiffer = reader.GetInt2Nullable("DateDiffer"),
                SortNo = reader.GetInt2("SortNo"),
            };
        }

        /// <summary>
        /// Loads the whole TagValue table without a filter or ordering, so rows come back in
        /// whatever order SQLite returns them.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Queries.QueryTagValuesCommand command)
        {
            using (var conn = CreateConn())
            {
                var exp = $"SELECT * FROM [{nameof(TagValue)}]";
                var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn);
                command.ReturnList = DbUtils2.GetList(sqlComm, m => MappingTagValue(m));
            }
        }

        /// <summary>
        /// Both filters must match; for example ProvinceId 3 with ProfessionId 7 returns only
        /// relations saved with exactly that pair.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Queries.QueryRelationsByProvinceProfessionCommand command)
        {
            using (var conn = CreateConn())
            {
                var exp = $"SELECT * FROM [{nameof(WELMEREL.Contract.Entities.UserSettings.Relation)}] where [{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.ProvinceId)}]=@p1 AND [{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.ProfessionId)}]=@p2";
                var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn);
                sqlComm.Parameters.Add(new SQLiteParameter("@p1", command.ProvinceId));
                sqlComm.Parameters.Add(new SQLiteParameter("@p2", command.ProfessionId));
                command.ReturnList = DbUtils2.GetList(sqlComm, m => MappingRelation(m));
            }
        }

        /// <summary>
        /// Runs two queries on one connection: it finds the relation whose MbUri equals InfoUri,
        /// then its sub-entries ordered by SortNo.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Queries.QueryRelationInfosByUriCommand command)
        {
            using (var conn = CreateConn())
            {
                var exp = $"SELECT * FROM [{nameof(WELMEREL.Contract.Entities.UserSettings.Relation)}] where [{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.MbUri)}]=@p1";
                var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn);
                sqlComm.Parameters.Add(new SQLiteParameter("@p1", command.InfoUri));
                var rs = DbUtils2.GetSigle(sqlComm, m => MappingRelation(m));
                // If no relation has this URI, the handler returns and ReturnList keeps whatever
                // value it already had.
                if (rs == null) return;
                var rrId = rs.Id;

                // Ordering by SortNo returns items in the order AddOrSaveRelation saved them,
                // because that handler numbers them 0, 1, 2 and so on.
                var exp2 = $"SELECT * FROM [{nameof(WELMEREL.Contract.Entities.UserSettings.RelationSubInfo)}] where [{nameof(WELMEREL.Contract.Entities.UserSettings.RelationSubInfo.RelationId)}]=@id order by [{nameof(WELMEREL.Contract.Entities.UserSettings.RelationSubInfo.SortNo)}]";
                var sqlComm2 = new System.Data.SQLite.SQLiteCommand(exp2, conn);
                sqlComm2.Parameters.Add(new SQLiteParameter("@id", rrId));
                var items = DbUtils2.GetList(sqlComm2, m => MappingRelationSubInfo(m));
                // The null-conditional leaves ReturnList null if GetList yields null; each
                // sub-entry is reduced to its URI, folder name and date offset.
                command.ReturnList = items?.Mapping(m => new QueryRelationInfosByUriCommand.RelationItemModel()
                {
                    InfoUri = m.MbUri,
                    FolderName = m.FolderName,
                    DateDiffer = m.DateDiffer,
                });
            }
        }

        /// <summary>
        /// Looks up one relation by its GUID id and stores the GetSigle result in ReturnInfo as it
        /// is.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Queries.GetRelationCommand command)
        {
            using (var conn = CreateConn())
            {
                var exp = $"SELECT * FROM [{nameof(WELMEREL.Contract.Entities.UserSettings.Relation)}] where [{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.Id)}]=@id";
                var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn);
                sqlComm.Parameters.Add(new SQLiteParameter("@id", command.Id));
                command.ReturnInfo = DbUtils2.GetSigle(sqlComm, m => MappingRelation(m));
            }
        }

        /// <summary>
        /// Returns every axis with no filter; QueryPartsCommand below does the same for parts.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Queries.QueryAxisesCommand command)
        {
            using (var conn = CreateConn())
            {
                var exp = $"SELECT * FROM [{nameof(Axis)}]";
                var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn);
                command.ReturnData = DbUtils2.GetList(sqlComm, m => MappingAxis(m));
            }
        }

        public void Handle(WELMEREL.Contract.Commands.UserSettings.Queries.QueryPartsCommand command)
        {
            using (var conn = CreateConn())
            {
                var exp = $"SELECT * FROM [{nameof(Part)}]";
                var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn);
                command.ReturnData = DbUtils2.GetList(sqlComm, m => MappingPart(m));
            }
        }

        /// <summary>
        /// Builds a key to value dictionary from the whole Setting table.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Queries.QuerySettingsCommand command)
        {
            using (var conn = CreateConn())
            {
                var exp = $"SELECT * FROM [{nameof(Setting)}]";
                var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn);
                var items = DbUtils2.GetList(sqlComm, m => MappingSetting(m));
                var dict = new Dictionary<string, string>();
                foreach (var item in items)
                {
                    // Dictionary.Add throws on a repeated key, so two Setting rows with the same
                    // Key make this query fail instead of returning one value.
                    dict.Add(item.Key, item.Value);
                }
                command.ReturnDate = dict;
            }
        }

        /// <summary>
        /// Joins relations to their sub-entries in memory: it loads both tables in full and then
        /// groups the sub-entries by RelationId.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.SpecialQueries.QueryAllRelationDataCommand command)
        {
            using (var conn = CreateConn())
            {
                var exp = $"SELECT * FROM [{nameof(WELMEREL.Contract.Entities.UserSettings.Relation)}] ";
                var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn);
                var relationInfos = DbUtils2.GetList(sqlComm, m => MappingRelation(m));
                // With no relations at all, ReturnData is left untouched instead of being set to
                // an empty result.
                if (relationInfos == null || relationInfos.Count == 0)
                    return;

                var exp2 = $"SELECT * FROM [{nameof(WELMEREL.Contract.Entities.UserSettings.RelationSubInfo)}] ";
                var sqlComm2 = new System.Data.SQLite.SQLiteCommand(exp2, conn);
                var relationSubInfos = DbUtils2.GetList(sqlComm2, m => MappingRelationSubInfo(m));
                // This returns too when relations exist but no sub-entries exist anywhere, so in
                // that case ReturnData is not set even for the relations that were found.
                if (relationSubInfos == null || relationSubInfos.Count == 0)
                    return;

                // Relations with an empty or null MbUri are dropped, and so are sub-entries with
                // an empty MbUri. For each remaining relation the whole sub-entry list is scanned,
                // so the work grows with relations times sub-entries. For example, relations A and
                // B with sub-entries a1, a2 and b1 give A with two items and B with one.
                command.ReturnData = relationInfos
                    .FindAll(m => !string.IsNullOrEmpty(m.MbUri))
                    .Mapping(m => new QueryAllRelationDataCommand.Item1()
                    {
                        MbUri = m.MbUri,
                        Name = m.Name,
                        ProfessionId = m.ProfessionId,
                        ProvinceId = m.ProvinceId,
                        Items = relationSubInfos
                        .FindAll(m2 => m2.RelationId == m.Id && !string.IsNullOrEmpty(m2.MbUri))
                        .Mapping(m2 => new QueryAllRelationDataCommand.Item2()
                        {
                            MbUri = m2.MbUri,
                            DateDiffer = m2.DateDiffer,
                            FolderName = m2.FolderName
                        })
                    });
            }
        }

        /// <summary>
        /// Upsert for a tag value: it updates the row with this TagId first and inserts only when
        /// no row was changed.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.TagValues.SetTagValueCommand command)
        {
            using (var conn = CreateConn())
            {
                var exp = $"UPDATE [{nameof(TagValue)}] SET [{nameof(TagValue.Content)}]=@con WHERE [{nameof(TagValue.TagId)}]=@id";
                var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn);
                sqlComm.Parameters.Add(new SQLiteParameter("@con", command.Content));
                sqlComm.Parameters.Add(new SQLiteParameter("@id", command.TagId));
                // ExecuteNonQuery returns the number of affected rows, so 0 means no row has this
                // TagId yet; the update and the insert are separate statements without a
                // transaction.
                if (sqlComm.ExecuteNonQuery() == 0)
                {
                    var exp2 = $"INSERT INTO [{nameof(TagValue)}] ([{nameof(TagValue.TagId)}],[{nameof(TagValue.Content)}]) VALUES(@id,@con);";
                    var sqlComm2 = new System.Data.SQLite.SQLiteCommand(exp2, conn);
                    sqlComm2.Parameters.Add(new SQLiteParameter("@con", command.Content));
                    sqlComm2.Parameters.Add(new SQLiteParameter("@id", command.TagId));
                    sqlComm2.ExecuteNonQuery();
                }
            }
        }


        /// <summary>
        /// Replaces everything stored for MainInfoUri: it deletes the old sub-entries and relations
        /// for that URI, then inserts one new relation and one sub-entry per item, all in one
        /// transaction.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Relations.AddOrSaveRelationCommand command)
        {
            using (var conn = CreateConn())
            {
                using (var trans = conn.BeginTransaction())
                {
                    // Sub-entries are deleted first, while the relation rows they point to still
                    // exist, because the subquery finds them by matching RelationId against the
                    // ids of relations with this URI.
                    var exp = $"DELETE FROM [{nameof(RelationSubInfo)}] WHERE [{nameof(RelationSubInfo.RelationId)}]IN (SELECT [{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.Id)}] FROM [{nameof(WELMEREL.Contract.Entities.UserSettings.Relation)}] WHERE [{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.MbUri)}]=@p1)";
                    var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn, trans);
                    sqlComm.Parameters.Add(new SQLiteParameter("@p1", command.MainInfoUri));
                    sqlComm.ExecuteNonQuery();

                    // Removes every relation with this URI, not just one, so after a save exactly
                    // one relation remains for the URI; QueryRelationInfosByUri relies on that
                    // when it reads a single row.
                    var exp1 = $"DELETE FROM [{nameof(WELMEREL.Contract.Entities.UserSettings.Relation)}] WHERE [{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.MbUri)}]=@p1";
                    var sqlComm1 = new System.Data.SQLite.SQLiteCommand(exp1, conn, trans);
                    sqlComm1.Parameters.Add(new SQLiteParameter("@p1", command.MainInfoUri));
                    sqlComm1.ExecuteNonQuery();

                    // The delete and the inserts below share one transaction, so a failed insert
                    // keeps the old relation. An empty or null item list only deletes. This is how
                    // a caller removes a relation for a URI.
                    if (command.RelationItems == null || command.RelationItems.Count == 0)
                    {
                        trans.Commit();
                        return;
                    }
                    // Each save gives the relation a new GUID, so the id differs from the one
                    // deleted above, and callers holding an old id will not find it with
                    // GetRelationCommand.
                    var rrId = System.Guid.NewGuid().ToString();

                    // Only ProvinceId, ProfessionId, Name and MbUri come from the command; the
                    // path, user and folder columns are stored as empty strings and SortNo as 1.
                    var exp22 = $"INSERT INTO [{nameof(WELMEREL.Contract.Entities.UserSettings.Relation)}] ({nameof(WELMEREL.Contract.Entities.UserSettings.Relation.Id)},{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.ProvinceId)},{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.ProfessionId)},{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.Name)},{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.MbUri)},{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.MbLiPath)},{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.MbUserLiId)},{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.FolderName)},{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.SortNo)},{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.UserInfoId)},{nameof(WELMEREL.Contract.Entities.UserSettings.Relation.UserInfoLiId)}) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11);";
                    var sqlComm22 = new System.Data.SQLite.SQLiteCommand(exp22, conn, trans);
                    sqlComm22.Parameters.Add(new SQLiteParameter("@p1", rrId));
                    sqlComm22.Parameters.Add(new SQLiteParameter("@p2", command.ProvinceId));
                    sqlComm22.Parameters.Add(new SQLiteParameter("@p3", command.ProfessionId));
                    sqlComm22.Parameters.Add(new SQLiteParameter("@p4", command.MainInfoName));
                    sqlComm22.Parameters.Add(new SQLiteParameter("@p5", command.MainInfoUri));
                    sqlComm22.Parameters.Add(new SQLiteParameter("@p6", string.Empty));
                    sqlComm22.Parameters.Add(new SQLiteParameter("@p7", string.Empty));
                    sqlComm22.Parameters.Add(new SQLiteParameter("@p8", string.Empty));
                    sqlComm22.Parameters.Add(new SQLiteParameter("@p9", 1));
                    sqlComm22.Parameters.Add(new SQLiteParameter("@p10", string.Empty));
                    sqlComm22.Parameters.Add(new SQLiteParameter("@p11", string.Empty));
                    sqlComm22.ExecuteNonQuery();

                    // Position counter that becomes each sub-entry's SortNo, so order follows the
                    // order of RelationItems.
                    var i = 0;
                    foreach (var item in command.RelationItems)
                    {
                        var id = System.Guid.NewGuid().ToString();
                        var exp2 = $"INSERT INTO [{nameof(WELMEREL.Contract.Entities.UserSettings.RelationSubInfo)}] ({nameof(WELMEREL.Contract.Entities.UserSettings.RelationSubInfo.Id)},{nameof(WELMEREL.Contract.Entities.UserSettings.RelationSubInfo.RelationId)},{nameof(WELMEREL.Contract.Entities.UserSettings.RelationSubInfo.MbUri)},{nameof(WELMEREL.Contract.Entities.UserSettings.RelationSubInfo.MbLiPath)},{nameof(WELMEREL.Contract.Entities.UserSettings.RelationSubInfo.MbUserLiId)},{nameof(WELMEREL.Contract.Entities.UserSettings.RelationSubInfo.FolderName)},{nameof(WELMEREL.Contract.Entities.UserSettings.RelationSubInfo.DateDiffer)},{nameof(WELMEREL.Contract.Entities.UserSettings.RelationSubInfo.SortNo)},{nameof(WELMEREL.Contract.Entities.UserSettings.RelationSubInfo.UserInfoId)},{nameof(WELMEREL.Contract.Entities.UserSettings.RelationSubInfo.UserInfoLiId)}) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10);";
                        var sqlComm2 = new System.Data.SQLite.SQLiteCommand(exp2, conn, trans);
                        sqlComm2.Parameters.Add(new SQLiteParameter("@p1", id));
                        sqlComm2.Parameters.Add(new SQLiteParameter("@p2", rrId));
                        sqlComm2.Parameters.Add(new SQLiteParameter("@p3", item.InfoUri));
                        sqlComm2.Parameters.Add(new SQLiteParameter("@p4", string.Empty));
                        sqlComm2.Parameters.Add(new SQLiteParameter("@p5", string.Empty));
                        sqlComm2.Parameters.Add(new SQLiteParameter("@p6", item.FolderName));
                        sqlComm2.Parameters.Add(new SQLiteParameter("@p7", item.DateDiffer));
                        // The post-increment stores the value before adding one: three items get
                        // SortNo 0, 1 and 2.
                        sqlComm2.Parameters.Add(new SQLiteParameter("@p8", i++));
                        sqlComm2.Parameters.Add(new SQLiteParameter("@p9", string.Empty));
                        sqlComm2.Parameters.Add(new SQLiteParameter("@p10", string.Empty));
                        sqlComm2.ExecuteNonQuery();
                    }

                    // Commit only after every insert has succeeded; if any statement throws, the
                    // transaction is disposed without a commit and the delete above is undone with
                    // it.
                    trans.Commit();
                }
            }
        }


        /// <summary>
        /// Creates an axis with a new GUID id and sets both timestamps to local time; the id is
        /// returned through ReturnId.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Axises.CreateCommand command)
        {
            using (var conn = CreateConn())
            {
                var exp = $"INSERT INTO [{nameof(Axis)}] ([{nameof(Axis.Id)}],[{nameof(Axis.Name)}],[{nameof(Axis.Content)}],[{nameof(Axis.CreateDateTime)}],[{nameof(Axis.UpdateDateTime)}]) VALUES(@p1,@p2,@p3,@p4,@p5);";
                var id = System.Guid.NewGuid().ToString();
                var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn);
                sqlComm.Parameters.Add(new SQLiteParameter("@p1", id));
                sqlComm.Parameters.Add(new SQLiteParameter("@p2", command.Name));
                sqlComm.Parameters.Add(new SQLiteParameter("@p3", command.Content));
                // Two separate DateTime.Now calls, so the create and update times can differ by a
                // few ticks.
                sqlComm.Parameters.Add(new SQLiteParameter("@p4", System.DateTime.Now));
                sqlComm.Parameters.Add(new SQLiteParameter("@p5", System.DateTime.Now));
                sqlComm.ExecuteNonQuery();
                command.ReturnId = id;
            }
        }

        /// <summary>
        /// Changes name and content and refreshes UpdateDateTime for the axis with this id; an
        /// unknown id changes no rows and raises no error.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Axises.UpdateCommand command)
        {
            using (var conn = CreateConn())
            {
                var exp = $"UPDATE [{nameof(Axis)}] SET [{nameof(Axis.Name)}]=@name,[{nameof(Axis.Content)}]=@con ,[{nameof(Axis.UpdateDateTime)}]=@dt WHERE [{nameof(Axis.Id)}]=@id";
                var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn);
                sqlComm.Parameters.Add(new SQLiteParameter("@name", command.Name));
                sqlComm.Parameters.Add(new SQLiteParameter("@con", command.Content));
                sqlComm.Parameters.Add(new SQLiteParameter("@dt", System.DateTime.Now));
                sqlComm.Parameters.Add(new SQLiteParameter("@id", command.Id));
                sqlComm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes the axis by id; when no row matches, the statement still succeeds and nothing is
        /// changed.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Axises.DeleteCommand command)
        {
            using (var conn = CreateConn())
            {
                var exp = $"DELETE FROM [{nameof(Axis)}] WHERE [{nameof(Axis.Id)}]=@id;";
                var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn);
                sqlComm.Parameters.Add(new SQLiteParameter("@id", command.Id));
                sqlComm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same as the axis create: a new GUID id, local timestamps, and the id written to
        /// ReturnId.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Parts.CreateCommand command)
        {
            using (var conn = CreateConn())
            {
                var exp = $"INSERT INTO [{nameof(Part)}] ([{nameof(Part.Id)}],[{nameof(Part.Name)}],[{nameof(Part.Content)}],[{nameof(Part.CreateDateTime)}],[{nameof(Part.UpdateDateTime)}]) VALUES(@p1,@p2,@p3,@p4,@p5);";
                var id = System.Guid.NewGuid().ToString();
                var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn);
                sqlComm.Parameters.Add(new SQLiteParameter("@p1", id));
                sqlComm.Parameters.Add(new SQLiteParameter("@p2", command.Name));
                sqlComm.Parameters.Add(new SQLiteParameter("@p3", command.Content));
                sqlComm.Parameters.Add(new SQLiteParameter("@p4", System.DateTime.Now));
                sqlComm.Parameters.Add(new SQLiteParameter("@p5", System.DateTime.Now));
                sqlComm.ExecuteNonQuery();
                command.ReturnId = id;
            }
        }

        /// <summary>
        /// Writes name and content for the part with this id; UpdateDateTime is not part of this
        /// statement.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Parts.UpdateCommand command)
        {
            using (var conn = CreateConn())
            {
                var exp = $"UPDATE [{nameof(Part)}] SET [{nameof(Part.Name)}]=@name,[{nameof(Part.Content)}]=@con WHERE [{nameof(Part.Id)}]=@id";
                var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn);
                sqlComm.Parameters.Add(new SQLiteParameter("@name", command.Name));
                sqlComm.Parameters.Add(new SQLiteParameter("@con", command.Content));
                sqlComm.Parameters.Add(new SQLiteParameter("@id", command.Id));
                sqlComm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes the part by id; an id with no matching row affects nothing.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Parts.DeleteCommand command)
        {
            using (var conn = CreateConn())
            {
                var exp = $"DELETE FROM [{nameof(Part)}] WHERE [{nameof(Part.Id)}]=@id;";
                var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn);
                sqlComm.Parameters.Add(new SQLiteParameter("@id", command.Id));
                sqlComm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Saves one setting as an upsert: it updates the row with this Key and inserts only if no
        /// row was affected.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Settings.SaveSettingCommand command)
        {
            using (var conn = CreateConn())
            {
                var exp = $"UPDATE [{nameof(Setting)}] SET [{nameof(Setting.Value)}]=@value WHERE [{nameof(Setting.Key)}]=@key;";
                var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn);
                sqlComm.Parameters.Add(new SQLiteParameter("@value", command.Value));
                sqlComm.Parameters.Add(new SQLiteParameter("@key", command.Key));
                // Zero affected rows means the key is new; the two statements run outside a
                // transaction.
                if (sqlComm.ExecuteNonQuery() == 0)
                {
                    var exp2 = $"INSERT INTO [{nameof(Setting)}] ([{nameof(Setting.Key)}],[{nameof(Setting.Value)}]) VALUES(@key,@value);";
                    var sqlComm2 = new System.Data.SQLite.SQLiteCommand(exp2, conn);
                    sqlComm2.Parameters.Add(new SQLiteParameter("@value", command.Value));
                    sqlComm2.Parameters.Add(new SQLiteParameter("@key", command.Key));
                    sqlComm2.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Same upsert as SaveSettingCommand for each item, but every statement shares one
        /// transaction so the batch is saved all at once or not at all.
        /// </summary>
        public void Handle(WELMEREL.Contract.Commands.UserSettings.Settings.SaveSettingsCommand command)
        {
            using (var conn = CreateConn())
            using (var trans = conn.BeginTransaction())
            {
                foreach (var item in command.Settings)
                {
                    var exp = $"UPDATE [{nameof(Setting)}] SET [{nameof(Setting.Value)}]=@value WHERE [{nameof(Setting.Key)}]=@key;";
                    var sqlComm = new System.Data.SQLite.SQLiteCommand(exp, conn, trans);
                    sqlComm.Parameters.Add(new SQLiteParameter("@value", item.Value));
                    sqlComm.Parameters.Add(new SQLiteParameter("@key", item.Key));
                    // The update and the insert fallback use the same transaction, so a key
                    // inserted earlier in this loop is found by a later update of that key.
                    if (sqlComm.ExecuteNonQuery() == 0)
                    {
                        var exp2 = $"INSERT INTO [{nameof(Setting)}] ([{nameof(Setting.Key)}],[{nameof(Setting.Value)}]) VALUES(@key,@value);";
                        var sqlComm2 = new System.Data.SQLite.SQLiteCommand(exp2, conn, trans);
                        sqlComm2.Parameters.Add(new SQLiteParameter("@value", item.Value));
                        sqlComm2.Parameters.Add(new SQLiteParameter("@key", item.Key));
                        sqlComm2.ExecuteNonQuery();
                    }
                }

                // Reached only if every item succeeded; an exception skips the commit, and
                // disposing the transaction rolls back the rows already written.
                trans.Commit();
            }
        }

        /// <summary>
        /// Private row type for the Setting table; nameof(Setting) inside this class resolves to
        /// this nested type, which gives the table name and the Key and Value column names.
        /// </summary>
        private class Setting
        {
            public string Key { get; set; }
            public string Value { get; set; }
        }
    }
}
