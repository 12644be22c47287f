/*
 * Serves tag lookups and a bulk tag import against one SQLite database file, whose path is fixed
 * per instance and whose password is shared by every instance through a static field. Most
 * handlers open a fresh connection through CreateConn, run a single select, map the rows with one
 * of the Mapping methods and write the result back onto the command object. SetParameter has to
 * run before any handler so that connections open with the right password. The import handler
 * replaces the Alias, TagInfo and TagValue tables in one transaction, stamps the data version, and
 * only then publishes a completion event.
 */
using System;
using NY.Common.Bus;
using NY.Common.Logging;
using WELMEREL.Contract.Commands.Tags.Queries;
using WELMEREL.Contract.Entities.Tags;
using NY.Common.DB;
using System.Data.SQLite;
using System.Data;
using NY.Common.Delegates;
using WELMEREL.Contract.Commands.Tags;
using WELMEREL.Contract.Events.Tags;
using DalveMex.DBCommandHandlesr.Utils;

namespace DalveMex.DBCommandHandlesr
{
	public class TagCommandHandlers
		: ICommandHandler<GetTagCommand>,
			ICommandHandler<QueryTagsCommand>,
			ICommandHandler<GetTagValueCommand>,
			ICommandHandler<QueryTagValuesCommand>,
			ICommandHandler<QueryAliasCommand>,
			ICommandHandler<ImportDataCommand>,
			ICommandHandler<GetDataVersionCommand>
	{
		private ICommandSender _commandSender;
		private IEventPublisher _eventPublisher;
		private ILogFactory _logFactory;
		private string _dbPath;
		/// <summary>
		/// This field is static, so one call to SetParameter sets the password for all instances,
		/// including ones created earlier.
		/// </summary>
		private static string _dbPassword;


		public TagCommandHandlers(ICommandSender commandSender,
			IEventPublisher eventPublisher,
			ILogFactory logFactory, string dbPath)
		{
			this._commandSender = commandSender;
			this._eventPublisher = eventPublisher;
			this._logFactory = logFactory;
			this._dbPath = dbPath;
		}


		public static void SetParameter(string dbPassword)
		{
			_dbPassword = dbPassword;
		}

		private SQLiteConnection CreateConn()
		{
			return DbUtils2.OpenConn(_dbPath, _dbPassword);
		}

		private TagValue MappingTagValue(IDataReader reader)
		{
			return new TagValue()
			{
				TagId = DbUtils.GetReaderString(reader, "TagId"),
				Content = DbUtils.GetReaderString(reader, "Content"),
			};
		}

		private Alias MappingAlias(IDataReader reader)
		{
			return new Alias()
			{
				TagId = DbUtils.GetReaderString(reader, "TagId"),
				ProvinceId = DbUtils.GetReaderInt2(reader, "ProvinceId"),
				Name = DbUtils.GetReaderString(reader, "Name"),
			};
		}

		/// <summary>
		/// Category and Type are stored as integers. The import handler writes them with
		/// Convert.ToInt32, and this method turns them back into the enums, so the two must stay in
		/// step.
		/// </summary>
		private TagInfo MappingTagInfo(IDataReader reader)
		{
			return new TagInfo()
			{
				Id = DbUtils.GetReaderString(reader, "Id"),
				ParentId = DbUtils.GetReaderString(reader, "ParentId"),
				Name = DbUtils.GetReaderString(reader, "Name"),
				Data = DbUtils.GetReaderString(reader, "Data"),
				Category = NY.Common.Utils.EnumUtils.Parse<TagCategory>(DbUtils.GetReaderInt2(reader, "Category")),
				Type = NY.Common.Utils.EnumUtils.Parse<TagType>(DbUtils.GetReaderInt2(reader, "Type")),
			};
		}

		public void Handle(QueryTagsCommand command)
		{
			using (var conn = CreateConn())
			{
				var sql = string.Format("SELECT * FROM {0} ", "TagInfo");

				var cmd = new SQLiteCommand(sql, conn);
				command.ReturnList = DbUtils2.GetList<TagInfo>(cmd, MappingTagInfo);
			}
		}

		public void Handle(QueryAliasCommand command)
		{
			using (var conn = CreateConn())
			{
				var sql = string.Format("SELECT * FROM [{0}]", "Alias");

				var cmd = new SQLiteCommand(sql, conn);
				command.ReturnList = DbUtils2.GetList(cmd, MappingAlias);
			}
		}

		public void Handle(QueryTagValuesCommand command)
		{
			using (var conn = CreateConn())
			{
				var sql = string.Format("SELECT * FROM [{0}]", "TagValue");

				var cmd = new SQLiteCommand(sql, conn);
				command.ReturnList = DbUtils2.GetList(cmd, MappingTagValue);
			}
		}

		public void Handle(GetTagValueCommand command)
		{
			using (var conn = CreateConn())
			{
				// The tag id goes in as a parameter, not into the SQL text; only the fixed table
				// and column names are formatted into the string.
				var sql = string.Format("SELECT * FROM [{0}] where {1}=@id", "TagValue", "TagId");

				var cmd = new SQLiteCommand(sql, conn);
				cmd.Parameters.Add(new SQLiteParameter("@id", command.TagId));
				var tValues=DbUtils2.GetSigle(cmd, MappingTagValue);
				// When no row matches and GetSigle gives null, the null-conditional makes
				// ReturnValue null instead of throwing.
				command.ReturnValue = tValues?.Content;
			}
		}

		public void Handle(GetTagCommand command)
		{
			using (var conn = CreateConn())
			{
				var sql = string.Format("SELECT * FROM [{0}] where {1}=@id", "TagInfo", "Id");

				var cmd = new SQLiteCommand(sql, conn);
				cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
				command.ReturnInfo = DbUtils2.GetSigle(cmd, MappingTagInfo);
			}
		}


		/// <summary>
		/// Replaces the whole tag data set: the three tables are emptied and refilled from the
		/// command, so any row that is not in the command is gone after the import.
		/// </summary>
		public void Handle(ImportDataCommand command)
		{
			var aliases = command.Aliases;
			var tagInfos = command.TagInfos;
			var tagValues = command.TagValues;

			// With no TagInfos the import returns before opening a connection and leaves the
			// existing data untouched, even when aliases or values were supplied.
			if ((tagInfos?.Count ?? 0) == 0)
				return;


			using (var conn = CreateConn())
			{
				// The deletes, the inserts and the version update share this transaction. If any
				// of them throws, the transaction is disposed without a commit and the old rows
				// remain.
				using (var trans = conn.BeginTransaction())
				{
					new SQLiteCommand(string.Format("DELETE FROM [{0}];", "Alias"), conn, trans).ExecuteNonQuery();
					new SQLiteCommand(string.Format("DELETE FROM [{0}];", "TagInfo"), conn, trans).ExecuteNonQuery();
					new SQLiteCommand(string.Format("DELETE FROM [{0}];", "TagValue"), conn, trans).ExecuteNonQuery();

					// Aliases and tag values are optional; a null or empty list just leaves that
					// table empty after the deletes above.
					if ((aliases?.Count ?? 0)>0)
					{
						foreach (var loop in aliases)
						{
							var insersql = string.Format("INSERT INTO [{0}] ([{1}],[{2}],[{3}]) VALUES(@p1,@p2,@p3);",
								"Alias",
								"TagId",
								"ProvinceId",
								"Name");

							var cmd = new SQLiteCommand(insersql, conn,trans);
							cmd.Parameters.Add(new SQLiteParameter("@p1", loop.TagId));
							cmd.Parameters.Add(new SQLiteParameter("@p2", loop.ProvinceId));
							cmd.Parameters.Add(new SQLiteParameter("@p3", loop.Name));

							cmd.ExecuteNonQuery();
						}
					}

					foreach (var loop in tagInfos)
					{
						var insersql = string.Format("INSERT INTO [{0}] ([{1}],[{2}],[{3}],[{4}],[{5}],[{6}]) VALUES(@p1,@p2,@p3,@p4,@p5,@p6);",
							"TagInfo",
							"Id",
							"ParentId",
							"Name",
							"Category",
							"Type",
							"Data");

						var cmd = new SQLiteCommand(insersql, conn, trans);
						cmd.Parameters.Add(new SQLiteParameter("@p1", loop.Id));
						cmd.Parameters.Add(new SQLiteParameter("@p2", loop.ParentId));
						cmd.Parameters.Add(new SQLiteParameter("@p3", loop.Name));
						// The enum is written as its integer value, so a Category whose value is 2
						// is stored as 2 and read back through GetReaderInt2 in MappingTagInfo.
						cmd.Parameters.Add(new SQLiteParameter("@p4", Convert.ToInt32(loop.Category)));
						cmd.Parameters.Add(new SQLiteParameter("@p5", Convert.ToInt32(loop.Type)));
						cmd.Parameters.Add(new SQLiteParameter("@p6", loop.Data));

						cmd.ExecuteNonQuery();
					}

					if ((tagValues?.Count ?? 0) > 0)
					{
						foreach (var loop in tagValues)
						{
							var insersql = string.Format("INSERT INTO [{0}] ([{1}],[{2}]) VALUES(@p1,@p2);",
								"TagValue",
								"TagId",
								"Content");

							var cmd = new SQLiteCommand(insersql, conn, trans);
							cmd.Parameters.Add(new SQLiteParameter("@p1", loop.TagId));
							cmd.Parameters.Add(new SQLiteParameter("@p2", loop.Content));

							cmd.ExecuteNonQuery();
						}
					}

					// The data version is written inside the same transaction, so it changes only
					// if the data itself commits.
					DbBaseInfoUtils.SetDataVersions(conn, command.DataVersion, trans);

					trans.Commit();


					// The event is published after Commit, so listeners that query again see the
					// new rows; a failed import raises no event.
					_eventPublisher.Publish(new ImportDataCompletedEvent());
				}
			}
		}

		public void Handle(GetDataVersionCommand command)
		{
			using (var conn = CreateConn())
			{
				command.ReturnValue = DbBaseInfoUtils.GetDataVersion(conn);
			}
		}
	}
}
